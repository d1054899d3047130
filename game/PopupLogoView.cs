/*
 * Empty component that has only a public parameterless constructor.
 */
using UnityEngine;

public class PopupLogoView : MonoBehaviour {

	public PopupLogoView(){}
}
