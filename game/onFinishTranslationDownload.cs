/// <summary>
/// Callback receiving one string, newTranslations, that returns nothing.
/// </summary>
public delegate void onFinishTranslationDownload (string newTranslations);
