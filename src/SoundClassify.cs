/*
 * Maps each sound enum to a clip path by appending the enum name to "Sound/", so SeType.Recycle
 * loads "Sound/Recycle"; each call goes through AssetsManager.Load.
 */
using UnityEngine;

/// <summary>
/// Sounds by name, loaded from Resources/Sound.
/// </summary>
public class SoundClassify
{
    public enum SeType
    {
        SE1,
        Recycle,
        SpecialBrick
    }

    public enum BGMType
    {
        BGM1
    }

    public static AudioClip GetSe(SeType type)
    {
        return SingerObject<AssetsManager>.inst.Load<AudioClip>("Sound/" + type);
    }

    public static AudioClip GetBGM(BGMType type)
    {
        return SingerObject<AssetsManager>.inst.Load<AudioClip>("Sound/" + type);
    }
}
