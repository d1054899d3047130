/*
 * Local persistence for the game under TORVOROConst.gameSavePath. It covers an append-only raw log
 * file, BinaryFormatter files for byte arrays, strings encrypted through AvoEx.AesEncryptor, and
 * TORVOROSavable objects, plus XML string helpers. Savable objects are stamped with the current
 * save version and encrypted on write. On read they are decrypted and, if older, migrated and
 * rewritten in place. Most methods catch and log exceptions and return null or do nothing, so
 * callers see failures only as null results or missing files.
 */
using UnityEngine;

using System.IO;
using System;

using System.Runtime.InteropServices;
using System.Xml.Serialization;

public class TORVOROFilesUtils : MonoBehaviour {

#region READ_WRITE

    //=============================================================== LOGS FROM GAME ===============================
    public static void createNewLogFile()
    {
        // The size is divided down to whole kilobytes, so a file over 1500 KB, that is at least
        // 1,537,024 bytes, is deleted and the new header starts a fresh file.
        if (exist(TORVOROConst.gameSavePath + "logs.log"))
        {
            long size = getSizeOfFile(TORVOROConst.gameSavePath + "logs.log");
            size /= 1024;
            Debug.Log("SIZE OF LOG FILE: " + size);
            if (size > 1500)
            {
                deleteFile(TORVOROConst.gameSavePath + "logs.log");
            }
        }

        string device = BelteRexV2.getDeviceNiceInfoString();

        device = device + "\nDATE: " + BelteRexV2.getTimeInSeconds() + "\n";

        // The header goes through the append path, which creates the file when it was missing or
        // just deleted.
        writeOrAttachByteToFile(BelteRexV2.getByteArray("\n\n============================================\nNEW LOG FILE\n" + device), TORVOROConst.gameSavePath + "logs.log", false);
    }

    /// <summary>
    /// Lines not yet written to logs.log; they reach disk only when attachToLog flushes them.
    /// </summary>
    static string logToAdd = string.Empty;
    public static void attachToLog(string oneLine, bool alwaysSave = false)
    {
        // Lines accumulate until the buffer holds 512 characters or more. The next line after
        // that, or any call with alwaysSave, is added, and the whole buffer is appended to
        // logs.log and cleared. Example: with 600 buffered characters, the next call writes all of
        // them plus the new line.
        if(!alwaysSave && logToAdd.Length < 512) {
			logToAdd += "" + BelteRexV2.getFormatedRightNowTime() + " | "+oneLine+"\n";
		} else {
			logToAdd += "" + BelteRexV2.getFormatedRightNowTime() + " | "+oneLine+"\n";
			writeOrAttachByteToFile(BelteRexV2.getByteArray(logToAdd), TORVOROConst.gameSavePath + "logs.log", false);
            logToAdd = string.Empty;
		}
    }
    //=============================================================== LOGS FROM GAME ===============================

    //VERY EASY SAVE

    /// <summary>
    /// WARNING this save is not encrypted, user can easly change it. Use it just as flags - not numbers like coins, sant tickets etc...
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="toSave"></param>
    /// <param name="dir"></param>
    public static void SaveFastBinary(string fileName, byte[] toSave, string dir = "saves/") 
	{
		// Goes through writeByteToFile, so the array is stored in BinaryFormatter form and must be
		// read with LoadFastBinary, not as raw bytes. The target folder is not created here.
		writeByteToFile (toSave, TORVOROConst.gameSavePath + dir + fileName + ".save", true);
    }

    public static byte[] LoadFastBinary(string fileName, string dir = "saves/") 
	{
		// Returns null when the file is missing or cannot be deserialized, because
		// readByteFromFile catches and logs the error.
		return readByteFromFile (TORVOROConst.gameSavePath + dir + fileName + ".save");
	}

    /// <summary>
    /// Keeps the low 16 bits of the exception's HRESULT and compares them with two codes; for
    /// example, an HRESULT whose low word is 112 gives true.
    /// </summary>
    public static bool IsDiskFull(Exception ex)
    {
        int errorCode = Marshal.GetHRForException(ex) & ((1 << 16) - 1);
        return errorCode == 39 || errorCode == 112;
    }


	//SAVES




	public static void SaveJSON<T>(T objectToSave, string fileName, string dir = "saves/") where T : TORVOROSavable
    {
        // A null object is ignored without logging; otherwise the folder is made first so
        // File.Create can open the path.
        if (objectToSave == null)
            return;
        createFolder(TORVOROConst.gameSavePath + dir);

        writeObjectToFile(objectToSave, TORVOROConst.gameSavePath + dir + fileName + ".save");
    }

