/*
 * Network helpers for the game. A blocking reachability probe sets the shared
 * TORVOROConst.isInternetConnection flag. A coroutine upload posts a byte array as a form file and
 * then downloads it back to confirm it arrived. A blocking form POST returns the response body,
 * and purchase validation posts store fields and reports a bool. sendToServer and postAPI do
 * nothing useful until that flag is true, as checkInternetConnection sets it. Results reach
 * callers through delegates that run when each request finishes.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System;
using UnityEngine.Networking;
using System.Collections.Generic;
using MiniJSON;

public class TORVORODataRequestUtils {

	public delegate void finishSendingDelegate(string errorMessage);

    /// <summary>
    /// Reachability is judged only by whether a read stream to a fixed web address opens. Any
    /// exception yields false, and the call blocks the calling thread until then.
    /// </summary>
    public static bool canReachInternet() {
        try {
            using(var client = new TimeoutWebClient())
			using(client.OpenRead ("http://www.google.com")) {
                return true;
            }
        } catch {
            return false;
        }
    }


	public static void checkInternetConnection() {
		// isChecking stops a second caller from starting another probe while one is running; that
		// caller returns at once and the flag keeps its previous value.
		if(TORVOROConst.isChecking)
			return;
        
        TORVOROBaseAbstract.i("Starting checking internet connection (" + TORVOROConst.isInternetConnection + ")");
			
		TORVOROConst.isChecking = true;
		// The shared flag is overwritten with the probe result, which sendToServer, postAPI and
		// the feedback and gifts code read before sending.
		TORVOROConst.isInternetConnection = canReachInternet();
        TORVOROBaseAbstract.i("Internet status - " + TORVOROConst.isInternetConnection);
		TORVOROConst.isChecking = false;
	}



	public static void sendToServer(MonoBehaviour parent, string url, string fileName, byte[] toSend, finishSendingDelegate endDelegate) {
		// A missing parent leaves no MonoBehaviour to run the coroutine, so it is reported with
		// the same message as being offline.
		if(!TORVOROConst.isInternetConnection || parent == null) {
			if(endDelegate != null)
				endDelegate("No internet connection");
			return;
		}
		parent.StartCoroutine(uploadToServer(url, fileName, toSend, endDelegate));
	}


	/// <summary>
	/// Null or empty bytes finish with "Nothing to send" and make no request. Otherwise the form
	/// field "file" is added once as text and once as the binary file. The file is stored as
	/// fileName plus ".dat" under a folder made from the device name, model, type, OS and unique
	/// id, joined by underscores.
	/// </summary>
	static IEnumerator uploadToServer(string url, string fileName, byte[] bytes, finishSendingDelegate endDelegate)
	{
		if(bytes != null && bytes.Length > 0) {
			string name = fileName + ".dat";
			string uploadDir = SystemInfo.deviceName + "_" + SystemInfo.deviceModel + "_" + SystemInfo.deviceType + "_" + SystemInfo.operatingSystem + "_"+SystemInfo.deviceUniqueIdentifier;

			// Create a Web Form
			var form = new WWWForm();
			form.AddField("file", "file");
			form.AddField("dir", uploadDir); 
			form.AddBinaryData("file", bytes, name, "text/xml");
			
			WWW w = new WWW(url, form);
			yield return w;
			if (!string.IsNullOrEmpty(w.error))
			{
				TORVOROBaseAbstract.e(w.error);
				if(endDelegate != null) 
					endDelegate("Can't send file - error");
			}
			else
			{
				// After a successful post the code waits two seconds, then fetches the file back
				// from serverPath under "saves/" with the same folder and name. Only that second
				// fetch reports null, meaning success, to endDelegate.
				TORVOROBaseAbstract.w("Checking if everything was OK");
                yield return new WaitForSeconds(2f);
				//https://forum.unity3d.com/threads/www-load-update-text-file-on-server.361954/
				WWW w2 = new WWW(TORVOROConst.serverPath + "/saves/" +uploadDir+"/"+name);
                yield return w2;

				// An error string of one character or less counts as success here.
				if(w2.error != null && w2.error.Length > 1)
				{
					TORVOROBaseAbstract.e(w2.error);
					if(endDelegate != null) 
						endDelegate("Can't send file - error");
				}
				else
				{
					if(endDelegate != null) 
						endDelegate(null);
				}
			}
		}
		else if(endDelegate != null)
			endDelegate("Nothing to send");
	}


	/// <summary>
	/// Sends a blocking POST whose ASCII body holds the login and password from TORVOROConst, using
	/// the configured timeout. It returns the UTF-8 body for statuses 200 through 298. It returns
	/// null when offline, for any other status, or when an exception is caught and logged.
	/// </summary>
	public  static string postAPI (string url){
        if (!TORVOROConst.isInternetConnection)
        {
            return null;
        }

		try{
			HttpWebRequest  request = (HttpWebRequest)WebRequest.Create (url);  
			request.ContentType = "application/x-www-form-urlencoded";   
			request.Method = "POST";     
			request.Timeout =  TORVOROConst.serverTimeOut;                                                     
			string postPara = "username="+TORVOROConst.serverLogin+"&password="+TORVOROConst.serverPswd;   
	
			byte[] bt = System.Text.Encoding.ASCII.GetBytes(postPara);   
			request.ContentLength = bt.Length;   
			
			using (Stream reqStream = request.GetRequestStream())
			{
				reqStream.Write(bt, 0, bt.Length);
			}
			
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			{
				// Example: status 204 gives ok and returns the body, while 301 returns null.
				bool ok = (int)response.StatusCode < 299 && (int)response.StatusCode >= 200;
				if(!ok)
					return null;
				
				using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
				{
					return streamReader.ReadToEnd();
				}
                
			}
		}catch(Exception e) {
            TORVOROBaseAbstract.e(""+e.Message);
        }

		return null;
	}


    public static void validatePurchase(string tokenOriOSReceipt, string productIDandroid, ValidatingEndDelegate endDelegate)
    {
        // URL 
        TORVOROConst.serverPath = "http://api.gamestudio.example/";
        string url = TORVOROConst.serverPath + "VALIDATING/api.php";

        // Dictionary of data to pass to POST.
        WWWForm form = new WWWForm();
        string packageName = "com.game.drillworld";
        // device_type is always sent as android and the package name is fixed here;
        // validatePurchaseTEST differs only in taking the package name as a parameter.
        form.AddField("device_type", "android");
        form.AddField("packageName", packageName);
        form.AddField("productId", productIDandroid);
        form.AddField("purchaseToken", tokenOriOSReceipt);

        // Post the URL to the site and create a download object to get the result.
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        // Game.get() supplies the MonoBehaviour that runs the coroutine, so it must exist when
        // this is called.
        Game.get().StartCoroutine(WaitForWWW(www, endDelegate)); // Start the download, and call 'WaitFor' when done
    }

    /// <summary>
    /// Reports false on a network or HTTP error, on a reply without a "result" key, or on any
    /// caught exception such as a non-string result. It reports true only when result is exactly
    /// the string "true".
    /// </summary>
    private static IEnumerator WaitForWWW(UnityWebRequest www, ValidatingEndDelegate endDel)
    {
        yield return www.SendWebRequest(); // Wait for download to complete.

        try
        {
            if (www.isNetworkError || www.isHttpError)
            {
                TORVOROBaseAbstract.e(www.error);
                endDel(false);
            }
            else
            {
                string respons = www.downloadHandler.text;
                TORVOROBaseAbstract.i("" + www.downloadHandler.text);
                // A reply that parses to something other than an object makes this cast throw,
                // which the catch below turns into false.
                var N2 = (Dictionary<string, object>)Json.Deserialize(respons);
                if (N2 != null && N2.ContainsKey("result"))
                {
                    string token = (string)N2["result"];
                    bool ok = (token == "true" ? true : false);
                    endDel(ok);
                }
                else
                {
                    endDel(false);
                }
            }
        }
        catch (Exception e)
        {
            TORVOROBaseAbstract.e("ERROR in validation: " + e.Message);
            endDel(false);
        }

    }


    /// <summary>
    /// Builds the same request as validatePurchase, but the caller supplies the package name.
    /// </summary>
    public static void validatePurchaseTEST(string packageName,string tokenOriOSReceipt, string productIDandroid, ValidatingEndDelegate endDelegate)
    {
        // URL 
        TORVOROConst.serverPath = "http://api.gamestudio.example/";
        string url = TORVOROConst.serverPath + "VALIDATING/api.php";

        // Dictionary of data to pass to POST.
        WWWForm form = new WWWForm();
        form.AddField("device_type", "android");
        form.AddField("packageName", packageName);
        form.AddField("productId", productIDandroid);
        form.AddField("purchaseToken", tokenOriOSReceipt);

        // Post the URL to the site and create a download object to get the result.
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        Game.get().StartCoroutine(WaitForWWW(www, endDelegate)); // Start the download, and call 'WaitFor' when done
    }


}
