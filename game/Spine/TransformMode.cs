/*
 * Flags enum in which OnlyTranslation (7) is NoRotationOrReflection (1) combined with
 * NoScaleOrReflection (6), which is itself NoScale (2) plus bit 4.
 */
namespace Spine {
	using System;

	[Flags]
	public enum TransformMode {
		Normal = 0,
		OnlyTranslation = 7,
		NoRotationOrReflection = 1,
		NoScale = 2,
		NoScaleOrReflection = 6
	}
}
