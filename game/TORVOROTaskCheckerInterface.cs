/*
 * Three bool checks, each taking a TORVOROTask and a byte for what it needs, with a short amount
 * added only for collect-and-achieve; a fourth method returns an ArrayList from a full ArrayList
 * and an integer type.
 */
using System.Collections;

public interface TORVOROTaskCheckerInterface
{
	bool checkTaskForCollectAndAchieve(TORVOROTask task,byte taskWhatNeed,short taskHowMuch);

	bool checkTaskForRewards(TORVOROTask task,byte taskWhatNeed);

	bool checkTaskForUnlock(TORVOROTask task,byte taskWhatNeed);

	ArrayList getTaskListFor(ArrayList fullTaskList,int type);
}
