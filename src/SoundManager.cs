/*
 * Holds the music and sound-effect on/off flags in static fields, so every instance reads the same
 * values. InitData loads both from PlayerPrefs, where 0 means off and anything else means on,
 * including the default 1 for an unsaved key. SetSoundEffectStatus flips the effect flag and saves
 * it as 1 or 0. GetCurVoiceState reports the effect flag alone.
 */
using UnityEngine;

public class SoundManager
{
    private static bool isBgMusicOpen = true;
    private static bool isSoundEffectOpen = true;
    private static SoundManager _instance;
    private readonly string Key_BGMusicStatus = "Key_BGMusicStatus";
    private readonly string Key_SoundEffectStatus = "Key_SoundEffectStatus";
    public SoundManager()
    {
    }

    public static SoundManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SoundManager();
            }
            return _instance;
        }
    }

    public bool GetBgMusicStatus
    {
        get
        {
            return isBgMusicOpen;
        }
    }

    public bool GetSoundEffectStatus
    {
        get
        {
            return isSoundEffectOpen;

        }
    }
    /// <summary>
    /// 初始化音乐 音效的状态
    /// </summary>
    public void InitData()
    {
        int BgMusicStatus = PlayerPrefs.GetInt(Key_BGMusicStatus, 1);
        int SoundEffectStatus = PlayerPrefs.GetInt(Key_SoundEffectStatus, 1);

        if (BgMusicStatus == 0)
        {
            isBgMusicOpen = false;
        }
        else
        {
            isBgMusicOpen = true;
        }

        if (SoundEffectStatus == 0)
        {
            isSoundEffectOpen = false;
        }
        else
        {
            isSoundEffectOpen = true;
        }
    }

    /// <summary>
    /// 设置音效状态
    /// </summary>
    public void SetSoundEffectStatus()
    {
        // Toggles, so each call reverses the last state, and the new value is saved at once.
        isSoundEffectOpen = !isSoundEffectOpen;

        int flag = 1;
        if (isSoundEffectOpen)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        PlayerPrefs.SetInt(Key_SoundEffectStatus, flag);
    }

    //获取当前声音状态
    public bool GetCurVoiceState()
    {
        // Background music does not affect this result.
        if (isSoundEffectOpen)
            return true;
        return false;
    }
}
