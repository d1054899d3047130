/*
 * Timed tasks and the controller that keeps them. A TORVOROTask stores its type, reward, timing
 * and goal, works out from the local clock whether it runs today or this month, and turns into a
 * pipe-separated line for saving. The controller singleton holds the tasks in an ArrayList whose
 * index is each task's id. loadTasks rebuilds them from saved lines and then sets their
 * availability, and the finish checks are handed to checkingInterfaceDel, which must be set first.
 */
using System;
using System.Collections;


public class TORVOROTask
{

	//the type of the task (change currency, unlock, achieve...)
	public TASK_TYPE taskType;

	//reward
	public byte taskReward;	//0:achieve-point 1:currency
	public byte taskRewardLevel; //0:random 1:total-currency*x 2:level

	//task properties
	public TASK_STATUS taskStatus;	//was this task already done
	public TASK_TIMING taskWhen;	//is this task available all time or every monday etc...
	public byte taskWhatNeed;		//what do we have to get 0:kills 1:trap-kills 2:currency 3:all-clockmans 4:all-diggers etc.
	public short taskHowMuch;		//how much do we have to get( or LEVEL to unlock) (ex. 25 000 currency to collect)
	public int taskID = -1;			//ID from ArrayList

	//available
	public TORVOROTask()
	{
	}

