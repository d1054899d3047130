/*
 * Keeps one persistent object: the first to wake stays across scene loads and runs onAwake, and
 * later copies destroy their GameObject.
 */
using UnityEngine;

public abstract class TORVOROAbstractUnitySingleton : MonoBehaviour{

    protected static TORVOROAbstractUnitySingleton instance = null;
    protected string singletonName = "TORVOROAbstractUnitySingleton";

    private void Awake() {
        TORVOROBaseAbstract.d("====== Creating " + this.GetType().Name + " instance =====");
        // The static field is declared on this base, so all subclasses share it and only one
        // object of any subclass survives.
        if (instance == null) {
            instance = this;
        }
        else if (instance != this) {
            Destroy(gameObject);
            return;
        }
        onAwake();
        DontDestroyOnLoad(gameObject);
    }

    protected abstract void onAwake();
}
