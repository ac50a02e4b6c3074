/*
 * Skin selection window with two tabs, balls and themes, each a list view fed with skin item ids.
 * Init builds the id lists once at initialization. Each DoShow recomputes task progress, refills
 * both views and returns to the ball tab. Display callbacks give each positive id an indexed
 * sprite, a selection frame and a progress bar, and turn other entries into locked slots. A click
 * selects an unlocked skin through UpdateListItem, which stores it in CacheDate, or opens the tips
 * page for a skin whose task is unfinished.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Page_Skin : Page_SkinAutoProduce
{
    private static Page_Skin _inst;
    private static string UIPath { get { return "Page_Skin"; } }
    public static Page_Skin inst
    {
        get
        {
            if (_inst == null)
            {
                var obj = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true);
                _inst = obj.AddComponent<Page_Skin>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// _type is the open tab, 0 for balls and 1 for themes. _ballNum and _blockNum count positive
    /// entries as they are displayed and give each one its position, which is used for the sprite
    /// name, the item name and the progress index. They must be zero before a list is filled.
    /// </summary>
    public int _type, _num, _ballNum, _blockNum;
    /// <summary>
    /// Two lists of skin item ids, index 0 for balls and 1 for themes, each ending with two -1
    /// entries that display as locked slots.
    /// </summary>
    public List<List<int>> _skinDate;
    /// <summary>
    /// Same shape as _skinDate: for each entry, either {current, target} of its unfinished task or
    /// null when no bar is shown.
    /// </summary>
    public List<List<int[]>> _skinProgress;
    public int ballCode;
    public int blockCode;
    /// <summary>
    /// 此处初始化界面，一旦调用了SetData会直接调用此方法。
    /// </summary>
    protected override void DoInit()
    {
        base.DoInit();
        Init();
        Ball.OnClick = (go) =>
        {
            // Only switches when the ball list exists and a different tab is open. The counter is
            // reset so that a redisplay of the ball view numbers its items from 0.
            if (_skinDate.Count > 0 && _type != 0)
            {
                SetSprite(Ball.gameObject.GetComponent<UISprite>(), "btn1");
                SetSprite(Theme.gameObject.GetComponent<UISprite>(), "btn2");
                SetSprite(Ball.transform.Find("Sprite").GetComponent<UISprite>(), "b1");
                SetSprite(Theme.transform.Find("Sprite").GetComponent<UISprite>(), "s2");
                _ballNum = 0;
                _type = 0;
                BallView.gameObject.SetActive(true);
                BlockView.gameObject.SetActive(false);
                BallContainer.SetActive(true);
                BlockContainer.SetActive(false);
            }
        };
        Theme.OnClick = (go) =>
        {
            // Needs a second list, the themes, and otherwise mirrors the ball tab.
            if (_skinDate.Count > 1 && _type != 1)
            {
                SetSprite(Theme.gameObject.GetComponent<UISprite>(), "btn1");
                SetSprite(Ball.gameObject.GetComponent<UISprite>(), "btn2");
                SetSprite(Ball.transform.Find("Sprite").GetComponent<UISprite>(), "b2");
                SetSprite(Theme.transform.Find("Sprite").GetComponent<UISprite>(), "s1");
                _blockNum = 0;
                _type = 1;
                BallView.gameObject.SetActive(false);
                BlockView.gameObject.SetActive(true);
                BallContainer.SetActive(false);
                BlockContainer.SetActive(true);
            }
        };
        BallView.OnInitItemEvent = (it) =>
        {
            it.AddCustomObj("btn", it.GetComponent<CKButton>());
            it.AddCustomObj("skin", it.transform.Find("body/skin").GetComponent<UISprite>());
            it.AddCustomObj("base", it.transform.Find("body/base").GetComponent<UISprite>());
            it.AddCustomObj("progressBar", it.transform.Find("body/progressBar").GetComponent<UISlider>());
            it.AddCustomObj("progressLabel", it.transform.Find("body/progressBar/Label").GetComponent<UILabel>());
            it.AddCustomObj("body", it.transform.Find("body").transform);
            it.AddCustomObj("lock", it.transform.Find("lock").transform);
        };
        BallView.OnDisplayItemEvent = (it, obj) =>
        {
            // ballCode holds only the latest displayed id. The click handler below reads the index
            // from the item name instead.
            ballCode = obj.TransformObj<object,int>();
            // Ids of zero or below, including the -1 padding, become locked slots and do not
            // advance _ballNum.
            if (ballCode > 0)
            {
                if (ballCode == CacheDate.instance.BallSkin)
                {
                    SetSprite(it.GetCustomObj<UISprite>("base"), "select");
                }
                else
                {
                    SetSprite(it.GetCustomObj<UISprite>("base"), "selectNo");
                }
                // The handler sits on the item itself, so go.name is the item's position set
                // below. Example: the third displayed ball is named "2", and a click on it looks
                // up skin index 2.
                it.GetCustomObj<CKButton>("btn").OnClick = go =>
                {
                    var type = 0;
                    var task = FindTask(_type, Convert.ToInt32(go.name), ref type);
                    // No task rewards this skin, so it is free: it is selected with the id that
                    // FindTask wrote into type.
                    if (task == null)
                    {
                        _ballNum = 0;
                        UpdateListItem(task, BallView, Convert.ToInt32(go.name), 0, false, type);
                    }
                    else
                    {
                        if (SingerObject<TaskManager>.inst.IsCompleted(task))
                        {
                            // A completed task unlocks the skin; clicking the skin already worn
                            // does nothing.
                            if (CacheDate.instance.BallSkin != task.rewardId)
                            {
                                _ballNum = 0;
                                UpdateListItem(task, BallView, Convert.ToInt32(go.name), 0,false,0);
                            }
                        }
                        else
                        {
                            // An unfinished task opens the tips page for this tab, index and task.
                            Page_Tips.inst.Show(_type, Convert.ToInt32(go.name), task);
                            SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Tips.inst);
                        }
                    }
                };
                SetSprite(it.GetCustomObj<UISprite>("skin"), "ball" + _ballNum);
                it.name = _ballNum.ToString();
                // Indexing by _ballNum matches the entry's list position as long as every earlier
                // id is positive. The -1 padding comes last.
                if (_skinProgress[0][_ballNum] != null)
                {
                    // Float division: 1500 of 3000 gives 0.5, and the label reads 1k/3k.
                    it.GetCustomObj<UISlider>("progressBar").value = (float)_skinProgress[0][_ballNum][0] / _skinProgress[0][_ballNum][1];
                    SetText(it.GetCustomObj<UILabel>("progressLabel"), NumFormat(_skinProgress[0][_ballNum][0]) + "/" + NumFormat(_skinProgress[0][_ballNum][1]));
                }
                else
                {
                    // Null progress means there is no unfinished task with a positive target, so
                    // the bar is hidden.
                    it.GetCustomObj<UISlider>("progressBar").gameObject.SetActive(false);
                }
                _ballNum++;
            }
            else
            {
                it.GetCustomObj<Transform>("body").gameObject.SetActive(false);
                it.GetCustomObj<Transform>("lock").gameObject.SetActive(true);
            }
        };
        BlockView.OnInitItemEvent = (it) =>
        {
            it.AddCustomObj("btn", it.GetComponent<CKButton>());
            it.AddCustomObj("skin", it.transform.Find("body/skin").GetComponent<UISprite>());
            it.AddCustomObj("base", it.transform.Find("body/base").GetComponent<UISprite>());
            it.AddCustomObj("progressBar", it.transform.Find("body/progressBar").GetComponent<UISlider>());
            it.AddCustomObj("progressLabel", it.transform.Find("body/progressBar/Label").GetComponent<UILabel>());
            it.AddCustomObj("body", it.transform.Find("body").transform);
            it.AddCustomObj("lock", it.transform.Find("lock").transform);
        };
        BlockView.OnDisplayItemEvent = (it, obj) =>
        {
            // Same rules as the ball list, using index 1 of the progress data and block sprites.
            blockCode = obj.TransformObj<object,int>();
            if (blockCode > 0)
            {
                if (blockCode == CacheDate.instance.BlockSkin)
                {
                    SetSprite(it.GetCustomObj<UISprite>("base"), "select");
                }
                else
                {
                    SetSprite(it.GetCustomObj<UISprite>("base"), "selectNo");
                }
                it.GetCustomObj<CKButton>("btn").OnClick = (go) =>
                {
                    var type = 0;
                    // FindTask uses the open tab, which is 1 while this view is visible.
                    var task = FindTask(_type, Convert.ToInt32(go.name), ref type);
                    if (task == null)
                    {
                        _blockNum = 0;
                        UpdateListItem(task, BlockView, Convert.ToInt32(go.name), 1, false, type);
                    }
                    else
                    {
                        if (SingerObject<TaskManager>.inst.IsCompleted(task))
                        {
                            if (CacheDate.instance.BlockSkin != task.rewardId)
                            {
                                _blockNum = 0;
                                UpdateListItem(task, BlockView, Convert.ToInt32(go.name), 1,false, 0);
                            }
                        }
                        else
                        {
                            Page_Tips.inst.Show(_type, Convert.ToInt32(go.name), task);
                            SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Tips.inst);
                        }
                    }
                };
                SetSprite(it.GetCustomObj<UISprite>("skin"), "block" + _blockNum);
                it.name = _blockNum.ToString();
                if (_skinProgress[1][_blockNum] != null)
                {
                    it.GetCustomObj<UISlider>("progressBar").value = (float)_skinProgress[1][_blockNum][0] / _skinProgress[1][_blockNum][1];
                    SetText(it.GetCustomObj<UILabel>("progressLabel"), NumFormat(_skinProgress[1][_blockNum][0]) + "/" + NumFormat(_skinProgress[1][_blockNum][1]));
                }
                else
                {
                    it.GetCustomObj<UISlider>("progressBar").gameObject.SetActive(false);
                }
                _blockNum++;
            }
            else
            {
                it.GetCustomObj<Transform>("body").gameObject.SetActive(false);
                it.GetCustomObj<Transform>("lock").gameObject.SetActive(true);
            }
        };
Close.OnClick=(GameObject go)=>
		{
            SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Main.inst,()=>{Hide();});
		};

	}

    /// <summary>
    /// 此处添加业务逻辑。
    /// </summary>
    protected override void DoShow()
    {
        // The counters return to 0 before SetData so both views number their items from the start.
        // Progress is rebuilt first because the display callbacks read it.
        _ballNum = 0;
        _blockNum = 0;
        _type = 0;
        InitProgress();
        // Fills both views even though only the ball view is left visible below.
        BallView.SetData(_skinDate[0]);
        BlockView.SetData(_skinDate[1]);
        SetSprite(Ball.gameObject.GetComponent<UISprite>(), "btn1");
        SetSprite(Theme.gameObject.GetComponent<UISprite>(), "btn2");
        SetSprite(Ball.transform.Find("Sprite").GetComponent<UISprite>(), "b1");
        SetSprite(Theme.transform.Find("Sprite").GetComponent<UISprite>(), "s2");
        BallView.gameObject.SetActive(true);
        BlockView.gameObject.SetActive(false);
        BallContainer.SetActive(true);
        BlockContainer.SetActive(false);
    }

    /// <summary>
    /// 热重启界面。
    /// </summary>
    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }



    /// <summary>
    /// Builds the id lists once per window instance, so skins added to SkinManager later are not
    /// picked up by this instance.
    /// </summary>
    void Init()
    {
        _skinDate = new List<List<int>>();
        var skinNum = new List<int>();
        for (int i = 0; i < SingerObject<SkinManager>.inst.skins[SkinClassify.SkinType.None].Count; i++)
        {
            skinNum.Add(SingerObject<SkinManager>.inst.GetSkinItemId(SkinClassify.SkinType.None, SingerObject<SkinManager>.inst.skins[SkinClassify.SkinType.None][i]));
        }
        // Two -1 entries pad each list, and the display callbacks show them as locked slots.
        skinNum.Add(-1);
        skinNum.Add(-1);
        _skinDate.Add(skinNum);
        var skinTheme = new List<int>();
        for (int i = 0; i < SingerObject<SkinManager>.inst.skins[SkinClassify.SkinType.Theme].Count; i++)
        {
            skinTheme.Add(SingerObject<SkinManager>.inst.GetSkinItemId(SkinClassify.SkinType.Theme, SingerObject<SkinManager>.inst.skins[SkinClassify.SkinType.Theme][i]));
        }
        skinTheme.Add(-1);
        skinTheme.Add(-1);
        _skinDate.Add(skinTheme);
    }

    /// <summary>
    /// Scans the tasks in order for those rewarding each skin id. The first completed one ends the
    /// scan with null. The first unfinished one with a positive value gives {current count of its
    /// task type, value}. No match gives null. Example: a task value of 50 with 20 counted gives
    /// {20, 50}.
    /// </summary>
    void InitProgress()
    {
        _skinProgress = new List<List<int[]>>();
        for (int i = 0; i < _skinDate.Count; i++)
        {
            var value = new List<int[]>();
            for (int j = 0; j < _skinDate[i].Count; j++)
            {
                var current = 0;
                var target = 0;
                for (int k = 0; k < TaskList.inst.list.Count; k++)
                {
                    if (TaskList.inst.list[k].rewardId == _skinDate[i][j])
                    {
                        current = SingerObject<TaskManager>.inst.GetTypeValue(TaskList.inst.list[k].type);
                        if (SingerObject<TaskManager>.inst.IsCompleted(TaskList.inst.list[k]))
                        {
                            // A completed task stops the search while target is still 0, so the skin
                            // gets null and no bar.
                            break;
                        }
                        target = TaskList.inst.list[k].value;
                    }
                    if (target > 0)
                        break;
                }
                if (target > 0)
                {
                    value.Add(new int[] { current, target });
                }
                else
                {
                    value.Add(null);
                }
            }
            _skinProgress.Add(value);
        }
    }

    /// <summary>
    /// Truncates rather than rounds by dropping the last 6 or 3 digits: 1234567 gives 1m, 12345
    /// gives 12k, and 999 stays 999.
    /// </summary>
    public string NumFormat(int num)
    {
        if (num.ToString().Length > 6)
        {
            return num.ToString().Substring(0, num.ToString().Length - 6) + "m";
        }
        else if (num.ToString().Length > 3)
        {
            return num.ToString().Substring(0, num.ToString().Length - 3) + "k";
        }
        else
        {
            return num.ToString();
        }
    }

    /// <summary>
    /// Maps tab 0 to SkinType.None and anything else to Theme. It writes the item id of the skin at
    /// position num into code even when no task matches, and returns the first task whose rewardId
    /// equals that id, or null.
    /// </summary>
    public Task FindTask(int type, int num, ref int code)
    {
        var skinType = type == 0 ? SkinClassify.SkinType.None : SkinClassify.SkinType.Theme;
        code = SingerObject<SkinManager>.inst.GetSkinItemId(skinType, SingerObject<SkinManager>.inst.skins[skinType][num]);
        for (int i = 0; i < TaskList.inst.list.Count; i++)
        {
            if (TaskList.inst.list[i].rewardId == code)
            {
                return TaskList.inst.list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Moves the select frame from the item of the currently stored skin to the item at index, then
    /// stores the new skin: the task's rewardId when a task exists, else code. type picks balls (0)
    /// or blocks, and enter hides the new item's progress bar.
    /// </summary>
    public void UpdateListItem(Task task, ListView listView, int index, int type, bool enter, int code = 0)
    {
        // Must run before CacheDate is updated, since it locates the old selection from the stored
        // skin id.
        var selected = listView.GetListItem(SingerObject<SkinManager>.inst.GetItemSkinId(type == 0 ? CacheDate.instance.BallSkin : CacheDate.instance.BlockSkin));
        SetSprite(selected.GetCustomObj<UISprite>("base"), "selectNo");
        var it = listView.GetListItem(index);
        SetSprite(it.GetCustomObj<UISprite>("base"), "select");
        if (type == 0)
        {
            CacheDate.instance.BallSkin = task != null ? task.rewardId : code;
        }
        else
        {
            CacheDate.instance.BlockSkin = task != null ? task.rewardId : code;
        }
        if (enter)
        {
            it.GetCustomObj<UISlider>("progressBar").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same as the close button: transition to the main page, then hide.
    /// </summary>
    public override void DoPauseKey()
    {
        SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Main.inst, () => { Hide(); });
    }

}