	/// <summary>
	/// A finished task stays finished. Otherwise the status is rewritten on every call from the
	/// current date, so a weekday task is in progress only on its day and unavailable on the other
	/// days.
	/// </summary>
	public bool checkAvability()
	{
		if (taskStatus == TASK_STATUS.TASK_FINISHED)
		{
			//It's finished und used
			return false;
		}

		if (taskWhen == TASK_TIMING.TASK_ALWAYS)
		{
			taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
			return true;
		}
		else if (taskWhen >= TASK_TIMING.TASK_MONDAY && taskWhen <= TASK_TIMING.TASK_SUNDAY)
		{
			// Uses the device's local date, so the day changes at local midnight.
			System.DayOfWeek day = DateTime.Now.DayOfWeek;
			if (day == DayOfWeek.Monday && taskWhen == TASK_TIMING.TASK_MONDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Tuesday && taskWhen == TASK_TIMING.TASK_TUESDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Wednesday && taskWhen == TASK_TIMING.TASK_WEDNESDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Thursday && taskWhen == TASK_TIMING.TASK_THIRSDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Friday && taskWhen == TASK_TIMING.TASK_FRIDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Saturday && taskWhen == TASK_TIMING.TASK_SATURDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Sunday && taskWhen == TASK_TIMING.TASK_SUNDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else
			{
				taskStatus = TASK_STATUS.TASK_UNAVAILABLE;
				return false;
			}
		}
		else if (taskWhen >= TASK_TIMING.TASK_MONTH_1 && taskWhen <= TASK_TIMING.TASK_MONTH_12)
		{
			int monthNow = DateTime.Now.Month;
			// DateTime.Month counts from 1, so a timing four steps past TASK_MONTH_1 gives 4 - 0 +
			// 1 = 5 and matches May.
			if (monthNow == ((byte)taskWhen - (byte)TASK_TIMING.TASK_MONTH_1 + 1))
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else
			{
				taskStatus = TASK_STATUS.TASK_UNAVAILABLE;
				return false;
			}
		}
		// Any other timing value returns false and leaves the status as it was.
		return false;
	}

	public bool isAvailable()
	{
		if (taskStatus == TASK_STATUS.TASK_IN_PROGRESS)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Seven fields in a fixed order, with enums written as bytes; taskID is not saved, because
	/// addTask assigns it again on load.
	/// </summary>
	public string toSave()
	{
		string save = string.Empty;
		save += (string.Empty + ((byte)taskType) + "|");
		save += (string.Empty + taskReward + "|");
		save += (string.Empty + taskRewardLevel + "|");
		save += (string.Empty + ((byte)taskStatus) + "|");
		save += (string.Empty + ((byte)taskWhen) + "|");
		save += (string.Empty + taskWhatNeed + "|");
		save += (string.Empty + taskHowMuch);
		return save;
	}

	/// <summary>
	/// Expects the seven fields written by toSave. A shorter line throws IndexOutOfRangeException,
	/// and a non-numeric field throws FormatException.
	/// </summary>
	public void fromSave(string task)
	{
		string[] fields = task.Split(new char[]
		{
			'|'
		});
		taskType = (TASK_TYPE)byte.Parse(fields[0]);
		taskReward = byte.Parse(fields[1]);
		taskRewardLevel = byte.Parse(fields[2]);
		taskStatus = (TASK_STATUS)byte.Parse(fields[3]);
		taskWhen = (TASK_TIMING)byte.Parse(fields[4]);
		taskWhatNeed = byte.Parse(fields[5]);
		taskHowMuch = short.Parse(fields[6]);
	}
}

public class TORVOROTaskSystemController
{

	private ArrayList taskList = new ArrayList();
	public TORVOROTaskCheckerInterface checkingInterfaceDel = null;
	private static TORVOROTaskSystemController instance = null;


	public TORVOROTaskSystemController()
	{
	}

	public void addTask(TORVOROTask newTask)
	{
		//add task for use or save it
		if (taskList == null)
		{
			taskList = new ArrayList();
		}

		// The id is the list index, which is what canWeFinishTask takes; this holds only because
		// tasks are never removed.
		newTask.taskID = taskList.Count;
		taskList.Add(newTask);
	}

	/// <summary>
	/// Appends to the current list instead of replacing it, so the ids continue from the tasks
	/// already held.
	/// </summary>
	public void loadTasks(string[] strList)
	{
		int i = 0;
		while (i < strList.Length)
		{
			TORVOROTask newTask = new TORVOROTask();
			newTask.fromSave(strList[i]);
			addTask(newTask);
			i++;
		}
		// Only in-progress tasks pass canWeFinishTask, so this sets each status from today's date
		// before any checks.
		startAvabilityChecking();
	}

	public string[] saveTasks()
	{
		string[] saves = new string[taskList.Count];
		for (int i = 0; i < taskList.Count; i++)
		{
			TORVOROTask task = (TORVOROTask)taskList[i];
			saves[i] = task.toSave();
		}
		return saves;
	}

	private void startAvabilityChecking()
	{
		for (int i = 0; i < taskList.Count; i++)
		{
			TORVOROTask task = (TORVOROTask)taskList[i];
			task.checkAvability();
		}
	}

	public void checkAllTasks()
	{
		for (int i = 0; i < taskList.Count; i++)
		{
			canWeFinishTask(i);
		}
	}

	/// <summary>
	/// Takes a list index; an index out of range throws from the ArrayList. Task types other than
	/// collect/achieve and unlock return false.
	/// </summary>
	public bool canWeFinishTask(int taskID)
	{
		TORVOROTask task = (TORVOROTask)taskList[taskID];

		//don't check if task is unavailable
		if (!task.isAvailable())
		{
			return false;
		}

		if (checkingInterfaceDel == null)
		{
			TORVOROBaseAbstract.e("There is no interface :checkingInterfaceDel: for checking missions...");
			return false;
		}

		//return on the basics
		if (task.taskType == TASK_TYPE.TASK_COLLECT_ACHIEVE)
		{
			return checkingInterfaceDel.checkTaskForCollectAndAchieve(task, task.taskWhatNeed, task.taskHowMuch);
		}
		else if (task.taskType == TASK_TYPE.TASK_UNLOCK)
		{
			return checkingInterfaceDel.checkTaskForUnlock(task, task.taskWhatNeed);
		}
		return false;
	}

	/// <summary>
	/// Without the interface this returns the controller's own list rather than a copy, so changes
	/// made by the caller change the stored tasks.
	/// </summary>
	public ArrayList getAvailableTasksFor(int type)
	{
		if (checkingInterfaceDel == null)
		{
			TORVOROBaseAbstract.e("There is no interface :checkingInterfaceDel: for checking missions...");
			//return everythink for less errors in game
			return taskList;
		}
		return checkingInterfaceDel.getTaskListFor(taskList, type);
	}

	public static TORVOROTaskSystemController get()
	{
		if (TORVOROTaskSystemController.instance == null)
		{
			TORVOROTaskSystemController.instance = new TORVOROTaskSystemController();
		}
		return TORVOROTaskSystemController.instance;
	}
}
