/*
 * Tracks task completion and, for each task type, the highest progress value reported. Progress
 * arrives as int[]{type, value}, either from NotifyCheckCanComplete or as an EventDispatcher event
 * registered in Init. Each unfinished task of that type whose target is at most the value is
 * completed, its reward is paid as money or items, and NotifyTaskComplete is dispatched. Task and
 * type tables come from TaskList and TaskClassifyList, while the statuses and best values are
 * cached and written by Save.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskManager : SingerObject<TaskManager>
{
    Dictionary<int, Task> tasks = new Dictionary<int, Task>();
    /// <summary>
    /// A task counts as completed only when its stored status is exactly 1.
    /// </summary>
    Dictionary<int, int> taskStatus =new Dictionary<int, int>();//0未完成 1已完成

    private string CacheStatusName = Application.productName + "_TaskStatus";



    //类型的最大值
    Dictionary<int, TaskClassify> taskTypes = new Dictionary<int, TaskClassify>();
    Dictionary<int, int> taskTypeValue = new Dictionary<int, int>();

    private string CacheMaxValueName = Application.productName + "_TaskRecordValue";



    public void Init()
    {
        ReloadFromTable();

        SingerObject<EventDispatcher>.inst.AddEvent(EventKey.CheckTaskCanComplete, CheckTaskCanComplete);
    }



    public string GetDesc(Task task) {

        if (task==null)
        {
            return string.Empty;
        }
        TaskClassify classify = taskTypes.GetByKey(task.type);
        if (classify==null)
        {
            return string.Empty;

        }
        // The type's description is a format string filled with the task's target, e.g. "Log in
        // {0} days" with value 3.
        return string.Format(classify.desc, task.value);
    }

    public bool IsCompleted(Task task)
    {
        if (task==null)
        {
            return false;
        }
        int state= taskStatus.GetByKey(task.id);
        return state == 1;
    }



    #region 是否能完成任务

    public void NotifyCheckCanComplete(int type,int val)
    {
        CheckTaskCanComplete(new int[] { type, val });
    }
    /// <summary>
    /// 检查任务是否有可完成的
    /// </summary>
    void CheckTaskCanComplete(object obj)
    {
        if (obj != null)
        {
            // The payload must be an int array, because any other object makes this cast throw.
            int[] vals = (int[])obj;

            if (vals != null && vals.Length>=2)
            {
                int type = vals[0];
                int value = vals[1];
                List<Task> tks = SingerObject<TaskManager>.inst.GetTypeAllTask(type);
                tks.ListDoSomething((t,ind)=> {

                    // Type 0 tasks with targets 1, 3 and 7 and a reported value of 3 complete the
                    // first two, skipping any already done.
                    if (t.value<=value && !IsCompleted(t))
                    {
                        CompleteTask(t);
                    }
                });

                // Recorded after completion, and only when larger than the stored best, so the
                // value never goes down.
                RecordType(type, value);
            }
         
        }
        
    }

    //获取类型的最大值
    public int GetTypeValue(int type)
    {
        return taskTypeValue.GetByKey(type);
    }

    public void CompleteTask(Task t)
    {
        // Status is marked before rewards, so listeners of the completion event already see the
        // task as done.
        taskStatus[t.id] = 1;
        SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.NotifyTaskComplete,t);
        if (SingerObject<ItemManager>.inst.IsMoney(t.rewardId))
        {
            // Money ids map to MoneyType by offset, so reward id 20000 pays Money1.
            SingerObject<MoneyManager>.inst.AddMoney(t.rewardCount, (MoneyManager.MoneyType)(t.rewardId-20000));
        }
        else
        {
            SingerObject<ItemManager>.inst.AddItem(t.rewardId, t.rewardCount);
        }

    }



  public void CompleteAll()
    {
        // Iterates TaskList directly rather than the loaded task table.
        foreach (var item in TaskList.inst.list)
        {
            if (!IsCompleted(item))
            {
                CompleteTask(item);
            }
        }

    }

    #endregion

    #region 获取某个类型的所有任务

    List<Task> GetTypeAllTask(int type) {

        List<Task> _tasks = new List<Task>();
        tasks.DicDoSomething((k,v)=> {

            if (v != null && v.type == type)
            {
                _tasks.Add(v);
            }

        });

        return _tasks;

    }

    #endregion


    void ReloadFromTable()
    {
        tasks.Clear();
        taskTypes.Clear();
        var list = TaskList.inst;
        if (list!=null)
        {
            list.list.ListDoSomething((t, ind) => {
                if (t != null)
                {
                    tasks[t.id] = t;

                }

            });

        }

        var taskClassList = TaskClassifyList.inst;
        if (taskClassList!=null)
        {
            taskClassList.list.ListDoSomething((t, ind) => {
                if (t != null)
                {
                    taskTypes[t.id] = t;
                }

            });


        }


        //获取缓存的任务
        taskStatus = UtilsTableData.GetIntIntDatasFromCache(CacheStatusName);

        taskTypeValue = UtilsTableData.GetIntIntDatasFromCache(CacheMaxValueName);
    }

    void RecordType(int type,int value)
    {
        int prevValue=GetTypeValue(type);

        if (prevValue>=value)
        {
            return;

        }

        taskTypeValue[type] = value;


    }

    public void Save()
    {
        UtilsTableData.SaveDatas(CacheStatusName, taskStatus);

        UtilsTableData.SaveDatas(CacheMaxValueName, taskTypeValue);
    }
}
