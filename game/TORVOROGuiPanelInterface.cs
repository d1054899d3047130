/*
 * Panels come from Resources prefabs through create, which reuses a cached instance with the same
 * name and type. onShow finds the Animator and the MainUIPanel child once, runs one-time setup
 * through createViewStuff, refreshes counters and tabs, and then activates the object; OnEnable
 * then plays inAnimationName. onHide saves config, deactivates the object, clears its dialog
 * delegates if removeDelegatesOnHide is set, and can destroy it and drop it from the cache.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base panel. Instances are cached by name in a static map, pushed onto the TORVORO UI stack when
/// shown, and popped from it when hidden.
/// </summary>
public class TORVOROGuiPanelInterface : TORVOROFunctionsBase
{
    /// <summary>
    /// Set once createViewStuff has run, so close-button wiring and onAwake happen only on the
    /// first show.
    /// </summary>
    protected bool wasAlreadyCreated;

    [HideInInspector]
    public bool removeDelegatesOnHide = true;
    [HideInInspector]
    public bool destroyOnHide;
    public string inAnimationName;

    public TORVOROTabBarProvider tabBar;
    public TORVOROButton btnClose;

    //private inits
    protected Animator panelAnimator;
    protected GameObject mainUIPanel;
    /// <summary>
    /// Keyed by GameObject name, which create sets to the prefab path or to the custom name.
    /// </summary>
    private static Dictionary<string, TORVOROGuiPanelInterface> createdInstance = new Dictionary<string, TORVOROGuiPanelInterface>();
    private bool isClosing = false;

    /// <summary>
    /// Stays -1 until the first show from a hidden state. Any id at or below zero is regenerated,
    /// and custom ids below 1000 are rejected.
    /// </summary>
    private int torvoroGUIPanelId = -1;

    protected DelegateOnDialogClicked delegateDialog;
    protected DelegateOnDialogClickedWithReturn delegateReturnDialog;

    private void attachCloseBtn()
    {
        if (btnClose == null)
            return;
        btnClose.addOnClickDelegate(this, "onClickClose");
    }

    private void createViewStuff()
    {
        if (wasAlreadyCreated)
            return;
        attachCloseBtn();
        // Subclass setup receives TORVORO.data(). The flag is set only after onAwake returns, so
        // if onAwake throws, setup is tried again on the next show.
        onAwake(TORVORO.data());
        wasAlreadyCreated = true;
    }


    public virtual TORVOROGuiPanelInterface onShow()
    {
        // The Animator is looked up once and switched to unscaled time so panel animations also
        // play while the game is paused; MainUIPanel is only looked for when an Animator exists.
        if (panelAnimator == null)
        {
            panelAnimator = GetComponent<Animator>();
            if (panelAnimator != null)
            {
                panelAnimator.StopPlayback();
                panelAnimator.enabled = true;
                panelAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
                Transform panelTransform = transform.Find("MainUIPanel");
                if (panelTransform != null)
                    mainUIPanel = panelTransform.gameObject;
            }
        }


        // For a panel that is already visible this only refreshes content; it does not push onto
        // the UI stack again, and since the object does not re-activate, OnEnable does not replay
        // the entry animation.
        if (gameObject.activeSelf)
        {
            createViewStuff();
            updateCounters();
            onShowUpdate();
            updateTabs();
            return this;
        }
        // Showing from hidden assigns an id once and cancels coroutines left from the previous
        // showing. It also pushes onto the UI stack before SetActive triggers OnEnable.
        generateUniqueId();

        StopAllCoroutines();

        TORVORO.pushUI(torvoroGUIPanelId, this);
        createViewStuff();
        onShowUpdate();
        updateCounters();
        updateTabs();
        gameObject.SetActive(true);
        onShowLateUpdate();
        return this;
    }



    void OnEnable()
    {
        // Runs every time the object becomes active; an empty inAnimationName disables the
        // Animator instead of playing anything.
        playAnimation(inAnimationName);
        onEnable();
    }

    protected virtual void onEnable()
    {
    }

    public virtual void onHide()
    {
        // Returns early for a destroyed or already hidden panel, so hideAllIfExist can call this
        // on every cached entry.
        if (this == null || gameObject == null || !gameObject.activeSelf)
            return;
        if (isClosing)
            return;
        // Config is saved on every hide, before the panel leaves the UI stack.
        TORVORO.instance().saveConfig();
        isClosing = true;
        TORVORO.popUI(torvoroGUIPanelId);

        if (tabBar != null)
            tabBar.onHide();

        if (mainUIPanel != null)
            if (inAnimationName != null && inAnimationName.Length > 0)
                mainUIPanel.transform.localScale = Vector3.zero;

        isClosing = false;
        gameObject.SetActive(false);

        if (removeDelegatesOnHide)
        {
            delegateDialog = null;
            delegateReturnDialog = null;
        }

        // The panel is removed from the name cache before it is destroyed, so the next create
        // loads a fresh prefab instance.
        if (destroyOnHide)
        {
            removeUI(gameObject.name);
            DestroyImmediate(gameObject);
        }
    }

    public virtual void onClickClose()
    {
        // The returning delegate takes priority and at most one delegate is called, with index -1
        // and DialogClose, before the panel hides.
        if (delegateReturnDialog != null)
            delegateReturnDialog(-1, TORVORODialogButtonType.DialogClose, returnDialogObject(TORVORODialogButtonType.DialogClose));
        else if (delegateDialog != null)
            delegateDialog(-1, TORVORODialogButtonType.DialogClose);

        onHide();
    }

    public void setDelegate(DelegateOnDialogClicked newDel)
    {
        delegateDialog = newDel;
    }

    public void setDelegateWithReturn(DelegateOnDialogClickedWithReturn newDel)
    {
        delegateReturnDialog = newDel;
    }

    protected virtual object returnDialogObject(TORVORODialogButtonType whatClicked)
    {
        return null;
    }


    public virtual void updateCounters()
    {
        TORVORO.instance().refreshCounters();
    }

    public virtual void onShowUpdate()
    {
    }

    public virtual void onShowLateUpdate()
    {
    }


    protected virtual void updateTabs()
    {
        if (tabBar == null)
            return;
        TORVOROBaseAbstract.d("Update and select Tab: " + tabBar.lastAndFirstTab + " for " + name);
        // Selects tabBar.lastAndFirstTab on every show.
        tabBar.selectTab(tabBar.lastAndFirstTab);
    }

    public virtual void onAwake(TORVOROData data)
    {
    }

    public virtual void pcInput()
    {
    }

    public virtual void onUpdate()
    {
    }

    public virtual void onLateUpdate()
    {
    }

    protected bool playAnimation(string animToPlay)
    {
        if (panelAnimator == null)
            return false;
        // A null or empty name stops and disables the Animator. Otherwise the named state restarts
        // from normalized time 0, with layer -1 letting the Animator pick the layer.
        if (animToPlay == null || animToPlay.Length <= 0)
        {
            panelAnimator.StopPlayback();
            panelAnimator.enabled = false;
            return false;
        }
        panelAnimator.enabled = true;
        panelAnimator.StopPlayback();
        panelAnimator.Play(animToPlay, -1, 0);
        return true;
    }

    private void checkJoyInput()
    {
        if (!isActiveAndEnabled || TORVORO.getActiveUIID() != torvoroGUIPanelId)
            return;
        pcInput();
        if (Input.GetKeyDown(KeyCode.Escape))
            onClickClose();
    }

    private void generateUniqueId()
    {
        if (torvoroGUIPanelId > 0)
            return;
        torvoroGUIPanelId = TORVORO.generateUniqueID();
    }

    public void setCustomUniqueId(int newId)
    {
        if (newId < 1000)
        {
            TORVOROBaseAbstract.e("Custom Unique id have to be bigger than 1000!");
            return;
        }
        torvoroGUIPanelId = newId;
    }

    public bool isGuiFor(int idsToCheck)
    {
        if (torvoroGUIPanelId == idsToCheck)
            return true;
        return false;
    }

    public bool isUIActive()
    {
        int idActiveUI = TORVORO.getActiveUIID();
        if (isActiveAndEnabled && idActiveUI == torvoroGUIPanelId)
            return true;
        return false;
    }

    public TORVOROGuiPanelInterface openTab(int position)
    {
        if(tabBar == null)
            return this;
        tabBar.selectTab(position);
        return this;
    }

    public int getOpenedTab()
    {
        if (tabBar == null)
            return -1;
        return tabBar.lastAndFirstTab;
    }

    public TORVOROGuiPanelInterface getTab(int id)
    {
        if (tabBar == null || tabBar.guiViews == null)
            return null;
        if (id < 0 || id >= tabBar.guiViews.Length)
            return null;
        return tabBar.guiViews[id];
    }

    /// <summary>
    /// Looks up the cache by customName, or by path when no custom name is given; a cached panel of
    /// another type, or a destroyed one, falls through to a new load. A new instance is parented
    /// under the last UIRoot in UIRoot.list, set to unit scale, cached, and returned inactive, so
    /// the caller still has to call onShow. For example, calling create twice with the same path
    /// returns the same object while it exists.
    /// </summary>
    protected static T create<T>(string pathForObject, string customName = null) where T : TORVOROGuiPanelInterface
    {
        TORVOROGuiPanelInterface uiObj;
        uiObj = findUI(customName == null ? pathForObject : customName);
        if (uiObj != null && uiObj is T)
            return (T)uiObj;
        UnityEngine.Object prefab = Resources.Load(pathForObject, typeof(GameObject));
        GameObject tmp = prefab == null ? null : Instantiate(prefab) as GameObject;
        if (tmp == null)
        {
            TORVOROBaseAbstract.e("Panel UI doesn't exist for " + pathForObject);
            return null;
        }
        T newUIPanel = tmp.GetComponent<T>();
        if (newUIPanel == null)
        {
            TORVOROBaseAbstract.e("Did you forget to add specyfic main class for object? - " + pathForObject);
            // A prefab that lacks the component is destroyed and never cached.
            Destroy(tmp);
            return null;
        }
        newUIPanel.name = customName == null ? pathForObject : customName;
        newUIPanel.transform.SetParent(UIRoot.list[UIRoot.list.Count - 1].transform);
        newUIPanel.transform.localScale = new Vector3(1, 1, 1);
        if (createdInstance == null)
            createdInstance = new Dictionary<string, TORVOROGuiPanelInterface>();
        // A cached panel destroyed with its scene, or one of a different type, is replaced.
        createdInstance[newUIPanel.name] = newUIPanel;
        newUIPanel.gameObject.SetActive(false);
        return newUIPanel;
    }

    public static void hideAllIfExist()
    {
        if (createdInstance == null)
            return;
        try
        {
            // The loop runs over a copy because onHide with destroyOnHide removes dictionary
            // entries. Any exception silently ends the loop, and later panels stay visible.
            foreach (KeyValuePair<string, TORVOROGuiPanelInterface> entry in new List<KeyValuePair<string, TORVOROGuiPanelInterface>>(createdInstance))
            {
                TORVOROGuiPanelInterface uiObj = entry.Value;
                if (uiObj != null)
                    uiObj.onHide();
            }
        }
        catch (System.Exception)
        {
        }
    }

    public static void hideIfExist(string nameOfUI)
    {
        if (createdInstance == null)
            return;
        TORVOROGuiPanelInterface uiObj = findUI(nameOfUI);
        if (uiObj != null)
            uiObj.onHide();
    }

    public static void destroyAllIfExist()
    {
        if (createdInstance == null)
            return;
        // Panels are destroyed directly without calling onHide, so nothing here pops them from the
        // UI stack or saves config; the cache is then replaced.
        foreach (KeyValuePair<string, TORVOROGuiPanelInterface> entry in createdInstance)
        {
            TORVOROGuiPanelInterface uiObj = entry.Value;
            if (uiObj == null)
                continue;
            DestroyImmediate(uiObj.gameObject);
        }
        createdInstance = new Dictionary<string, TORVOROGuiPanelInterface>();
    }

    protected static TORVOROGuiPanelInterface findUI(string nameOfUI)
    {
        if (createdInstance == null)
            return null;
        // The entry can be a destroyed panel, and callers compare it to null, which Unity reports
        // as true for destroyed objects.
        if (createdInstance.ContainsKey(nameOfUI))
            return createdInstance[nameOfUI];
        return null;
    }

    protected static void removeUI(string nameOfUI)
    {
        if (createdInstance == null)
            return;
        if (createdInstance.ContainsKey(nameOfUI))
            createdInstance.Remove(nameOfUI);
    }
}