    /// <summary>
    /// Unlike Load, this logs a missing file as an error; both return null for a missing or
    /// unreadable file.
    /// </summary>
    public static T LoadJSON<T>(string fileName, string dir = "saves/") where T : TORVOROSavable
    {
        if (!exist(TORVOROConst.gameSavePath + dir + fileName + ".save"))
        {
            TORVOROBaseAbstract.e("File doesn't exist " + fileName);
            return null;
        }
        return readObjectFromFile<T>(TORVOROConst.gameSavePath + dir + fileName + ".save");
    }


	//SIMPLE 

	/// <summary>
	/// Saves the object encrypted, with the current save version.
	/// </summary>
	/// <param name="objectToSave">Object to save.</param>
	/// <param name="dir">Dir.</param>
	public static void Save<T>(T objectToSave, string fileName, string dir = "saves/") where T : TORVOROSavable
	{
		// Uses the same write path as SaveJSON: version stamp, encryption, then BinaryFormatter.
		if(objectToSave == null)
			return;
		createFolder(TORVOROConst.gameSavePath + dir);

		writeObjectToFile (objectToSave, TORVOROConst.gameSavePath + dir + fileName + ".save");
	}


	/// <summary>
	/// Stored as saves/config.save under gameSavePath.
	/// </summary>
	public static void SaveConfig(TORVOROConfig config)
	{
		Save<TORVOROConfig>(config, "config");
	}

	public static T Load<T>(string fileName, string dir = "saves/") where T : TORVOROSavable
	{
		if(!exist(TORVOROConst.gameSavePath + dir + fileName + ".save"))
		{
			return null;
		}
		return readObjectFromFile<T>(TORVOROConst.gameSavePath + dir + fileName + ".save");
	}

	/// <summary>
	/// Returns false when no file is found at dir + fileName + ".save".
	/// </summary>
	public static bool ExistSave(string fileName, string dir = "saves/")
	{
		
		try {
			if(!exist(TORVOROConst.gameSavePath + dir + fileName + ".save"))
			{
				return false;
			}
		} catch(Exception e) {
			Debug.LogException(e);
		}
		return true;
	}

	/// <summary>
	/// Deleting an absent save does nothing; an error during deletion is logged and not rethrown.
	/// </summary>
	public static void DeleteSave(string fileName, string dir = "saves/")
	{
		try {
			if(exist(TORVOROConst.gameSavePath + dir + fileName + ".save"))
			{
				File.Delete(TORVOROConst.gameSavePath + dir + fileName + ".save");
			}
		} catch(Exception e) {
			Debug.LogException(e);
		}
	}

    

    //========================================================= FILES WITH GAME MECHANIC =======================================
    public static void saveData(string newData)
    {
        // The text is encrypted and serialized, so loadData must read it back through
        // readStringFromFile.
        writeStringToFile(newData, TORVOROConst.gameSavePath + "data.dat");
    }


    /// <summary>
    /// A missing or unreadable file leaves TORVOROConst.dataString at its current value; only a
    /// successful read replaces it.
    /// </summary>
    public static void loadData()
    {
        if (!exist(TORVOROConst.gameSavePath + "data.dat"))
        {
            TORVOROBaseAbstract.w("File with mechanic doesn't exist - load default");
            return;
        }
        string text = readStringFromFile(TORVOROConst.gameSavePath + "data.dat");
        if (text == null)
        {
            TORVOROBaseAbstract.w("File with mechanic can't be read - load default");
            return;
        }
        TORVOROConst.dataString = text;
        TORVOROBaseAbstract.i("Loaded mechanic from file");
    }

    //========================================================= FILES WITH GAME MECHANIC =======================================

    //========================================================= FILES WITH GAME TRANSLATIONS =======================================
    public static void saveTranslations(string newTranslations)
    {
        writeStringToFile(newTranslations, TORVOROConst.gameSavePath + "translations.dat");
    }

