/*
 * Binds the gaming page's widgets by path in DoInit: the pause button's components, the cannon,
 * and the Create_Brick under CreateManager with its BoomGO child. Page_Gaming.DoInit calls this
 * base first, so these fields are set before it uses CB and BoomGO.
 */
using UnityEngine;

public class Page_GamingAutoProduce : Window {

    public CKButton btn;
    public GameObject go_btn;
    public UISprite sp_btn;
    public Gaming_Cannon Cannon;
    public Create_Brick CB;
    public Transform BoomGO;
    protected override void DoInit()
    {
        btn = transform.Find("Top/Btn_Pause").GetComponent<CKButton>();
        go_btn = transform.Find("Top/Btn_Pause").gameObject;
        sp_btn = transform.Find("Top/Btn_Pause").GetComponent<UISprite>();
        Cannon = transform.Find("Down/Cannon").GetComponent<Gaming_Cannon>();
        CB = transform.Find("CreateManager").GetComponent<Create_Brick>();
        BoomGO = transform.Find("CreateManager/BoomGO").GetComponent<Transform>();
    }
}
