/*
 * Time helpers: the current Unix time in seconds, and seconds as zero-padded clock text. For
 * example, 3725 gives "01:02:05", or "62:05" as minutes and seconds.
 */
using System;

public static class UtilsTime
{
    public static long GetNowSecond()
    {
        return DateTimeOffset.Now.ToUnixTimeSeconds();
    }

    public static string GetHHMMSSString(int second)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", second / 3600, second % 3600 / 60, second % 60);
    }

    public static string GetMMSSString(int second)
    {
        return string.Format("{0:D2}:{1:D2}", second / 60, second % 60);
    }
}
