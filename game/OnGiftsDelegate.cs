/*
 * Callback receiving a NiceJson JsonObject together with a response string.
 */
using NiceJson;

public delegate void OnGiftsDelegate(JsonObject jsonObj,string response);
