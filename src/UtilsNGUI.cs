/*
 * Thin wrappers over NGUI widgets that do nothing when given a null widget or object. Callbacks
 * pass through Excute, so a null handler is skipped as well.
 */
using System;
using UnityEngine;

/// <summary>
/// Null-safe helpers over the UI kit.
/// </summary>
public static class UtilsNGUI
{
    public static void SetOnClick(GameObject go, Action<GameObject> onClick)
    {
        if (go != null)
        {
            // Assigning replaces any earlier click handler on this object rather than adding
            // another one.
            UIEventListener.Get(go).onClick = (g) => onClick.Excute(g);
        }
    }

    public static void AddTweenFinishEvent(UITweener tw, Action<UITweener> onFinish)
    {
        if (tw != null)
        {
            // Each call adds one more finished callback; earlier ones stay.
            tw.AddOnFinished(() => onFinish.Excute(tw));
        }
    }

    /// <summary>
    /// Plays the tween from its beginning.
    /// </summary>
    public static void PlayTween(UITweener tw, bool isReverse = false)
    {
        if (tw == null)
        {
            return;
        }
        if (isReverse)
        {
            tw.PlayReverse();
        }
        else
        {
            tw.PlayForward();
        }
        // The reset must come after Play: Play sets the direction, and the reset then puts the
        // factor at 0 going forward or at 1 in reverse.
        tw.ResetToBeginning();
    }

    public static void SetSprite(UISprite sprite, string spriteName)
    {
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
    }

    public static void SetDepth(UIWidget widget, int depth)
    {
        if (widget != null)
        {
            widget.depth = depth;
        }
    }

    public static void PlayAnimatiob(UISpriteAnimation ani)
    {
        if (ani != null)
        {
            ani.ResetToBeginning();
            ani.Play();
        }
    }
}
