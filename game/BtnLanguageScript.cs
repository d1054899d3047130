/*
 * Empty component that has only a public parameterless constructor.
 */
using UnityEngine;

public class BtnLanguageScript : MonoBehaviour 
{
    public BtnLanguageScript () {}
}
