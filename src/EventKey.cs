/// <summary>
/// String keys shared by EventDispatcher publishers and subscribers; a mismatch on either side
/// means the dispatch finds no handlers.
/// </summary>
public class EventKey  {

    public static string OnMoneyChange = "OnMoneyChange";
    public static string OnItemCountChange = "OnItemCountChange";
    public static string OnUseItem = "OnUseItem";

    public static string CheckTaskCanComplete = "CheckTaskCanComplete";

    public static string NotifyTaskComplete = "NotifyTaskComplete";



}
