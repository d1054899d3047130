/*
 * A loading panel type that extends TORVOROGuiPanelInterface and adds only an empty Start method.
 */
using UnityEngine;
using System;
using Object = System.Object;
using UnityEngine.UI;

public class TORVOROGuiLoadingPanel : TORVOROGuiPanelInterface {
	

	void Start() {
	}
}
