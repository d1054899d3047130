/*
 * On wake, puts the localized "game_version" text into the attached label, if there is one.
 */
using UnityEngine;

public class VersionLabelScript : MonoBehaviour 
{
    private UILabel tvVersion;
	// Use this for initialization
	void Awake () 
    {
        tvVersion = this.GetComponent<UILabel>();
        
        if(tvVersion != null)
            tvVersion.text = Localization.Get("game_version"); 
	}
}
