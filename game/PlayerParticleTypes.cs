/*
 * None is -1, so DestroyPlayer is implicitly 0 and is the default.
 */
using UnityEngine;

public enum PlayerParticleTypes
{
	None = -1,

	DestroyPlayer
}
