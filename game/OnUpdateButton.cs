/*
 * Same shape as OnCreateButton: a button GameObject and an integer position.
 */
using UnityEngine;

public delegate void OnUpdateButton (GameObject updateButton,int position);
