using System;

/// <summary>
/// Switches to a window: shows it, then runs onEnd.
/// </summary>
public class WindowTransformManager : SingerObject<WindowTransformManager>
{
    public void PlayTransform(Window window, Action onEnd = null)
    {
        window.Show();
        onEnd.Excute();
    }
}
