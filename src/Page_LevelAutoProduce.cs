/*
 * Binds the upgrade page's widgets by path in DoInit: the Balls, Speed and Power buttons under
 * Window, the crystal label, and the Award and Close buttons. Page_Level.DoInit calls this base
 * before it attaches click handlers.
 */
using UnityEngine;

public class Page_LevelAutoProduce : Window {

    public CKButton Balls;
    public CKButton Speed;
    public CKButton Power;
	public UILabel Crystal;
	public CKButton Award;
    public CKButton Close;
    protected override void DoInit()
    {
        Balls = transform.Find("Window/Balls").GetComponent<CKButton>();
        Speed = transform.Find("Window/Speed").GetComponent<CKButton>();
        Power = transform.Find("Window/Power").GetComponent<CKButton>();
		Crystal = transform.Find("Window/Crystal/Label").GetComponent<UILabel>();
        Award = transform.Find("Award").GetComponent<CKButton>();
        Close = transform.Find("Close").GetComponent<CKButton>();
    }
}
