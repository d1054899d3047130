/// <summary>
/// NEW_GAME is -1, so default(LoadingSavingTypes) is LOADING (0), not NONE (2).
/// </summary>
public enum LoadingSavingTypes{
	NEW_GAME=-1,
	LOADING=0,
	SAVING=1,
	NONE=2,
}
