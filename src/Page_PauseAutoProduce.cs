/*
 * Looks up the pause window's three buttons by child name under this transform when the window
 * initializes.
 */
using UnityEngine;
public class Page_PauseAutoProduce : Window
{
	public  CKButton DownLoad;
	public  CKButton Resume;
	public  CKButton Menu;

	protected override void DoInit()
	{
		DownLoad = transform.Find("DownLoad").GetComponent<CKButton>();
		Resume = transform.Find("Resume").GetComponent<CKButton>();
		Menu = transform.Find("Menu").GetComponent<CKButton>();
	}
}
