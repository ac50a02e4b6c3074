/*
 * Finds the tips page's widgets by their child paths when the window first initialises. Page_Tips
 * calls base.DoInit before it sets its own click handler, so these fields are set before the
 * handler and DoShow use them.
 */
using UnityEngine;
/// <summary>
/// Binds the tips prefab's children by path.
/// </summary>
public class Page_TipsAutoProduce : Window
{
	public  UISprite Skin;
	public  UILabel Desc;
	public  UISlider Progress;
	public  UILabel ProgressLabel;
	public  CKButton Close;

	protected override void DoInit()
	{
		Skin = transform.Find("Skin").GetComponent<UISprite>();
		Desc = transform.Find("Desc").GetComponent<UILabel>();
		Progress = transform.Find("Progress").GetComponent<UISlider>();
		ProgressLabel = transform.Find("Progress/Label").GetComponent<UILabel>();
		Close = transform.Find("Close").GetComponent<CKButton>();
	}
}
