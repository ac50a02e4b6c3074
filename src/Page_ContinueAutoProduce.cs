/*
 * Binds this window's score, crystal and tip labels and its buttons by looking up fixed child
 * paths.
 */
using UnityEngine;

public class Page_ContinueAutoProduce : Window
{

    /// <summary>
    /// These fields are public but are overwritten in DoInit, so any values assigned beforehand are
    /// replaced.
    /// </summary>
    public CKButton BG;
    public UILabel Score;
    public UISprite Tips;
    public UILabel GameCrystal;
    public CKButton Balls;
    public CKButton Speed;
    public CKButton Power;
    public UILabel Crystal;
    public CKButton Award;
    public CKButton Continue;
    public CKButton Return;

    protected override void DoInit()
    {
        // Each path must exist under this transform. Find returns null for a missing child, and
        // the chained GetComponent call then throws.
        BG = transform.Find("BG").GetComponent<CKButton>();
        Score = transform.Find("Score/Label").GetComponent<UILabel>();
        Tips = transform.Find("Title/Sprite").GetComponent<UISprite>();
        GameCrystal = transform.Find("GameCrystal/Label").GetComponent<UILabel>();
        Balls = transform.Find("Window/Balls").GetComponent<CKButton>();
        Speed = transform.Find("Window/Speed").GetComponent<CKButton>();
        Power = transform.Find("Window/Power").GetComponent<CKButton>();
        Crystal = transform.Find("Window/Crystal/Label").GetComponent<UILabel>();
        Award = transform.Find("Award").GetComponent<CKButton>();
        Continue = transform.Find("Continue").GetComponent<CKButton>();
        Return = transform.Find("Return").GetComponent<CKButton>();
    }

}
