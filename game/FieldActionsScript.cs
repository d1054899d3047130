/*
 * Manages a tile's special behaviour. setAs resets every child visual, removes any
 * BaseFieldComponent on the object, and adds the component type that Config.FieldClassComponents
 * maps to the mineral type. The removed component's data is handed to the new one. checkActions
 * forwards action checks to that component. A failed attachment disables this whole object.
 * References to the emitter, animator and stone collider are looked up on the first reset and
 * reused after that.
 */
using System.Collections;
using UnityEngine;

public class FieldActionsScript : MonoBehaviour
{
    [HideInInspector]
    public Field parent;

    Animator animScript;
    FieldParticleEmiterScript mEmitter;
    protected BoxCollider2D mStoneCollider;
    public GameObject gas;
    public GameObject lawa;
    public GameObject stone;
    public GameObject holder;
    public GameObject water;
    public GameObject thunder;
    /// <summary>
    /// The component added by the last successful attach; callSpecialFunction and checkActions go
    /// through it.
    /// </summary>
    BaseFieldComponent addedComponent;
    /// <summary>
    /// The type of the last attached component. When it is null, checkActions does nothing.
    /// </summary>
    System.Type classAddedType;


    /// <summary>
    /// The stone's first child must carry a BoxCollider2D. water and thunder may be unassigned; the
    /// other child objects must be set.
    /// </summary>
    void resetFieldActions()
    {
        if (mEmitter == null)
            mEmitter = GetComponent<FieldParticleEmiterScript>();
        if (mStoneCollider == null)
            mStoneCollider = stone.transform.GetChild(0).GetComponent<BoxCollider2D>();
        if (animScript == null)
            animScript = GetComponent<Animator>();
        animScript.StopPlayback();
        animScript.enabled = false;

        gas.SetActive(false);
        lawa.SetActive(false);
        holder.SetActive(false);

        if (water != null)
            water.SetActive(false);
        if (thunder != null)
            thunder.SetActive(false);
        stone.SetActive(false);
        stone.transform.localPosition = new Vector3(0, 0, 0);
        mStoneCollider.enabled = false;

        classAddedType = null;

        if (mEmitter != null)
            mEmitter.stopParticles();
    }

    public BoxCollider2D getStoneCollider()
    {
        return mStoneCollider;
    }


    /// <summary>
    /// Detaches first and keeps the old component's data for createAs. Returns false if the type
    /// has no mapping, the mapped type is null, the component cannot be fetched, or any step
    /// throws. A thrown exception is logged through TORVOROBaseAbstract.exc.
    /// </summary>
    bool attachComponent(MineralType minType)
    {
        ArrayList prevComData = deteachComponent();
        if (!Config.FieldClassComponents.ContainsKey(minType))
            return false;
        try
        {
            classAddedType = null;
            Config.FieldClassComponents.TryGetValue(minType, out classAddedType);
            if (classAddedType == null)
                return false;
            gameObject.AddComponent(classAddedType);
            addedComponent = (BaseFieldComponent)gameObject.GetComponent(classAddedType);
            if (addedComponent == null)
                return false;
            addedComponent.createAs(this, minType, prevComData);
        }
        catch (System.Exception e)
        {
            TORVOROBaseAbstract.exc(e);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the tracked component's saved data, or null when none is tracked. In both cases,
    /// every BaseFieldComponent on the object gets Die, including untracked ones.
    /// </summary>
    ArrayList deteachComponent()
    {
        if (addedComponent == null)
        {
            deteachAllActionComponents();
            return null;
        }
        ArrayList prevComp = addedComponent.getPrevComponentData();
        addedComponent.Die();
        addedComponent = null;
        classAddedType = null;
        deteachAllActionComponents();
        return prevComp;
    }

    void deteachAllActionComponents()
    {
        BaseFieldComponent[] comps = GetComponents<BaseFieldComponent>();
        if (comps != null)
            for (int i = 0; i < comps.Length; i++)
                comps[i].Die();
    }

    /// <summary>
    /// Returns true only if a component was attached. On failure, the object is left inactive by
    /// disable.
    /// </summary>
    public bool setAs(MineralType minType)
    {
        resetFieldActions();
        if (!attachComponent(minType))
        {
            disable();
            return false;
        }
        return true;
    }

    public virtual void checkActions(MineralType minType, int fieldX, int fieldY)
    {
        if (classAddedType == null)
            return;

        // Recovers the component reference by type if the field was lost while classAddedType is
        // still set.
        if (addedComponent == null)
            addedComponent = (BaseFieldComponent)GetComponent(classAddedType);
        if (addedComponent != null)
            addedComponent.checkActions(minType, fieldX, fieldY);
    }

    public void manualDeteach()
    {
        deteachComponent();
    }

    public void callSpecialFunction()
    {
        if (addedComponent == null)
            return;
        addedComponent.callSpecialAction();
    }

    /// <summary>
    /// updateFieldMineral calls this at the start of every rebuild, so all special visuals start
    /// out reset.
    /// </summary>
    public void disable()
    {
        resetFieldActions();
        gameObject.SetActive(false);
    }


    public void destroyStone()
    {
        parent.destroyStone();
    }

    public Animator getAnimator()
    {
        return animScript;
    }

    public Field getParent()
    {
        return parent;
    }

    public FieldParticleEmiterScript getEmitter()
    {
        return mEmitter;
    }
}
