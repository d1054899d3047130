/*
 * Collects device and game state into an HTML-like description, then uploads each log file listed
 * in savesArrayPath to the feedback server one at a time, attaching the description to every
 * upload. Each upload is confirmed by waiting on a background thread and then downloading the file
 * back. A file is accepted when more than ten bytes return. sendFeedback is the entry point. The
 * shared isError flag carries each file's result from the upload callback to reccUpload, and
 * finishDel gets true or false after stopWorking cancels the coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;
using System.IO;

public class TORVOROFeedback : MonoBehaviour {

    WWW www;
    protected volatile bool isWorking = false;
    /// <summary>
    /// Paths are relative to TORVOROConst.gameSavePath and paired by index with
    /// extensionsArrayFiles, so both arrays must keep the same length.
    /// </summary>
    private string[] savesArrayPath = new string[1] { "logs.log" };
    private string[] extensionsArrayFiles = new string[1] { "log" };
    string fullDescription = string.Empty;
    string uniqueID = string.Empty;
    bool isError = false;
    OnFeedbackFinishedDelegate finishDel;

    /// <summary>
    /// Turns a count of minutes after the fixed epoch into local time text. For example, 1440 gives
    /// midnight of the day after the epoch before the local shift. ToLocalTime treats the
    /// unspecified kind as UTC.
    /// </summary>
    protected string formatDate(long minutes)
    {
        DateTime dt = new DateTime(2010, 1, 1, 0, 0, 0, 0).AddMinutes(minutes).ToLocalTime();
        return dt.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// The caller's text is appended after the automatic section; a null delegate leaves the user
    /// section empty.
    /// </summary>
    protected virtual string getText(OnFeedbackDelegate feedbackDelegate)
    {
        string text = "<b>AUTO FEEDBACK INFORMATIONS:</b><br>";
        text += "<br>" + BelteRexV2.getDeviceNiceInfoString();
        text += "<br>PushID: " + FirebaseUtils.getPushID();
        text += "<br><br>Game version: v" + Application.version + "";
        text += "<br>Language: " + TORVORO.conf().language + "";
        text += "<br>Last Open: " + (formatDate(TORVORO.conf().timeLastOpenApp)) + "";
        text += "<br>Reward ID: " + TORVORO.conf().rewardListID + "";
        text += "<br>Daily Reward ID: " + TORVORO.conf().dailyRewardNumberId + "";
        text += "<br>Was Game Rated: " + TORVORO.conf().wasRateClicked + "";
        text += "<br>Are Ads Available: " + TORVORO.conf().areAdsAvailable + "";
        text += "<br>Username: " + TORVORO.instance().getUsername() + "";
        text += "<br>Connected: " + TORVORO.instance().isPlayerConnected() + "";
        text += "<br><br>Auto added information.<br><br>";

        text += "<br><b>USER FEEDBACK:</b><br>";

        if (feedbackDelegate != null)
            text += feedbackDelegate();

        return text;
    }

    /// <summary>
    /// Stores the callback and the description that every upload in this run sends, then starts
    /// uploading.
    /// </summary>
    public void sendFeedback(OnFeedbackDelegate feedbackDelegate, OnFeedbackFinishedDelegate finishDelegate)
    {
        finishDel = finishDelegate;
        uniqueID = SystemInfo.deviceUniqueIdentifier;
        fullDescription = getText(feedbackDelegate);
        onClickedStartExporting();
    }

	private void onClickedStartExporting()
	{
		if(!TORVOROConst.isInternetConnection) {
			if(finishDel != null)
				finishDel(false);
			return;
		}
		
		// Game time is set back to normal speed before uploads start.
		Time.timeScale = 1;

        // Both finish paths stop all coroutines and clear state first, then reach finishDel
        // through TORVOROThread.onStart with no background work.
        reccUpload(0,
            delegate () {
                stopWorking();
				TORVOROThread.onStart(this,null,delegate() 
				 {
					if(finishDel != null)
						finishDel(true);
				});
            },
            delegate () {
                stopWorking();
				TORVOROThread.onStart(this,null,delegate() 
				 {
					if(finishDel != null)
						finishDel(false);
				});
            }
			);
	}

    /// <summary>
    /// Uploads entry number and moves on to number+1 only after its callback finds isError clear.
    /// Files therefore go strictly in sequence, and the first failure ends the chain. With one
    /// entry, index 0 uploads and index 1 calls successFinish.
    /// </summary>
    private void reccUpload(int number, RunOnThreadFinish successFinish, RunOnThreadFinish errorFinish)
    {
        if(number >= savesArrayPath.Length)
        {
            successFinish();
            return;
        }

        uploadFile(savesArrayPath[number], extensionsArrayFiles[number],
            delegate () {
                if (isError)
                {
                    errorFinish();
                    return;
                }
                reccUpload(number+1, successFinish, errorFinish);
            }
        );
    }

	private void uploadFile(string name, string extension, RunOnThreadFinish endDelegate)
	{
		TORVOROBaseAbstract.d("UPLOADING: "+name+ " " +extension);

		byte[] byteToSend = null;

		try
		{
			// The path is gameSavePath plus the list entry, so "logs.log" is the raw log file that
			// TORVOROFilesUtils appends to.
			byteToSend = File.ReadAllBytes (TORVOROConst.gameSavePath+name);
		} catch(Exception) {
			byteToSend = null;
		}

		if(byteToSend == null) {
			isError = true;
			TORVOROBaseAbstract.e("Can't find "+name+" for sending...");
			endDelegate ();
			return;
		}
            
        string appName = "v" + Application.version;
        string urlPHP = "http://api.gamestudio.example/FEEDBACK/uploadLog.php?game=" + TORVORO.instance().gameName + "&id=" + SystemInfo.deviceUniqueIdentifier+ "&version=" + appName;
		
		// Any non-empty error string marks the file as failed; null or empty clears isError.
		StartCoroutine(uploadToServer(urlPHP, name, extension, byteToSend, delegate(string error) {
			isError = true;
			if(error == null || error.Length == 0)
				isError = false;
			endDelegate ();
		}));
	}


	void stopWorking()
	{
		// Stopping all coroutines also ends any checkIfExist still running on this object.
		this.StopAllCoroutines();
		isWorking = false;
		www = null;
		isError = false;
	}

	/// <summary>
	/// A fileName containing a slash adds a dirSave field built from the part before the first
	/// slash. For example, "saves/a.save" gives uploadDir + "/saves", while "logs.log" adds none.
	/// </summary>
	IEnumerator uploadToServer(string url, string fileName, string extension, byte[] bytes, TORVORODataRequestUtils.finishSendingDelegate endDelegate)
	{
		if (bytes == null || bytes.Length == 0) {
			TORVOROBaseAbstract.e("Error in uploading - there is not array to send");
			if (endDelegate != null)
				endDelegate ("Can't send file - nothing to send");
			yield break;
		} else {
			string name = fileName;
			string uploadDir = TORVORO.instance().gameName + "_" + uniqueID;

			// Create a Web Form
			var form = new WWWForm();
			form.AddField("file", "file");
			form.AddField("userDesc", fullDescription);
			form.AddField("dir", uploadDir); 
			string[] splited = fileName.Split ('/');
			if (splited.Length > 1) {
				form.AddField ("dirSave", uploadDir + "/" + splited [0]);
			}
			form.AddField ("fileType", extension); 
			form.AddBinaryData("file", bytes, name, "text/xml");

			www = new WWW(url, form);
			yield return www;

			if (!string.IsNullOrEmpty (www.error)) {
				TORVOROBaseAbstract.e (www.error);
				if (endDelegate != null)
					endDelegate ("Can't send file - error");
				www = null;
				yield break;
			} else {
                TORVOROThread.onStart(this, delegate () {
                    TORVOROBaseAbstract.w("Checking if everything was OK");
                    int toDo = 10;
                    while (true)
                    {
                        TORVOROThread.sleep(100);

                        if (toDo < 0)
                            break;
                        toDo--;
                    }
                }, delegate () {
                    string link = "http://api.gamestudio.example/FEEDBACK/logs/" + uploadDir + "/" + name;
                    TORVOROBaseAbstract.d("LINK TO CHECK: " + link);
                    StartCoroutine(checkIfExist(link, endDelegate));
                });
			}
		}
	}

	IEnumerator checkIfExist(string link, TORVORODataRequestUtils.finishSendingDelegate endDelegate)
	{
		WWW w2 = new WWW(link);
		yield return w2;
		// A body longer than ten bytes counts as the file being present; otherwise the error text
		// is only logged.
		if(w2.bytes.Length > 10) {
			if(endDelegate != null) 
				endDelegate(null);
		} else {
			TORVOROBaseAbstract.e("Error in checking logs: "+w2.error);
			if(endDelegate != null) 
				endDelegate("Can't send file - error");
		}

		www = null;
	}

}
