/*
 * Implementers must supply both onNotifyFromButton overloads, one of which also receives the
 * sending GameObject.
 */
using UnityEngine;

public interface IButtonToParentNotifier
{
	void onNotifyFromButton(int btnID,int actionID);

	void onNotifyFromButton(int btnID,int actionID,GameObject sender);
}
