/*
 * Plays game sounds through a growing pool of AudioSource components on this object. Awake seeds
 * the pool from the sources already attached. Each PlaySound picks the first idle source, or adds
 * a new one when all are busy. The mute state is cached from SoundManager in refresh, which
 * OnEnable calls, so a toggle takes effect only after refresh runs again. The stretch sound uses
 * its own source and is stopped with StopStretch.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundSys : MonoBehaviour
{
    public AudioClip dieClip;
    public AudioClip brakeClip;
    public AudioClip eatCoinClip;
    public AudioClip levelUpClip;
    public AudioClip stretchClip;
    public AudioClip perfectClip;
    public AudioClip safeClip;
    public AudioSource stretchSource;
    private static AudioListener mListener;
    Dictionary<SoundType, AudioSource> dic;
    public static SoundSys Instance;
    private bool isOppenState = true;
    List<AudioSource> listAudioSource;
    void Awake()
    {
        Instance = this;
        InitData();        
    }

    void OnEnable()
    {
        refresh();
    }

    /// <summary>
    /// 刷新属性
    /// </summary>
    public void refresh()
    {
        // This cached value gates both PlaySound overloads.
        isOppenState = SoundManager.Instance.GetCurVoiceState();
    }

    public void PlaySound(SoundType type, float volume = 1, float pitch = 1)
    {
        if (!isOppenState) //关闭了声音
        {
            return;
        }
        AudioClip clip = null;
        switch (type)
        {
            case SoundType.die:
                clip = dieClip;
                break;
            case SoundType.brake:
                clip = brakeClip;
                break;
            case SoundType.levelUp:
                clip = levelUpClip;
                break;
            case SoundType.eatCoin:
                clip = eatCoinClip;
                break;
            case SoundType.safe:
                clip = safeClip;
                break;
            case SoundType.perfect:
                clip = perfectClip;
                break;
            case SoundType.stretch:
                // Stretch bypasses the pool; the check below keeps it from also playing a null
                // clip.
                stretchSource.Play();
                break;
            // An unmapped type leaves clip null and still reaches the pooled overload.
            default:
                clip = null;
                break;
        }
        if (type != SoundType.stretch)
        {
            PlaySound(clip, volume, pitch);
        }
    }

    private void InitData()
    {
        if (listAudioSource == null)
        {
            listAudioSource = new List<AudioSource>();
        }
        // Sources attached in the editor become the initial pool.
        AudioSource[] temp = gameObject.GetComponents<AudioSource>();
        for (int i = 0; i < temp.Length; i++)
        {
            listAudioSource.Add(temp[i]);
        }
    }

    public void PlaySound(AudioClip clip, float volume = 1, float pitch = 1)
    {
        if (!isOppenState) //关闭了声音
        {
            return;
        }
        bool isExist = false;
        for (int i = 0; i < listAudioSource.Count; i++)
        {
            if (!listAudioSource[i].isPlaying)
            {
                isExist = true;
                listAudioSource[i].PlayOneShot(clip);
                // Pitch and volume are set on the chosen source after the clip starts, and they
                // stay set for its later uses.
                listAudioSource[i].pitch = pitch;
                listAudioSource[i].volume = volume;
                break;
            }
        }
        // When all sources are busy, a new one is added and kept, so the pool never shrinks.
        if (!isExist)
        {
            AudioSource temp =  gameObject.AddComponent<AudioSource>();
            listAudioSource.Add(temp);
            temp.PlayOneShot(clip);
            temp.pitch = pitch;
            temp.volume = volume;
        }
    }

    public void StopStretch()
    {
        stretchSource.Stop();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            PlaySound(dieClip, 1, 1);
        }
    }
}
