using UnityEngine;
using UnityEngine.SceneManagement;

/*
    Main controller class. It should one per scene.
    It use UnityEngine.SceneManagement.

    Methods:
        pauseGame - pauses game and set game status to GamePause
        resumeGame - resumes game and set game status to GameRun
        restartGame - restart game and set game status to GameUnstarted
        startGame - start a game
        endGame - end a game and set game status to GameEnd

        isGamePaused - returns true if game is paused (Time.timeScale <= 0.01)

    Abstract and virtual Methods:
        hideAllUI - this method hides all dialogs or buttons. You use it to switch game status - it should be as fast as possible.
        pause - when you pause game use this method to handle it, e.g show another dialog.
        resume - when you unpause game use this method to handle it, e.g show another dialog.
        restart - when you restart game use this method to handle it. 
        start - when you want to start a game use this method to start it.
        end - when you end a game use this method. For example to show 'You Lose' or 'You Win' dialog.
        enableAllUIForCreate - when you switch a sceneController enable all ui. You do not need to implement it.

*/


public abstract class TORVOROGameSceneController : MonoBehaviour {
    protected string singletonName = "TORVOROGameSceneController";

    /// <summary>
    /// This static field is shared by every controller and survives scene loads.
    /// </summary>
    public static TORVOROGameStatus mainGameState = TORVOROGameStatus.GameUnstarted;

    public string CtrlID;

    /// <summary>
    /// The controller of the loaded scene; a subclass with its own Awake keeps its own instance.
    /// </summary>
    public static TORVOROGameSceneController instance;

    private void Awake() {
        instance = this;
        onAwake();
    }

    protected virtual void onAwake() { }

    public virtual void shareFacebook(string toShare, bool withImage) {}
    public virtual void shareTwitter(string toShare, bool withImage) {}
    public virtual void shareGooglePlus(string toShare, bool withImage) {}
    public virtual void share(string toShare, bool withImage) {}

    protected virtual void enableAllUIForCreate() {  }

	public abstract void hideAllUI();

    protected virtual void pause() { }
    protected virtual void resume() { }
    protected virtual void restart() { }
    protected virtual void start() { }
    protected virtual void end() { }

    /// <summary>
    /// timeScale 0 freezes Time.deltaTime, so TORVOROSyncThread timers stop counting while paused.
    /// </summary>
    public void pauseGame() {
        mainGameState = TORVOROGameStatus.GamePause;
        Time.timeScale = 0;
        hideAllUI();
        pause();
        TORVORO.checkInternetConnection();
    }
    public void resumeGame() {
        mainGameState = TORVOROGameStatus.GameRun;
        Time.timeScale = 1;
        hideAllUI();
        resume();
    }
    public void restartGame() {
        // LoadScene only finishes on a later frame, so the state and UI changes after it act on
        // the scene that is still loaded.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        mainGameState = TORVOROGameStatus.GameUnstarted;
        Time.timeScale = 0;
        hideAllUI();
        restart();
    }
    public void restartGameWithoutReloadScene() {
        mainGameState = TORVOROGameStatus.GameUnstarted;
        Time.timeScale = 0;
        hideAllUI();
        restart();
    }
    /// <summary>
    /// The state is set only after start() returns, so inside start() mainGameState still holds the
    /// previous status.
    /// </summary>
    public void startGame() {
        hideAllUI();
        Time.timeScale = 1;
        start();
        mainGameState = TORVOROGameStatus.GameRun;
    }
    /// <summary>
    /// end() runs while timeScale is still running. Time is frozen only after it.
    /// </summary>
    public void endGame() {
        hideAllUI();
        end();
        mainGameState = TORVOROGameStatus.GameEnd;
        Time.timeScale = 0;
    }
    public bool isGamePaused() {
        // The 0.01 threshold treats near-zero slow motion as paused too.
        if (Time.timeScale <= 0.01f) {
            return true;
        }
        return false;
    }

}
