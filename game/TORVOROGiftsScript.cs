/*
 * Asks the gifts endpoint for this device's gifts on a background thread, then hands the parsed
 * JSON object and the raw reply text to the caller's delegate. The isWorking flag keeps one
 * request at a time. A call made while one runs, or while offline, gets (null, null) at once.
 */
using UnityEngine;
using System.Threading;
using UnityEngine.Networking;
using System.Net;
using System.IO;
using NiceJson;

public class TORVOROGiftsScript : MonoBehaviour
{
    protected volatile bool isWorking = false;
    string uniqueID = string.Empty;
    OnGiftsDelegate finishDel;

    public void checkGifts(OnGiftsDelegate giftResponse)
    {
        finishDel = giftResponse;
        uniqueID = SystemInfo.deviceUniqueIdentifier;
        TORVOROBaseAbstract.d("UQ: " + uniqueID);
        onStartChecking();
    }

    private void onStartChecking()
    {
        if (!TORVOROConst.isInternetConnection || isWorking)
        {
            if(finishDel != null) 
                finishDel(null, null);
            return;
        }

        // The request blocks, so it runs in TORVOROThread's work delegate; the finish delegate
        // clears isWorking and calls back.
        isWorking = true;
        string response = string.Empty;
        JsonObject jsonResponse = null;
        TORVOROThread.onStart(TORVORO.instance(), delegate() {
            try {
                // A null reply becomes an empty string before parsing. Any parse or cast failure
                // is swallowed and leaves jsonResponse null, while response keeps the raw text.
                response = getAPI ("http://api.gamestudio.example/API_SAVES/gifts.php");
                if (response == null)
                    response = string.Empty;
                    
                jsonResponse = (JsonObject) JsonNode.ParseJsonString(response);
            } catch {
            }
        }, delegate () {
            isWorking = false;
            // A failed request or reply comes as a null answer, as offline does.
            if(finishDel != null) 
                finishDel(jsonResponse, response);
        });
    }


    private string getAPI(string url)
    {
        if (!TORVOROConst.isInternetConnection)
        {
            return null;
        }

        try
        {
            // The query carries the device unique id and the lowercased game name. The timeout is
            // 30 seconds, and a status outside 200 through 298 or any exception gives null.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "?id=" + uniqueID + "&gameName=" + TORVORO.instance().gameName.ToLower());
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "GET";
            request.Timeout = 30 * 1000;


            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                bool ok = (int)response.StatusCode < 299 && (int)response.StatusCode >= 200;
                if (!ok)
                    return null;

                using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                   return streamReader.ReadToEnd();
                }

            }
        }
        catch (System.Exception e)
        {
            TORVOROBaseAbstract.e("" + e.Message);
            return null;
        }
    }
}
