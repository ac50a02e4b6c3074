/*
 * Wires an NGUI click on its GameObject to an optional click sound, followed by the OnClick
 * callback, which receives this GameObject.
 */
using System;
using UnityEngine;
public class CKButton : MonoBehaviour
{
    [Header("hasClickSe为true才有效")]
    public AudioClip ac;

    [Header("hasClickSe为true且ac为空时才有效")]
    public SoundClassify.SeType seType = SoundClassify.SeType.SE1;

    public Action<GameObject> OnClick = null;
    [Header("是否有点击音效")]
    public bool hasClickSe = true;


    void Awake()
    {

        UtilsNGUI.SetOnClick(gameObject, (go) => {

            if (hasClickSe)
            {
                // An assigned clip takes precedence, and otherwise the sound is looked up from
                // seType.
                if (ac != null)
                {
                    SingerMonoObject<SoundManager>.inst.PlaySe(ac);

                }
                else
                {
                    SingerMonoObject<SoundManager>.inst.PlaySe(seType);

                }


            }

            OnClick.Excute(gameObject);

        });
    }
}
