/*
 * On Start, picks a random index from 0 to 3 (the integer maximum is exclusive), activates and
 * idles that player, and deactivates the rest. With fewer than four players, the pick can match
 * none, leaving all inactive.
 */
using UnityEngine;

public class PlayerAutoMoveScript : MonoBehaviour
{
    public int activePlayer;

    public PlayerUpgradeScript[] players;

    // Use this for initialization
    void Start()
    {
        restartPlayerPos();
    }

    private void restartPlayerPos()
    {
        activePlayer = Random.Range(0, 4);
        for (int i = 0; i < players.Length; i++)
        {
            if (i == activePlayer)
            {
                players[i].gameObject.SetActive(true);
                players[i].updatePlayerAnim(0.5f);
                players[i].updateDigging(false);
                players[i].startIdleAnim(i);
            }
            else
            {
                players[i].gameObject.SetActive(false);
            }
        }
    }
}
