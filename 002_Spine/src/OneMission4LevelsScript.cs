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
        // The result depends on the order of the loop. Any claimable level sets isFinished to
        // false, but a later done level sets it back to true.
        this.isFinished = true;
        for (int i = 0; i < missions.Length; i++)
        {
            MissionsButtonScript script = missions[i];
            if (script.updateMission())
            {
                // This flag is never reset, so it stays true once any level was claimable.
                this.isMissionAvailableToEnd = true;
                this.isFinished = false;
            }
            else if (script.isMissionDone())
            {
                this.isFinished = true;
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
