/*
 * Binds the main menu's widgets by path in DoInit: the BG, Setting, Skin and Level buttons, the
 * best, next, battery and crystal labels, and the Extension button with its two labels.
 * Page_Main.DoInit calls this base before it attaches handlers, and Page_Main's Start and DoShow
 * read these fields. A path that isn't found makes Find return null, and the GetComponent call on
 * it then throws.
 */
using UnityEngine;

public class Page_MainAutoProduce : Window {

	public CKButton BG;
	public CKButton Setting;
	public CKButton Skin;
	public CKButton Level;

	public UILabel BestLabel;
	public UILabel NextLabel;
	public CKButton Extension;
	public UILabel IconLabel;
	public UILabel IconLabel2;
	public UILabel BatteryLabel;
	public UILabel CrystalLabel;
	
    protected override void DoInit () {
		BG = transform.Find("BG").GetComponent<CKButton>();
		Setting = transform.Find("Setting").GetComponent<CKButton>();
        Skin = transform.Find("Skin").GetComponent<CKButton>();
		Level = transform.Find("Level").GetComponent<CKButton>();
		BestLabel = transform.Find("Best/BestLabel").GetComponent<UILabel>();
		NextLabel = transform.Find("Next/NextLabel").GetComponent<UILabel>();
		Extension = transform.Find("Extension").GetComponent<CKButton>();
		IconLabel = transform.Find("Extension/Label").GetComponent<UILabel>();
		IconLabel2 = transform.Find("Extension/Label2").GetComponent<UILabel>();
		BatteryLabel = transform.Find("Battery/BatteryLabel").GetComponent<UILabel>();
		CrystalLabel = transform.Find("Crystal/CrystalLabel").GetComponent<UILabel>();
    }
}
