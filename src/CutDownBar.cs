/*
 * Shows the countdown from the CutDown base on an optional progress bar and an optional label,
 * formatting the label as plain seconds or through UtilsTime's MMSS or HHMMSS formatters.
 */
using UnityEngine;

public class CutDownBar:CutDown
{

   public enum CutDownType
    {
        Second,
        MMSS,
        HHMMSS

    }

    public UIProgressBar bar;
    public UILabel txt;
    public CutDownType cutDownType = CutDownType.Second;

    protected override void DoTimeChange()
    {
        if (bar!=null)
        {
            bar.value = curSecond / second;
        }

        if (txt!=null)
        {
            // The value is truncated and then raised by one, so 4.3 shows 5 and 0.2 shows 1.
            int now = (int)curSecond+1;
            switch (cutDownType) {

                case CutDownType.HHMMSS:
                    txt.text = UtilsTime.GetHHMMSSString(now);
                    break;
                case CutDownType.MMSS:
                    txt.text = UtilsTime.GetMMSSString(now);
                    break;
                default:
                    txt.text = string.Empty + now;
                    break;

            }
        }
    }

}
