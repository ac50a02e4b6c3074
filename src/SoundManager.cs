/*
 * Plays sound effects and background music behind two persisted on/off switches, which IsOneToggle
 * can merge into one. Init must run before playback: it reads the switches (default on), creates
 * the effect source list, takes an AudioSource from this object for music and keeps the object
 * across scenes. Effects reuse any idle AudioSource on this object and add a new one when all are
 * busy.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : SingerMonoObject<SoundManager>
{
    public bool IsOneToggle = false;
    bool isOpenSe = true;
    bool isOpenBGM = true;
    public bool IsOpenSe
    {
        get
        {
            return isOpenSe;

        }
        set
        {
            isOpenSe = value;
            PlayerPrefs.SetInt(Application.productName+"_IsOpenSe", value?1:0);
           

        }
    }



    public bool IsOpenBGM {   
        
        get {
            // With one toggle, the music switch reads and writes the effect switch, and the
            // _IsOpenBGM key is left unchanged.
            if (IsOneToggle)
            {
                return IsOpenSe;
            }

            return isOpenBGM;
        }
        set {

            if (IsOneToggle)
            {
                IsOpenSe = value;
                return;
            }

            isOpenBGM = value;

            PlayerPrefs.SetInt(Application.productName + "_IsOpenBGM", value ? 1 : 0);
        }


    }



    AudioSource bgm;
    List<AudioSource> ses;
    public void Init(bool isOneToggle=false)
    {
        ses = new List<AudioSource>();
        IsOneToggle = isOneToggle;
        isOpenSe = PlayerPrefs.GetInt(Application.productName+"_IsOpenSe", 1)==1;
        isOpenBGM = PlayerPrefs.GetInt(Application.productName + "_IsOpenBGM", 1) == 1;
        bgm = base.gameObject.MayComponent<AudioSource>();

        DontDestroyOnLoad(base.gameObject);

    }


    /// <summary>
    /// 播放音效，通过枚举
    /// </summary>
    /// <param name="type"></param>
    public void PlaySe(SoundClassify.SeType type)
    {

        AudioClip ac = SoundClassify.GetSe(type);

        PlaySe(ac);

    }

    /// <summary>
    /// 播放音效，通过音频
    /// </summary>
    /// <param name="ac"></param>
    public void PlaySe(AudioClip ac)

    {

        if (IsOpenSe==false)
        {
            return;
        }

        // The first idle source is reused, so the number of sources grows only to the largest
        // number of overlapping effects.
        foreach (var a in ses)
        {
            if (!a.isPlaying)
            {
                a.clip = ac;
                a.Play();
                return;
            }
        }
        ses.Add(gameObject.AddComponent<AudioSource>());

        ses[ses.Count - 1].clip = ac;
        ses[ses.Count - 1].Play();


    }


    /// <summary>
    /// 播放bgm
    /// </summary>
    /// <param name="type"></param>
    public void PlayBgm(SoundClassify.BGMType type= SoundClassify.BGMType.BGM1)
    {
        // Turning music off does not stop a track already playing; it only blocks new ones.
        if (IsOpenBGM==false)
        {
            return;
        }
        AudioClip ac = SoundClassify.GetBGM(type);
        if (ac != null&& bgm != null)
        {

            bgm.clip = ac;

            bgm.Play();
        }

    }



    

}
