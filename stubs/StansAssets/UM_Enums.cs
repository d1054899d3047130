// Stand-in for Ultimate Mobile's enums UM_ConnectionState, UM_TimeSpan and UM_CollectionType (Stan's
// Assets Ultimate Mobile; not rebuilt).
public enum UM_ConnectionState
{
	UNDEFINED,
	CONNECTING,
	CONNECTED,
	DISCONNECTED
}

public enum UM_TimeSpan
{
	ALL_TIME,
	WEEK,
	TODAY
}

public enum UM_CollectionType
{
	PUBLIC,
	FRIENDS
}
