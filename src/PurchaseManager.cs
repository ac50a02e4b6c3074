/*
 * Purchase entry point, exposed as a lazily created MonoBehaviour singleton: the first read of
 * inst builds a "PurchaseManager" GameObject that survives scene loads. OnPurchaseClicked passes
 * the product id straight to OnBuySuccess, and RestorePurchases only logs.
 */
using System;
using UnityEngine;


/// <summary>
/// 购买管理
/// </summary>
public class PurchaseManager :MonoBehaviour
{

    public Action OnInit = null;
    //人民币被拒，初始化失败
    public Action<string> OnInitFailed = null;


    public Action<string> OnBuyFailed = null;

    public Action<string> OnBuySuccess = null;

    static  PurchaseManager _inst = null;
    public static PurchaseManager inst
    {
        get {
            if (_inst == null)
            {

                GameObject g = new GameObject("PurchaseManager");

                _inst = g.AddComponent<PurchaseManager>();
                DontDestroyOnLoad(g);
            }
            return _inst;
                }

    }

    public string PackageId = string.Empty;

    /// <summary>
    /// Set by Init, whose default argument is true, although the field itself starts false.
    /// </summary>
    bool isDefaultSet = false;
    public void Init(bool _isDefaultSet=true)
    {
        isDefaultSet = _isDefaultSet;
    }


    public void OnPurchaseClicked(string _productId)
    {

        if (OnBuySuccess!=null)
        {
            OnBuySuccess(_productId);
        }

    }


    public void RestorePurchases()
    {
        Debug.LogError("恢复购买");
    }

}
