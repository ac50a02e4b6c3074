using UnityEngine;

/// <summary>
/// A page of the UI. Show puts it under the UI root, on top of the others; Hide takes it off and
/// the window below it gets DoTop.
/// </summary>
public class Window : MonoBehaviour
{
    bool isInit;

    public void Show()
    {
        transform.SetParent(SingerObject<UIManager>.inst.root, false);
        transform.SetAsLastSibling();
        gameObject.SetActive(true);
        if (!isInit)
        {
            isInit = true;
            DoInit();
        }
        SingerObject<WindowManager>.inst.SetTop(this);
        DoShow();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        Window prevTop = SingerObject<WindowManager>.inst.topWindow;
        SingerObject<WindowManager>.inst.Remove(this);
        Window top = SingerObject<WindowManager>.inst.topWindow;
        if (top != null && top != prevTop)
        {
            top.DoTop();
        }
    }

    protected virtual void DoInit()
    {
    }

    protected virtual void DoShow()
    {
    }

    protected virtual void DoTop()
    {
    }

    protected virtual void ReLoad()
    {
    }

    public virtual void DoPauseKey()
    {
    }

    protected void SetText(UILabel label, object value)
    {
        if (label != null)
        {
            label.text = string.Empty + value;
        }
    }

    protected void SetSprite(UISprite sprite, string name)
    {
        UtilsNGUI.SetSprite(sprite, name);
    }
}
