// Stand-in for the UI kit (NGUI): widgets, labels, sprites, atlases, progress bars, tweens, sprite
// animations and click listeners, with the members the game calls. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public string text = "";
    public Effect effectStyle = Effect.None;
    public Color effectColor;
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public UIAtlas atlas;
    public float fillAmount = 1;
}

public class UISpriteData
{
    public string name;
    public UISpriteData(string name) { this.name = name; }
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UIProgressBar : UIWidget
{
    public float value;
}

public class UISlider : UIProgressBar { }

public static class RealTime
{
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

/// <summary>Moves from its start to its end over duration once played, then disables itself and calls its finished callbacks.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    public float tweenFactor;
    readonly List<Action> onFinished = new List<Action>();
    bool playing;
    int direction = 1;

    public void AddOnFinished(Action callback) { onFinished.Add(callback); }

    public void PlayForward() { Play(1); }
    public void PlayReverse() { Play(-1); }

    void Play(int dir)
    {
        direction = dir;
        playing = true;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        tweenFactor = direction > 0 ? 0 : 1;
        OnUpdate(tweenFactor);
    }

    /// <summary>
    /// Real NGUI tweens also have a start delay, an animation curve and Loop and PingPong styles;
    /// this stub runs once, linearly, with none of these.
    /// </summary>
    void Update()
    {
        if (!playing) return;
        tweenFactor = Mathf.Clamp01(tweenFactor + direction * (duration > 0 ? RealTime.deltaTime / duration : 1));
        OnUpdate(tweenFactor);
        if (tweenFactor == (direction > 0 ? 1 : 0))
        {
            playing = false;
            enabled = false;
            foreach (var callback in onFinished.ToArray()) callback();
        }
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

/// <summary>Shows the atlas' sprites whose names start with namePrefix, one after the other, once.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = "";
    int frame;
    float delta;
    bool playing;

    public void ResetToBeginning() { frame = 0; delta = 0; }
    public void Play() { playing = true; }

    void Update()
    {
        var sprite = GetComponent<UISprite>();
        if (!playing || sprite == null || sprite.atlas == null) return;
        var names = sprite.atlas.spriteList.FindAll(s => s.name.StartsWith(namePrefix));
        // This stub stops after the last matching sprite, while NGUI's UISpriteAnimation loops by
        // default.
        for (delta += RealTime.deltaTime; delta >= 1f / framesPerSecond && playing; delta -= 1f / framesPerSecond)
        {
            if (frame < names.Count) sprite.spriteName = names[frame++].name;
            else playing = false;
        }
    }
}

/// <summary>Turns the OnClick message into the onClick callback.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }

    void OnClick() { onClick?.Invoke(gameObject); }
}
