/// <summary>
/// Groups four MissionsButtonScript levels of one mission type. The btnID is used as the
/// MissionType.
/// </summary>
public class OneMission4LevelsScript : TORVOROButtonBaseScript
{
    public MissionsButtonScript[] missions; bool isMissionAvailableToEnd;
    bool isFinished;
    protected override void initButton()
    {
        if (missions == null)
        {
            return;
        }
        for (int i = 0; i < missions.Length; i++)
        {
            MissionsButtonScript script = missions[i];
            script.createMission(i, (MissionType)btnID, (MissionsActions)parentUI);
        }
    }

    public override void refresh()
    {
        if (missions == null)
        {
            return;
        }
        // Both flags are worked out again on each refresh: claimable once any level can be
        // claimed, finished only while every level is done.
        this.isFinished = true;
        this.isMissionAvailableToEnd = false;
        for (int i = 0; i < missions.Length; i++)
        {
            MissionsButtonScript script = missions[i];
            if (script.updateMission())
            {
                this.isMissionAvailableToEnd = true;
                this.isFinished = false;
            }
            else if (!script.isMissionDone())
            {
                this.isFinished = false;
            }
        }
    }

    /** daca exista mission button-uri pentru claim */
    public bool getMissionAvability()
    {
        return this.isMissionAvailableToEnd;
    }

    /** daca toate missiunile sunt terminate */
    public bool getMissionAllFinised()
    {
        return this.isFinished;
    }
}
