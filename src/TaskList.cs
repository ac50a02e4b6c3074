using System.Collections.Generic;

/// <summary>
/// One row of the task table: done once the count of its type reaches value; it pays rewardCount
/// of rewardId.
/// </summary>
[System.Serializable]
public class Task
{
    public int id;
    public int type;
    public int value;
    public int rewardId;
    public int rewardCount;
}

[System.Serializable]
public class TaskList
{
    public List<Task> list = new List<Task>();
    static TaskList _inst;

    /// <summary>
    /// Loaded once from Resources "table/task"; a missing file gives an empty list.
    /// </summary>
    public static TaskList inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = UtilsTableData.LoadTable<TaskList>("task") ?? new TaskList();
            }
            return _inst;
        }
    }
}
