/*
 * Holds the player's settings and high score and persists them in two ways. The first way is XML
 * through Utils.Save, which updateLanguage calls. The second way is the PlayerPrefs keys
 * "language", "isSound", "isMusic" and "highscore".
 */
using UnityEngine;
using System;

namespace BelteRex
{
	[Serializable()]
	public class ConfigStandard 
	{
        public long 	highscore;
        public bool     isTouchDevice = true;
        public bool     isSound = true;
        public bool     isMusic = true;
        public string 	language = "English";
        
        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and it also runs on load. Fields set
        /// here are then replaced by any values present in the file.
        /// </summary>
        public ConfigStandard()
        {
            if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                isTouchDevice = true;
            }else{
                isTouchDevice = false;
            }
        }
        
        public void updateLanguage(string newLanguage)
        {
            Debug.Log("New language: "+newLanguage);
            language = newLanguage;
            Utils.Save(this);
        }

        public virtual void loadFromPlayerPrefs()
        {
            language    = PlayerPrefs.GetString("language");
            // PlayerPrefs.GetInt returns 0 for a missing key, so sound and music read as off when
            // nothing was saved.
            isSound     = PlayerPrefs.GetInt("isSound") == 1 ?true : false;
            isMusic     = PlayerPrefs.GetInt("isMusic") == 1 ?true : false;
            highscore   = PlayerPrefs.GetInt("highscore");

            Debug.Log("CONF STATE: "+language+" SOUND "+isSound+" MUSIC "+isMusic);
        }

        public virtual void saveToPlayerPrefs()
        {
            PlayerPrefs.SetString("language"    , language);
            PlayerPrefs.SetInt("isSound"        , isSound     ==true?1:0);
            PlayerPrefs.SetInt("isMusic"        , isMusic     ==true?1:0);
            // The long highscore is stored through an int, because PlayerPrefs has no long setter.
            PlayerPrefs.SetInt("highscore"      , (int)highscore);
            
            Debug.Log("CONF STATE: "+language+" SOUND "+isSound+" MUSIC "+isMusic);

            PlayerPrefs.Save();
        }
    }
}
