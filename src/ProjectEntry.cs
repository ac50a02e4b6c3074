/*
 * Scene entry component: in Awake it sets the frame rate, initializes the game's managers and then
 * calls DoInit for subclasses. It forwards the Escape key to the top window and saves item, skin,
 * task and money data whenever the app is paused.
 */
using UnityEngine;


public class ProjectEntry : MonoBehaviour
{
    [Header("是否测试模式")]
    public bool IsTest = false;

    [Header("目标帧数")]
    public int TargetFrame = 60;


    [ContextMenu("清除缓存")]
    void ClearCache()
    {

        // Wipes every PlayerPrefs key, including the login date and the sound and vibration
        // toggles.
        PlayerPrefs.DeleteAll();
    }

    protected virtual void DoInit() {

    }

    void Awake()
    {
        Application.targetFrameRate = TargetFrame;


        // ItemManager must load before SkinManager, whose Init reads skin ids from the item table.
        SingerObject<ItemManager>.inst.Init();
        SingerObject<SkinManager>.inst.Init();
        SingerObject<TaskManager>.inst.Init();
        SingerObject<MoneyManager>.inst.Init();
        SingerMonoObject<ThreadAsynManager>.inst.Init();
        SingerObject<UIManager>.inst.Init();
        SingerObject<LoginManager>.inst.Init();
        SingerMonoObject<SoundManager>.inst.Init();
        PurchaseManager.inst.Init();
        SingerObject<ShakeManager>.inst.Init();
       


        if (IsTest)
        {
            SingerMonoObject<ErrorCatch>.inst.Init();
        }
        DoInit();

    }


    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Escape))
        {

            var win=SingerObject<WindowManager>.inst.topWindow;
            if (win!=null)
            {
               
                win.DoPauseKey();
            }


        }




    }

    private void OnApplicationPause(bool flag)
    {
        // Saves only on entering pause, not on resuming.
        if (flag)
        {
            Save();
        }
    }


    void Save()
    {

        SingerObject<ItemManager>.inst.Save();
        SingerObject<SkinManager>.inst.Save();
        SingerObject<TaskManager>.inst.Save();
        SingerObject<MoneyManager>.inst.Save();
        DoSave();

    }
    protected virtual void DoSave()
    {
    }

}
