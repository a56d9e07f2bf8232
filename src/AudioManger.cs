/*
 * Plays sound effects through two AudioSource components that this object adds to itself, and adds
 * a click sound to UI buttons. Awake fills the type-to-path table, creates the sources and hooks
 * every Button it finds at that moment, in that order, so a click cannot reach PlayEffectAudio
 * before effictAudio exists. Clips are loaded from Resources by path on each play. audioState
 * gates only effect playback; ChangeAudioState flips it and returns the matching icon sprite.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AudioManger : Single<AudioManger>
{
    //背景音乐Audio组件
    private AudioSource bgAudio;

    //音效Audio组件
    private AudioSource effictAudio;

    //游戏内所有按钮，重新监听点击事件，注意：默认第一个按钮点击事件是音效
    private Button[] allBtn;

    private AudioState audioState;

    private Dictionary<AudioType, string> audioDic = new Dictionary<AudioType, string>();


    //音效状态
    private enum AudioState
    {
        open, close
    }
    //创建时开启音效，并给所有按钮加上点击音效
    public override void Awake()
    {
        base.Awake();
        OpenAudio();
        FindBtn();
    }

    //初始化音效
    private void Init()
    {
        // The guard makes Init repeatable, since Dictionary.Add throws on a duplicate key.
        if (audioDic.Count > 0)
        {
            return;
        }
        string path = "Audio/";
        audioDic.Add(AudioType.bg_Audio, path + "bgm");
        audioDic.Add(AudioType.bgMain_Audio, path + "bg_main");
        audioDic.Add(AudioType.btn_Audio, path + "btn");
        audioDic.Add(AudioType.congratulate_Audio, path + "congratulate");
        audioDic.Add(AudioType.rainy_Audio, path + "countdown");
        audioDic.Add(AudioType.flase_Audio, path + "false");
        audioDic.Add(AudioType.levelUp_Audio, path + "levelup");
        audioDic.Add(AudioType.merge_Audio, path + "merge_gun");
        audioDic.Add(AudioType.right_Audio, path + "right");
        audioDic.Add(AudioType.unLoak_Audio, path + "unlock_gun");
    }

    //找到游戏内所有button
    private void FindBtn()
    {
        // FindObjectsOfTypeAll also returns inactive buttons, but only those loaded at this point,
        // so buttons created later get no click sound from here.
        allBtn = Resources.FindObjectsOfTypeAll<Button>();
        foreach (Button item in allBtn)
        {
            item.onClick.AddListener(PlayBtnAudio);
        }
    }

    //按钮点击音效
    private void PlayBtnAudio()
    {
        PlayEffectAudio(AudioType.btn_Audio);
    }




    /// <summary>
    /// 开启音效
    /// </summary>
    private void OpenAudio()
    {
        Init();
        audioState = AudioState.open;
        bgAudio = this.gameObject.AddComponent<AudioSource>();
        // The background clip is read with the indexer, so bg_Audio must already be in the table;
        // Init runs just before this to make sure of that.
        bgAudio.clip = Resources.Load<AudioClip>(audioDic[AudioType.bg_Audio]);
        effictAudio = this.gameObject.AddComponent<AudioSource>();
    }
    /// <summary>
    /// 关闭音效
    /// </summary>
    private void CloseAduio()
    {
        audioState = AudioState.close;
        if (bgAudio != null)
        {
            GameObject.Destroy(bgAudio);
        }
        if (effictAudio != null)
        {
            GameObject.Destroy(effictAudio);
        }
    }

    //播放背景音乐
    private void PlayBg()
    {
        AudioClip audioClip = Resources.Load<AudioClip>(null);
        effictAudio.PlayOneShot(audioClip);
    }

    /// <summary>
    /// 改变音效状态,返回图片
    /// </summary>
    public Sprite ChangeAudioState()
    {

        // Only audioState changes here and both AudioSources stay in place; the closed state just
        // makes PlayEffectAudio skip playback.
        if (audioState == AudioState.open)
        {
            audioState = AudioState.close;
            return Resources.Load<Sprite>("Art/GuardSystem/Setting/AudioClose");
        }
        audioState = AudioState.open;
        return Resources.Load<Sprite>("Art/GuardSystem/Setting/AudioOpen");
    }
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="audioType"></param>
    public void PlayEffectAudio(AudioType audioType, Button thisBtn = null)
    {
        // Passing a button removes the default PlayBtnAudio listener from it (first match only),
        // so later clicks on that button do not also play the generic click.
        if (thisBtn != null)
        {
            for (int i = 0; i < allBtn.Length; i++)
            {
                if (allBtn[i] == thisBtn)
                {
                    allBtn[i].onClick.RemoveListener(PlayBtnAudio);
                    break;
                }
            }
        }
        string temp = null;
        // 音效关闭时不播放
        if (audioState == AudioState.open && audioDic.TryGetValue(audioType, out temp))
        {
            AudioClip audioClip = Resources.Load<AudioClip>(temp);
            // OpenAudio runs in Awake, so effictAudio is set.
            effictAudio.PlayOneShot(audioClip);
        }
    }


}
