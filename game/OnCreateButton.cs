/*
 * Callback receiving a button GameObject and an integer position.
 */
using UnityEngine;

public delegate void OnCreateButton (GameObject newButton,int position);
