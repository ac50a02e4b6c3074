/*
 * Pooled explosion effect: Play sets its sprite depth and starts its tween and sprite animation,
 * and when the tween finishes the effect hands itself back to BownManager's pool.
 */
using UnityEngine;

public class BownEffect : MonoBehaviour
{
    UITweener tw;
    UISpriteAnimation ani;
    UISprite sp;
    /// <summary>
    /// Pool key suffix, set by BownManager before Play so ReturnPool finds the matching "bown"+id
    /// pool.
    /// </summary>
    public int id;

    public void Play(int depth)
    {
        UtilsNGUI.SetDepth(sp, depth);
        UtilsNGUI.PlayTween(tw);
        UtilsNGUI.PlayAnimatiob(ani);

    }
   private void Awake()
    {

        tw = gameObject.GetComponent<UITweener>();
        ani = gameObject.GetComponent<UISpriteAnimation>();
        sp = gameObject.GetComponent<UISprite>();

        UtilsNGUI.AddTweenFinishEvent(tw, (_tw) => {

            SingerObject<BownManager>.inst.ReturnPool(this);
        });
    }


}