    /// <summary>
    /// Same pattern for translations: TORVOROConst.localizableString is replaced only on a
    /// successful read.
    /// </summary>
    public static void loadTranslations()
    {
        if (!exist(TORVOROConst.gameSavePath + "translations.dat"))
        {
            TORVOROBaseAbstract.w("File with translations doesn't exist - load default");
            return;
        }
        string text = readStringFromFile(TORVOROConst.gameSavePath + "translations.dat");
        if (text == null)
        {
            TORVOROBaseAbstract.w("File with translations can't be read - load default");
            return;
        }
        TORVOROConst.localizableString = text;
        TORVOROBaseAbstract.i("Loaded translations from file");
    }
    //========================================================= FILES WITH GAME TRANSLATIONS =======================================
#endregion

    #region MANAGE_FILE

    public static byte[] readFileForSending(string fileName)
    {
        // Returns the file's bytes exactly as stored, or null when the file is missing or cannot
        // be read.
        if (!exist(TORVOROConst.gameSavePath + fileName))
        {
            return null;
        }
        try
        {
            return File.ReadAllBytes(TORVOROConst.gameSavePath + fileName);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        return null;
    }


    private static bool exist(string filePath)
    {
        return File.Exists(filePath);
    }


    private static void deleteFile(string filePath)
    {
        File.Delete(filePath);
    }

    private static long getSizeOfFile(string filePath)
    {
        FileInfo info = new FileInfo(filePath);
        return info.Length;
    }


    /// <summary>
    /// Directory.CreateDirectory also creates missing parent folders and does nothing when the
    /// folder already exists.
    /// </summary>
    public static void createFolder(string folderName)
    {
        if (!File.Exists(folderName))
        {
            Directory.CreateDirectory(folderName);
        }
    }







    #endregion

    #region READ_FILE
    //BINARY TYPE OF FILE
    private static T readObjectFromFile<T>(string filePath) where T : TORVOROSavable
    {
        // Reverses writeObjectToFile by deserializing, then decrypting, then migrating if
        // saveVersion is older than TORVOROConst.saveVersion, and rewriting the file with the
        // current version. Any failure is logged with the path and gives null, including content
        // of another type.
        try
        {
            T toReturn = null;
            using (FileStream fileStream = File.Open(filePath, FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                toReturn = (T)bf.Deserialize(fileStream);
                // Decryption must follow deserialization because writeObjectToFile encrypts before
                // serializing.
                toReturn.decrypt();
            }

            // Example: a file with saveVersion 2, read while TORVOROConst.saveVersion is 3, calls
            // updateToNewVersion(2, 3) and rewrites the file.
            if(toReturn.saveVersion < TORVOROConst.saveVersion)
            {
                TORVOROBaseAbstract.w("Wrong save version - auto updating");
                toReturn.updateToNewVersion(toReturn.saveVersion, TORVOROConst.saveVersion);
                writeObjectToFile(toReturn, filePath);
                TORVOROBaseAbstract.d("Updated save succesfully");
            }
			
			return toReturn;


        }
        catch(Exception e)
        {
            Debug.LogError("readObjectFromFile: "+filePath);
            Debug.LogException(e);
        }
        return null;
    }

    public static byte[] readByteFromFile(string filePath)
    {
        try
        {
            byte[] toReturn = null;
            // Reads only the first serialized object in the file, the one written when
            // writeByteToFile created it. Other content fails the cast, which is logged and gives
            // null.
            using (FileStream fileStream = File.Open(filePath, FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                toReturn = (byte[])bf.Deserialize(fileStream);
            }
            return toReturn;


        }catch (Exception e){
            Debug.LogError("readByteFromFile: "+filePath);
            Debug.LogException(e);
        }
        return null;
    }

    /// <summary>
    /// Deserializes one string and decrypts it with TORVOROConst.encryptVector, mirroring
    /// writeStringToFile; any failure yields null.
    /// </summary>
    public static string readStringFromFile(string filePath)
    {
        try
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (FileStream fileStream = File.Open(filePath, FileMode.Open))
            {
                string toReturn = (string)bf.Deserialize(fileStream);
                return AvoEx.AesEncryptor.DecryptIV(toReturn, TORVOROConst.encryptVector);
            }
        }
        catch(Exception e)
        {
            Debug.LogException(e);
        }
        return null;
    }
    #endregion

    #region WRITE_FILE
    /// <summary>
    /// Writes raw bytes with no serialization. With forceCreating false an existing file is
    /// appended to; otherwise the file is created or truncated.
    /// </summary>
    private static void writeOrAttachByteToFile(byte[] toWrite, string filePath, bool forceCreating = false)
    {
        try
        {
            if (!forceCreating && File.Exists(filePath))
            {
                using (var stream = new FileStream(filePath, FileMode.Append))
                {
                    stream.Write(toWrite, 0, toWrite.Length);
                }
            }
            else
            {
                // A new file takes the same raw bytes as the appended ones, so it reads back whole.
                using (FileStream fs = File.Create(filePath))
                {
                    fs.Write(toWrite, 0, toWrite.Length);
                }
            }
        }
        catch(Exception e)
        {
            Debug.LogException(e);
        }
    }

	/// <summary>
	/// With forceCreationNewFile true the file is replaced. With false, the serialized array is
	/// appended after earlier content, and Append mode also creates a missing file.
	/// </summary>
	public static void writeByteToFile(byte[] toWrite, string filePath, bool forceCreationNewFile = true) 
	{
		try
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			FileStream fs;
			if(forceCreationNewFile) 
				fs = File.Create(filePath);
			else
				fs = File.Open(filePath, FileMode.Append);
			
			using (fs)
				bf.Serialize(fs, toWrite);
		}
		catch(Exception e)
		{
			Debug.LogException(e);
		}
	}



    private static void writeStringToFile(string toWrite, string filePath)
    {
        try
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Encryption happens before serialization, so the file holds a serialized cipher
            // string.
            toWrite = AvoEx.AesEncryptor.EncryptIV(toWrite, TORVOROConst.encryptVector);
            using (FileStream fs = File.Create(filePath))
                bf.Serialize(fs, toWrite);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }


    private static void writeObjectToFile<T>(T objectToSave, string filePath) where T : TORVOROSavable
    {
        try
        {
            using (FileStream fileStream = File.Create(filePath))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The current save version is set on the object before it is encrypted and
                // serialized; readObjectFromFile later compares this stored version.
                objectToSave.saveVersion = TORVOROConst.saveVersion;
                objectToSave.encrypt();
                bf.Serialize(fileStream, objectToSave);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("writeObjectToFile: "+filePath);
            Debug.LogException(e);
        }
    }

    #endregion

    #region ANOTHER_FILE_OPERATIONS

    /// <summary>
    /// Takes a path relative to gameSavePath and deletes only when a file is present.
    /// </summary>
    public static void deleteIfExist(string fileName)
    {
        if(File.Exists(TORVOROConst.gameSavePath + fileName))
        {
            TORVOROBaseAbstract.d("File exist - " + fileName + " and need to delete");
            File.Delete(TORVOROConst.gameSavePath + fileName);
        }
        TORVOROBaseAbstract.d("File doesn't exist: " + fileName);
    }

    public static bool isFileExist(string fileName) 
	{ 
        if (File.Exists(TORVOROConst.gameSavePath + fileName)) 
		{ 
            return true;
        }
        return false;
    }


    /// <summary>
    /// Writes raw bytes, replacing any existing file, so it must be read back as raw bytes, for
    /// example with readFileForSending, not with LoadFastBinary. Errors are logged.
    /// </summary>
    public static void FastSave(string fileName, byte[] toSave)
    {
        try
        {
            File.WriteAllBytes(TORVOROConst.gameSavePath + "/" + fileName, toSave);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }
    #endregion
}

public static class WindowsPhoneSerialisation {

	/// <summary>
	/// Serialises to XML.
	/// </summary>
	/// <returns>The to XML.</returns>
	/// <param name="item">Item.</param>
	/// <typeparam name="T">The type of object being serialised.</typeparam>
	public static string SerialiseToXML<T>(T item) {
		// Uses the runtime type of item, so a derived instance is serialized with its own members
		// even when T is a base type.
		XmlSerializer s = new XmlSerializer(item.GetType());
		using (StringWriter writer = new StringWriter()) {
			s.Serialize(writer, item);
			return writer.ToString();
		}
	}

	/// <summary>
	/// Deserialises from XML.
	/// </summary>
	/// <returns>The XML.</returns>
	/// <param name="xml">Xml.</param>
	/// <typeparam name="T">The type of object being deserialised.</typeparam>
	public static T DeserialiseXML<T>(string xml) {
		XmlSerializer s = new XmlSerializer(typeof(T));
		using (StringReader stream = new StringReader(xml)) {
			// DTD processing is prohibited and no resolver is set, so input that carries a DTD
			// makes deserialization throw instead of being processed.
			System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
			using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, settings)) {
				return (T)s.Deserialize(reader);
			}
		}
	}
}
