/*
 * Shows on a label, name and picture the next leaderboard score the player should aim at, or the
 * player's own score when nothing higher is found. initLeaderScript stores the entries and the
 * player's score, and autoNearestLeaderSearch only searches once the player's score reaches the
 * current target. The search runs through TORVOROThread.onStart: a work delegate scans the
 * entries, then a completion delegate updates the UI. isSearching blocks overlapping searches, and
 * isUserHighscore keeps repeat own-score displays from reloading the player's picture.
 */
using System.Collections.Generic;

using SA.Common.Pattern;
using System;
using UnityEngine;

public class TORVOROLeaderScript : MonoBehaviour {
	public UILabel tvText;
	public UILabel tvUsername;
	public UI2DSprite playerIco;
	public Sprite defaultIco;
	private ulong distanceToBeat;
	public long minDistanceBetweenUsers = 20;

	//----------------------------------------------
	// PRIVATE MEMBERS
	//----------------------------------------------
	private List<UM_Score> leaders;
	private bool isSearching = false;
	private bool isUserHighscore = false;

	//----------------------------------------------
	// PUBLIC METHODS
	//----------------------------------------------
	public void initLeaderScript(List<UM_Score> newLeaders, ulong userNewHighscore) {
		leaders = newLeaders;
		distanceToBeat = userNewHighscore;
		isSearching = false;
		// Passing the same value makes the check in autoNearestLeaderSearch pass, so a search
		// always starts here.
		autoNearestLeaderSearch(distanceToBeat);
	}
	
	/**
	 * min - konieczne aktualne HighScore aby szukalo kolejnych
	 **/
	public void autoNearestLeaderSearch(ulong userActiveScore) {
		// While the target is above the player's score, the display stays as is; only reaching it
		// triggers a new search.
		if (distanceToBeat > userActiveScore) {
			return;
		}
		distanceToBeat = userActiveScore;
		findNextBetterScoreThan(distanceToBeat);
	}

	//----------------------------------------------
	// PRIVATE METHODS
	//----------------------------------------------
	protected virtual void foundNewUserBetterThanYou(UM_Score user) {}

	private void showUserHighscore() {
		// Repeat calls only bring the score up to date until showOtherUserPicture clears
		// isUserHighscore.
		if (isUserHighscore) {
			if (tvText != null) {
				tvText.text = string.Empty + distanceToBeat;
			}
			return;
		}
		isUserHighscore = true;

		if (distanceToBeat < 0) {
			distanceToBeat = 0;
		}

		showUserPicture ();
	}

	private bool findNextBetterScoreThan(ulong minBetterScore) {
		if (isSearching) {
			return false;
		}

		// Without entries, the player's own score is shown and no search runs.
		if (leaders == null) {
			showUserHighscore ();
			isSearching = false;
			return false;
		}
		isSearching = true;

		UM_Score tmpUserToShow = null;

		//przeszukanie listy lederboardu na plus
		TORVOROThread.onStart(TORVORO.instance(), delegate {
			// Scans from the last index down and takes the first entry whose score is above the
			// threshold plus minDistanceBetweenUsers. Example: threshold 500 and distance 20 need
			// a score above 520. Entries with no player are skipped.
			for (int i = leaders.Count-1; i >= 0; i --) {
				UM_Score candidate = leaders[i];
				if (candidate == null || candidate.Player == null) {
					continue;
				}

				if (candidate.LongScore > ((long)minBetterScore + minDistanceBetweenUsers)) {
					tmpUserToShow = candidate;
					// A provisional target; showOtherUserPicture replaces it with the found
					// entry's own score.
					distanceToBeat = minBetterScore + (ulong)minDistanceBetweenUsers;
					break;
				}
			}
		}, delegate {
			if (tmpUserToShow != null) {
				showOtherUserPicture(tmpUserToShow, true);
			} else {
				showUserHighscore();
			}
			// Cleared only after the UI update, so calls made while the search runs are ignored.
			isSearching = false;
		});
		return true;
	}
	
	private void showOtherUserPicture(UM_Score user, bool autoLoadPhoto) {
		// Any exception ends the update silently, keeping whatever fields were already set.
		try {
			if (tvUsername != null) {
				if (user.Player != null) {
					tvUsername.text = user.Player.Name;
				} else {
					tvUsername.text = string.Empty;
				}
			}

			// The target becomes that entry's score, so the next search waits until the player
			// reaches it.
			distanceToBeat = (ulong)user.LongScore;
			if (tvText != null) {
				tvText.text = string.Empty + distanceToBeat;
			}
		
			isUserHighscore = false;
			foundNewUserBetterThanYou (user);
			
			// Without a photo on the entry, the default icon is shown unless the game service can
			// supply the player's photo by id.
			if (user.Player.SmallPhoto == null) {
				playerIco.sprite2D = defaultIco;

				UM_Player player = Singleton<UM_GameServiceManager>.Instance.GetPlayer (user.Player.PlayerId);
				if (player != null && player.SmallPhoto != null) {
					playerIco.sprite2D = Sprite.Create (player.SmallPhoto, new Rect (0, 0, player.SmallPhoto.width, player.SmallPhoto.height), new Vector2 (0.5f, 0.5f));
				}
			} else {
				playerIco.sprite2D = Sprite.Create (user.Player.SmallPhoto, new Rect (0, 0, user.Player.SmallPhoto.width, user.Player.SmallPhoto.height), new Vector2 (0.5f, 0.5f));
			}
		} catch (Exception) {
			
		}
	}

	private void SmallPhotoLoaded (Texture2D photo) {
		if (photo != null) {
			playerIco.sprite2D = Sprite.Create (photo, new Rect (0, 0, photo.width, photo.height), new Vector2 (0.5f, 0.5f));
		} else {
			playerIco.sprite2D = defaultIco;
		}
	}
	
	/// <summary>
	/// Shows the player's name and the current target, then the service player's photo, if
	/// connected and the photo exists.
	/// </summary>
	private void showUserPicture() {
		if (tvUsername != null) {
			tvUsername.text = string.Empty + TORVORO.instance().getUsername();
		}

		if (tvText != null) {
			tvText.text = string.Empty + distanceToBeat;
		}

		try {
			if ( playerIco == null) {
				return;
			}
			if (Singleton<UM_GameServiceManager>.Instance == null || Singleton<UM_GameServiceManager>.Instance.Player == null) {
				TORVOROBaseAbstract.e("Player not connected...");
				return;
			}

			if (Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto == null) {
				TORVOROBaseAbstract.e("Photo doesn't exist...");
				return;
			}

			playerIco.sprite2D = Sprite.Create(Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto, new Rect(0,0, Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto.width, Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto.height), new Vector2(0.5f, 0.5f));
		} catch (System.Exception) {
			
		}
	}
}
