using UnityEngine;

/// <summary>
/// The field a MineCheckerScript watches; it carries no behaviour of its own.
/// </summary>
public class FieldScript : MonoBehaviour
{
}
