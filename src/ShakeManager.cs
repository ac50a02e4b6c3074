/*
 * Persists a vibration on/off switch in PlayerPrefs, defaulting to on when unset, and vibrates the
 * device only while the switch is on.
 */
using UnityEngine;
public class ShakeManager:SingerObject<ShakeManager>
{



    bool isOpenShake=false;
    public bool IsOpenShake { get {

            return isOpenShake;

        } set {
            // The setter saves immediately, so no separate Save call is needed.
            isOpenShake = value;
            PlayerPrefs.SetInt(Application.productName + "_IsOpenShake", value? 1 : 0);
        } }



    public void Init()
    {
        isOpenShake = (PlayerPrefs.GetInt(Application.productName + "_IsOpenShake", 1)==1);
      
    }

    public void Shake()
    {
        
        if (IsOpenShake)
        {
            Handheld.Vibrate();
        }

        
    }
}
