/*
 * Keeps the showing windows in order, the last one on top. SetTop moves a window to the end, so
 * showing a window again doesn't list it twice. topWindow first drops windows Unity has destroyed.
 * IsWindowShowing also needs the window active and enabled.
 */
using System.Collections.Generic;

/// <summary>
/// The showing windows, the last one on top.
/// </summary>
public class WindowManager : SingerObject<WindowManager>
{
    List<Window> windows = new List<Window>();

    public Window topWindow
    {
        get
        {
            windows.RemoveAll(w => w == null);
            return windows.Count > 0 ? windows[windows.Count - 1] : null;
        }
    }

    public bool IsWindowShowing<T>() where T : Window
    {
        return windows.Exists(w => w is T && w != null && w.isActiveAndEnabled);
    }

    public void SetTop(Window window)
    {
        windows.Remove(window);
        windows.Add(window);
    }

    public void Remove(Window window)
    {
        windows.Remove(window);
    }
}
