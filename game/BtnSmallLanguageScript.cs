/*
 * Empty component that has only a public parameterless constructor.
 */
using UnityEngine;

public class BtnSmallLanguageScript : MonoBehaviour 
{
    public BtnSmallLanguageScript(){}

}
