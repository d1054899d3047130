/*
 * Holds a sprite table behind a single scene object and returns entries by index, giving null and
 * a warning when the index is out of range.
 */
using UnityEngine;

public class TORVOROFactorySprites : MonoBehaviour {
    protected static TORVOROFactorySprites instance = null;
    protected string singletonName = "TORVOROFactorySprites";
    public Sprite[] spriteTable;
    public bool isDestroyable = false;
    public Sprite getSprite(int spritePos) {
        return (checkAndReturn(spriteTable, spritePos));
    }
    protected virtual void onAwake() {
    }
    protected Sprite checkAndReturn(Sprite[] table, int pos) {
        // With 4 sprites, positions 0..3 return an entry, while 4 or -1 return null.
        if (table == null || table.Length <= pos || pos < 0) {
            TORVOROBaseAbstract.w("There is no sprite in table "+table + " at pos " +pos);
            return null;
        }
        return (table[pos]);
    }
    protected Texture2D checkAndReturn(Texture2D[] table, int pos) {
        if (table == null || table.Length <= pos || pos < 0) {
            TORVOROBaseAbstract.w("There is no sprite in table "+table + " at pos " +pos);
            return null;
        }
        return (table[pos]);
    }

    /// <summary>
    /// The first object to wake keeps the static instance; duplicates destroy their GameObject
    /// before onAwake runs.
    /// </summary>
    private void Awake() {
        if (instance == null) {
            instance = this;
            TORVOROBaseAbstract.d("====== Creating " + this.GetType().Name + " instance =====");
        }
        else if (instance != this) {
            Destroy(gameObject);
            return;
        }
        // Setting isDestroyable lets the kept object unload with its scene.
        if (!isDestroyable) {
            DontDestroyOnLoad(gameObject);
        }
        onAwake();
    }
}
