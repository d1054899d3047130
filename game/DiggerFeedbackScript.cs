/*
 * Builds the HTML-style body of a feedback message: device info, app version, language, rating,
 * ads, account and diamond state, followed by the text the delegate returns.
 */
using UnityEngine;

public class DiggerFeedbackScript : TORVOROFeedback
{
	protected override string getText(OnFeedbackDelegate feedbackDelegate)
	{
		string s = "<b>AUTO FEEDBACK INFORMATIONS:</b><br>";
		s += "<br>" + BelteRexV2.getDeviceNiceInfoString();
		s += "<br><br>" + "Game version: " + Application.version;
		s += "<br>" + "Language: " + Game.config().language;
		s += "<br>" + "Was Game Rated: " + Game.config().wasRateClickedOk;
		s += "<br>" + "Are Ads Available: " + (!Game.get().areAdsRemoved());
		s += "<br>" + "Username: " + TORVORO.instance().getUsername();
		s += "<br>" + "Connected: " + TORVORO.instance().isPlayerConnected();
		s += "<br>" + "Diamonds: " + Game.config().activeCoins;
		
		s += "<br><br>" + "Auto added information.<br><br>";
		s += "<br><b>USER FEEDBACK:</b><br>";
		
		// A null delegate leaves the user section empty.
		if(feedbackDelegate != null)
		{
			s += feedbackDelegate();
		}
		
		return s;
	}
}
