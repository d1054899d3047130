/// <summary>
/// Explicit values 1 to 3 and no 0 member, so default(CompasType) names none of them.
/// </summary>
public enum CompasType{
	compasBuildBaseType=1,
	compasNearBuildedBaseType=2,
	compasNearBuildedBaseFreeType=3
}
