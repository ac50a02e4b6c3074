using UnityEngine;

/// <summary>
/// Holds the UI root every window is shown under, scaled for a design height of 1280.
/// </summary>
public class UIManager : SingerObject<UIManager>
{
    public const int DesignHeight = 1280;

    public Transform root;

    /// <summary>
    /// Width of the screen in design units: 720 on a 720 x 1280 screen.
    /// </summary>
    public float ScreenWidth
    {
        get { return (float)DesignHeight * Screen.width / Screen.height; }
    }

    public void Init()
    {
        if (root == null)
        {
            GameObject go = new GameObject("UIRoot");
            go.transform.localScale = Vector3.one * (2f / DesignHeight);
            GameObject.DontDestroyOnLoad(go);
            root = go.transform;
        }
    }
}
