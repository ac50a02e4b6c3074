using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Daily sign-in window. It lists the rewards from SignList and marks past, current and future
/// days.
/// </summary>
public class Page_Sign : Page_SignAutoProduce
{
    private static Page_Sign _inst;
    private static string UIPath { get { return "Page_Sign"; } }
    public static Page_Sign inst
    {
        get
        {
            if (_inst == null)
            {
                var obj = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true);
                _inst = obj.AddComponent<Page_Sign>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// 此处初始化界面，一旦调用了SetData会直接调用此方法。
    /// </summary>
    protected override void DoInit()
    {
        base.DoInit();

        var _days = CacheDate.instance.Days;
        // Computed once, in DoInit, so a later change to CacheDate.Days is not picked up while
        // this window instance lives. Days wrap in a cycle of six.
        _days = _days > 6 ? (_days - 1) % 6 + 1 : _days;

        // Counts the rows as they are displayed, so the row number is the 1-based day; it starts
        // over after the last row, so each display of the list counts from 1.
        int num = 0;
        Ok.OnClick = go =>
        {
            // Uses _days as a 1-based index into the sign table. A value of 0, or one beyond the
            // table, throws.
            SingerObject<MoneyManager>.inst.AddMoney(SignList.inst.list[_days - 1].value, MoneyManager.MoneyType.Money1);
            // Clearing isSign marks today's reward as collected.
            CacheDate.instance.isSign = false;
            Hide();
        };
        listView.OnInitItemEvent = (it) =>
        {
            it.AddCustomObj("label", it.transform.Find("label").GetComponent<UILabel>());
            it.AddCustomObj("bg", it.transform.Find("bg").GetComponent<UISprite>());
            it.AddCustomObj("day", it.transform.Find("day").GetComponent<UISprite>());
            it.AddCustomObj("check", it.transform.Find("check"));
        };
        listView.OnDisplayItemEvent = (it, obj) =>
        {
            num = num % SignList.inst.list.Count + 1;
            var og = obj.TransformObj<object,int>();
            SetText(it.GetCustomObj<UILabel>("label"), "+" + og);
            // Current day gets "day2", past days "day3", future days "day1".
            SetSprite(it.GetCustomObj<UISprite>("bg"), _days == num ? "day2" : _days > num ? "day3" : "day1");
            SetSprite(it.GetCustomObj<UISprite>("day"), num.ToString());
            it.GetCustomObj<Transform>("check").gameObject.SetActive(_days > num);
        };
    }

    /// <summary>
    /// 此处添加业务逻辑。
    /// </summary>
    protected override void DoShow()
    {
        // Only the reward values are passed to the list; each row's day comes from its position.
        var ot = new List<int>();
        for (int i = 0; i < SignList.inst.list.Count; i++)
        {
            ot.Add(SignList.inst.list[i].value);
        }
        listView.SetData(ot);
    }

    /// <summary>
    /// 热重启界面。
    /// </summary>
    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    public override void DoPauseKey()
    {

    }
}
