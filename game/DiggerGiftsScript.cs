using NiceJson;
using UnityEngine;

/// <summary>
/// The server's gifts for the player (TORVOROGiftsScript): { "gifts": [ { "id": ..., "diamonds":
/// ... } ] }. Each gift id is given once, to the saved diamonds, and told in a dialog.
/// </summary>
public class DiggerGiftsScript : TORVOROGiftsScript
{
	public void checkAndGiveGifts()
	{
		checkGifts(delegate(JsonObject json, string response)
		{
			JsonArray gifts = json == null ? null : json["gifts"] as JsonArray;
			if (gifts == null)
				return;
			long diamonds = 0;
			foreach (JsonNode node in gifts)
			{
				JsonObject gift = node as JsonObject;
				if (gift == null || gift["id"] == null || gift["diamonds"] == null)
					continue;
				string key = "gift_" + (string)gift["id"];
				if (PlayerPrefs.GetInt(key, 0) == 1)
					continue;
				PlayerPrefs.SetInt(key, 1);
				diamonds += (int)gift["diamonds"];
			}
			if (diamonds <= 0)
				return;
			PlayerPrefs.Save();
			Game.addDiamonds(diamonds, false);
			Game.get().saveConfig();
			TORVOROBaseAbstract.i("Gifts from the server: +" + diamonds + " diamonds");
			DialogUtils.showOKDialog(Localization.Get("dialog_gifts_received") + " +" + diamonds, Localization.Get("dialog_title_info"), null);
		});
	}
}
