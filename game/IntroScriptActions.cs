/*
 * Plays an intro as a list of clip objects, switching one more on per click; after the last clip
 * it shows the loading screen and, after 100 ms, starts a fresh game in save slot 1, loads scene 2
 * and hides itself. The panel destroys itself when hidden.
 */
using UnityEngine;

public class IntroScriptActions : TORVOROGuiPanelInterface
{
    public GameObject[] introClipObjects;

    private int activeClip;

    private bool canExit;

    public static IntroScriptActions create()
    {
        return TORVOROGuiPanelInterface.create<IntroScriptActions>("NEWUI/PanelIntro", "PanelIntro");
    }

    public override void onAwake(TORVOROData data)
    {
        destroyOnHide = true;
        for (int i = 0; i < introClipObjects.Length; i++)
        {
            introClipObjects[i].SetActive(false);
        }
        canExit = false;
        activeClip = 0;
    }

    public override void onShowUpdate()
    {
        // The first clip is shown right away, so the next click shows clip 1.
        canExit = false;
        activeClip = 0;
        onNextClick();
    }

    public void onNextClick()
    {
        // Shown clips stay active. With three clips, showing the panel reveals clip 0, two clicks
        // reveal clips 1 and 2, and the third click ends the intro.
        if (introClipObjects.Length <= activeClip)
        {
            canExit = true;
            endMovie();
            return;
        }
        introClipObjects[activeClip].SetActive(true);
        activeClip++;
    }

    private void endMovie()
    {
        if (!canExit) return;

        Game.@get().startLoadingScreen();

        TORVOROThread.onPostStart(this, 100, new RunOnThread(delegate ()
         {
             Resources.UnloadUnusedAssets();
             DiggerUtils.TemporaryRemove();

             Game.@get().activeSaveSlot = 1;
             Game.game().restartGame(0);
             Game.@get().onLoadScene(2, false);

             onHide();
         }));
    }
}
