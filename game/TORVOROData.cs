/*
 * Concrete, empty subclass that makes the abstract typed-value store instantiable.
 */
using UnityEngine;

public class TORVOROData : TORVOROInterfaceData
{

}
