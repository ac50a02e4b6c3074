using System.Collections.Generic;

/// <summary>
/// One kind of task: id is the task type, desc its text with {0} for the task's value.
/// </summary>
[System.Serializable]
public class TaskClassify
{
    public int id;
    public string desc;
}

[System.Serializable]
public class TaskClassifyList
{
    public List<TaskClassify> list = new List<TaskClassify>();
    static TaskClassifyList _inst;

    /// <summary>
    /// Loaded once from Resources "table/taskClassify"; a missing file gives an empty list.
    /// </summary>
    public static TaskClassifyList inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = UtilsTableData.LoadTable<TaskClassifyList>("taskClassify") ?? new TaskClassifyList();
            }
            return _inst;
        }
    }
}
