/*
 * Holds static helpers for finding objects and for reading and writing the config as XML in
 * configGame.dat under Application.persistentDataPath. It also checks for a savedGames.gd file and
 * raycasts from the mouse. Load returns null on any handled failure, so callers must be ready for
 * a missing config.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BelteRex
{
	public class Utils 
	{
		/// <summary>
		/// Casts a ray of unlimited length from the main camera through the mouse, and returns the
		/// first object hit or null.
		/// </summary>
		public GameObject GetClickedGameObject()
		{
		    // Builds a ray from camera point of view to the mouse position
		    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit; // Raycast data
		 
		    // Casts the ray and get the first game object hit
		    if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		    {
		        return hit.transform.gameObject;
		    }
		    else 
		    {
		    	return null;
		    }
		}

		public static Texture2D LoadPNG(string filePath) 
		{
			return null;
		} 

		/// <summary>
		/// Returns the first object of the type whose name matches exactly, or null if there is
		/// none. It searches inactive objects and assets as well.
		/// </summary>
		public static Object Find(string name, System.Type type) 
		{
			Object[] objs = Resources.FindObjectsOfTypeAll(type);

			foreach(Object obj in objs) 
			{
				if(obj.name == name) 
				{
					return obj;
				}
			}
			return null;
		}

		public static void Save(ConfigStandard cfg)
		{	
			 XmlSerializer serializer = new XmlSerializer(typeof(ConfigStandard));
		        // File.Create overwrites an existing file. An IOException is only logged, so the
		        // caller is not told that the save failed.
		        try {
		            using (FileStream file = File.Create(Application.persistentDataPath+"/configGame.dat"))
		                serializer.Serialize(file,cfg);
		        }catch(IOException e)
		        {
		            Debug.LogError(e.Message);
		        }
		}

		public static ConfigStandard Load(){
			if(File.Exists(Application.persistentDataPath+"/configGame.dat"))
		        {
		            XmlSerializer serializer = new XmlSerializer(typeof(ConfigStandard));
		            XmlReaderSettings settings = new XmlReaderSettings();
		            // DTDs are prohibited and the resolver is removed, so a file carrying a DTD or
		            // external references is refused rather than processed.
		            settings.DtdProcessing = DtdProcessing.Prohibit;
		            settings.XmlResolver = null;
		            try
		            {
		                using(FileStream file = File.Open(Application.persistentDataPath+"/configGame.dat",FileMode.Open))
		                using(XmlReader reader = XmlReader.Create(file, settings))
		                {
		                    return (ConfigStandard)serializer.Deserialize(reader);
		                }
		            }catch(IOException e)
		            {
		                Debug.LogError(e.Message);
		            }catch(System.InvalidOperationException e)
		            {
		                Debug.LogError(e.Message);
		            }
		        }
		        return null;
		}
       	
       	/// <summary>
       	/// Only checks that the file exists; its contents are not read.
       	/// </summary>
       	public static bool isGameToLoad()
       	{
       		if(File.Exists(Application.persistentDataPath+"/savedGames.gd"))
		        {
		           return true;
		        }
        	return false;
       	}
    }
}
