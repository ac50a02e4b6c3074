/// <summary>
/// Sends one GameAnalytics design event per call, naming the event after the AnalyticsType member
/// (for example "StopTimes") and attaching the given value.
/// </summary>
public class AnalyticsManager : SingerObject<AnalyticsManager>
{


    public enum AnalyticsType
    {
        Install ,//下载
        EnterApp,//打开游戏
        ClickBanner, //点击横幅
        ClickVideo,//点击视频
        Score,//计分
        GameTime,//游戏时间

        GameTimes,//游戏次数
        StopTimes,//暂停次数

    }

    public void SendAnalytics(AnalyticsType type, float value)
    {

        GameAnalyticsSDK.GameAnalytics.NewDesignEvent(type.ToString(), value);
    }


}
