/*
 * Sets up audio in Awake. It creates four child objects, each with an AudioSource, and nineteen
 * more numbered sources under the effect object, loads fixed counts of clips from Resources, and
 * then applies the saved volumes. Each Play method puts one clip on one source and restarts it, so
 * a new request on a channel cuts off the sound already playing there.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理：挂在Root上。背景音乐、音效、出牌语音、技能语音各用一个带AudioSource的子物体播放，
/// 音量取设置界面保存的 BackGroundVal / EffectVal / Card_SkillVal
/// </summary>
public class Music : MonoBehaviour
{
    public GameObject BackGroundObj;
    public GameObject EffectObj;    //另有子物体"1".."19"，供同时播放多个音效
    public GameObject CardObj;
    public GameObject SkillObj;

    public List<AudioClip> BackGroundMusic;
    public List<AudioClip> EffectMusic;
    public List<AudioClip> CardMusic;
    public List<AudioClip> SkillMusic;

    /// <summary>
    /// Awake overwrites whatever was assigned to these public fields beforehand.
    /// </summary>
    void Awake()
    {
        BackGroundObj = NewSource("BackGroundObj", transform);
        EffectObj = NewSource("EffectObj", transform);
        for (int i = 1; i < 20; i++)
            NewSource(i.ToString(), EffectObj.transform);
        CardObj = NewSource("CardObj", transform);
        SkillObj = NewSource("SkillObj", transform);

        // The counts are fixed. A missing file leaves a null entry, since Resources.Load returns
        // null, so list indexes stay equal to file numbers.
        BackGroundMusic = LoadClips("BackGround", 2);
        EffectMusic = LoadClips("Effect", 25);
        CardMusic = LoadClips("Card", 30);
        SkillMusic = LoadClips("Skill", 37);

        SetMusicVlaue();
    }

    GameObject NewSource(string name, Transform parent)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent, false);
        obj.AddComponent<AudioSource>();
        return obj;
    }

    List<AudioClip> LoadClips(string dir, int count)
    {
        List<AudioClip> list = new List<AudioClip>();
        for (int i = 0; i < count; i++)
            list.Add(Resources.Load<AudioClip>("Music/" + dir + "/" + i));
        return list;
    }

    void Play(GameObject obj, AudioClip clip)
    {
        AudioSource source = obj.GetComponent<AudioSource>();
        source.clip = clip;
        source.Play();
    }

    public void PlayBackGroundMusic(int index)
    {
        // There is no range check: index 2 or more throws ArgumentOutOfRangeException from the
        // list indexer.
        Play(BackGroundObj, BackGroundMusic[index]);
    }

    public void PlayEffectMusic(int index = 0)
    {
        Play(EffectObj, EffectMusic[index]);
    }


    public void PlayCardMusic(int index)
    {
        Play(CardObj, CardMusic[index]);
    }

    public void PlaySkillMusic(int index)
    {
        Play(SkillObj, SkillMusic[index]);
    }

    //按设置界面保存的值设置音量（未设置时0.5）
    public void SetMusicVlaue()
    {
        float back = GetVal("BackGroundVal");
        float effect = GetVal("EffectVal");
        float cardSkill = GetVal("Card_SkillVal");
        BackGroundObj.GetComponent<AudioSource>().volume = back;
        EffectObj.GetComponent<AudioSource>().volume = effect;
        // A Transform enumerates its direct children, which here are the nineteen numbered
        // sources.
        foreach (Transform t in EffectObj.transform)
            t.GetComponent<AudioSource>().volume = effect;
        CardObj.GetComponent<AudioSource>().volume = cardSkill;
        SkillObj.GetComponent<AudioSource>().volume = cardSkill;
    }

    float GetVal(string key)
    {
        // A saved 0 is kept and mutes that channel; only a missing key gives 0.5.
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : 0.5f;
    }
}
