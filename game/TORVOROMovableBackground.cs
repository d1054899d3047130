/*
 * Keeps two stacked copies of a background prefab vertically tiled around a tracked transform.
 * Awake clones the prefab twice, places one copy at objectSize.y above the other at the origin,
 * parents both to this object and collects their T components before calling the subclass's
 * reloadBackgrounds. Each LateUpdate shifts the pair by one tile whenever the tracked position
 * leaves their span.
 */
using UnityEngine;
using UnityEngine.UI;


public abstract class TORVOROMovableBackground<T> : MonoBehaviour where T : MonoBehaviour {
    //적용시킬 게임 오브젝트, 개수는 2개로 고정됨
    //게임오브젝트 배치방식 알고리즘은
    //weatherObjects[0] 를 ㅡp로 가정했을 때, [1]은 0의 아래에 붙임
    public Vector2 objectSize;
    public GameObject backgroundObject;
    public Transform movableObjectPos; //이 포지션을 따라 측정됨
    public float maxTop;
    //최좌단 두 개 기준 0,0 포지션을 가정한다.

    GameObject leftTop;
    GameObject leftBottom;
    public T[] waterObjects = null;
    public T startSee;
    Vector3 ltVec;
    Vector3 lbVec;
    public abstract void reloadBackgrounds();
    void Awake() {
        waterObjects = new T[2];
        for (int i = 0; i < 2; i++) {
            GameObject tempObj;
            tempObj = Instantiate(backgroundObject);
            tempObj.transform.localScale = backgroundObject.transform.localScale;
            if (i == 0) {
                tempObj.transform.position = new Vector3(0, objectSize.y, 10f);
                leftTop = tempObj;
            } else if (i == 1) {
                tempObj.transform.position = new Vector3(0, 0, 10f);
                leftBottom = tempObj;
            }
            // Replaces the prefab scale copied above with objectSize, with z scale 0.
            tempObj.transform.localScale = new Vector3(objectSize.x, objectSize.y, 0f);
            tempObj.transform.SetParent(gameObject.transform);
            tempObj.SetActive(true);
            // A clone without a T component leaves its slot null.
            var temp = tempObj.GetComponent<T>();
            if (temp != null) {
                waterObjects[i] = temp;
            }
        }
        reloadBackgrounds();
    }

    void moveUpDown() {
        if (movableObjectPos == null)
            return;

        // With size 10, top at 10, bottom at 0 and a target at y 12, bottom becomes 10 and top 20.
        // Only one tile of shift happens per frame.
        if (movableObjectPos.position.y > leftTop.transform.position.y) {
            lbVec.y = leftTop.transform.position.y;
            ltVec.y = leftTop.transform.position.y + objectSize.y;
        }
        else if (movableObjectPos.position.y < leftBottom.transform.position.y) {
            lbVec.y = leftBottom.transform.position.y - objectSize.y;
            ltVec.y = leftBottom.transform.position.y;
        }
    }
    void LateUpdate() {
        // Starts from the current positions so x is kept and nothing moves when no shift is
        // needed.
        lbVec = leftBottom.transform.position;
        ltVec = leftTop.transform.position;

        moveUpDown();
        lbVec.z = 10f;
        ltVec.z = 10f;
        leftBottom.transform.position = lbVec;
        leftTop.transform.position = ltVec;
    }

}
