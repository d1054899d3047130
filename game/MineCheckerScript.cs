/*
 * Holds a FieldScript reference set in the inspector; Start does nothing.
 */
using UnityEngine;

public class MineCheckerScript : MonoBehaviour {

	public FieldScript fieldScript;

	void Start () {
	
	}

}
