/*
 * Finds the sign-in window's list view, its item template and the confirm button by child path on
 * initialization.
 */
using UnityEngine;
public class Page_SignAutoProduce : Window
{
	public  ListView listView;
	public  ListItem item;
	public  CKButton Ok;

	protected override void DoInit()
	{
		listView = transform.Find("listView").GetComponent<ListView>();
		item = transform.Find("listView/item").GetComponent<ListItem>();
		Ok = transform.Find("Ok").GetComponent<CKButton>();
	}
}
