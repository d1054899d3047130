using UnityEngine;

namespace BelteRex
{
    /// <summary>
    /// mainGameState is static, so it is shared by every controller and survives scene loads.
    /// </summary>
    public abstract class GameControllerAbstract : MonoBehaviour 
    {
        /** State of the main game*/
        public static GameLiveStatus mainGameState      = GameLiveStatus.Idle;

        public void shareFacebook()
        {
        }

        public void shareTwitter()
        {
        }

        /// <summary>
        /// Save current game in a file
        /// </summary>
        public virtual void saveGame()
        {
        }

        /// Load a game from a file
        public virtual void loadGame()
        {
        }

        /// Function to pause the game
        public virtual void pause()
        {
            mainGameState = GameLiveStatus.Pause;
            // timeScale 0 stops scaled time and physics; Update still runs and unscaled time keeps
            // moving.
            Time.timeScale = 0;
        }
        
        /// Function to resume the game
        public virtual void resume()
        {
            mainGameState = GameLiveStatus.Run;
            Time.timeScale = 1;
        }
        
        /// Restart the game
        public virtual void restart()
        {
            // Reloads the current scene; timeScale and mainGameState are static and are not reset
            // by this.
            Application.LoadLevel(Application.loadedLevelName);
        }

        /// Start the game
        public virtual void startGame()
        {
            
        }

        public virtual void endGame()
        {
            mainGameState = GameLiveStatus.Die;
        }

        public virtual void mainMenu()
        {
            mainGameState = GameLiveStatus.Pause;
            // Loads build index 0 without changing timeScale.
            Application.LoadLevel(0);
        }
	}
}
