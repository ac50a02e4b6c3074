/*
 * Finds the skin window's tab buttons, the ball and block list views with their containers, and
 * the close button by child name. Page_Skin shows one view and container per tab and hides the
 * other pair.
 */
using UnityEngine;
public class Page_SkinAutoProduce : Window
{
	public  CKButton Ball;
	public  CKButton Theme;
	public  ListView BallView;
	public  ListView BlockView;
	public  GameObject BallContainer;
	public  GameObject BlockContainer;
	public  CKButton Close;

	protected override void DoInit()
	{
		Ball = transform.Find("Ball").GetComponent<CKButton>();
		Theme = transform.Find("Theme").GetComponent<CKButton>();
		BallView = transform.Find("BallView").GetComponent<ListView>();
		BlockView = transform.Find("BlockView").GetComponent<ListView>();
		BallContainer = transform.Find("BallContainer").gameObject;
		BlockContainer = transform.Find("BlockContainer").gameObject;
		Close = transform.Find("Close").GetComponent<CKButton>();
	}
}
