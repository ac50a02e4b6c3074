using UnityEngine;

/// <summary>
/// Shows a locked skin with the task that earns it and the progress made on it.
/// </summary>
public class Page_Tips : Page_TipsAutoProduce
{
    private static Page_Tips _inst;
    private static string UIPath { get { return "Page_Tips"; } }
    public static Page_Tips inst
    {
        get
        {
            if (_inst == null)
            {
                var obj = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true);
                _inst = obj.AddComponent<Page_Tips>();
            }
            return _inst;
        }
    }

    int _type, _index;
    Task _task;

    /// <summary>
    /// type 0 is a ball skin, 1 a theme; index is its place on Page_Skin.
    /// </summary>
    public void Show(int type, int index, Task task)
    {
        _type = type;
        _index = index;
        _task = task;
        Show();
    }

    protected override void DoInit()
    {
        base.DoInit();
        Close.OnClick = (go) =>
        {
            Hide();
        };
    }

    protected override void DoShow()
    {
        // The same sprite names as the cells of Page_Skin.
        SetSprite(Skin, (_type == 0 ? "ball" : "block") + _index);
        SetText(Desc, SingerObject<TaskManager>.inst.GetDesc(_task));
        int value = _task != null ? SingerObject<TaskManager>.inst.GetTypeValue(_task.type) : 0;
        int target = _task != null ? _task.value : 0;
        Progress.value = target > 0 ? Mathf.Clamp01((float)value / target) : 0;
        SetText(ProgressLabel, value + "/" + target);
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    public override void DoPauseKey()
    {
        Hide();
    }
}
