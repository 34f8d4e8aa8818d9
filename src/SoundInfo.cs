/*
 * Wraps one AudioSource on its own GameObject, which CreateAudio makes lazily and Attach
 * reparents. Cast sets a home parent, Follow moves the source under another transform, UnFollow
 * and non-global PlayAudio return it home, and global playback detaches it to the scene root. A
 * clip loaded from a ResourceInfo's bundle is cached and applied once the source exists. The
 * played volume is the PlayAudio volume times AudioVolume, so either can change without losing the
 * other. Clear drops the clip, Reset restores defaults, and Dispose also destroys the object it
 * created.
 */
using System;
using UnityEngine;

/// <summary>
/// 一个音效：自己的物体（名字为Name，带AudioSource），可以挂到物体上（Cast）或跟随某个节点（Follow）
/// </summary>
public class SoundInfo
{
    private float mAudioVolume;
    private bool mMute;
    //PlayAudio给的音量
    private float mVolume = 1;

    //音量系数，已有音效物体时立即生效
    public float AudioVolume
    {
        get { return mAudioVolume; }
        set
        {
            mAudioVolume = value;
            if (mAudioSource != null)
            {
                // A PlayAudio volume of 0.5 with AudioVolume 0.8 gives the source 0.4.
                mAudioSource.volume = mVolume * value;
            }
        }
    }

    public bool Mute
    {
        get { return mMute; }
        set
        {
            mMute = value;
            if (mAudioSource != null)
            {
                mAudioSource.mute = value;
            }
        }
    }

    public string Name { get; set; }
    //音效物体是否由自己创建（CreateAudio）
    public bool UsingFakeGameObject { get; set; }
    //时长（秒），播放时取音频的长度
    public float Duration { get; set; }
    public AudioSource mAudioSource { get; set; }
    //开始播放的时间（Time.time）
    public float StartDate { get; set; }

    //缓存的音频
    private AudioClip mClip;
    //Cast挂上的父节点
    private Transform mCastParent;
    /// <summary>
    /// When false, UnCast forgets the source, so the next CreateAudio builds a fresh object.
    /// </summary>
    private bool mNeedCache;

    public SoundInfo()
    {
        // This goes through the setter; no source exists yet, so only the field is set.
        AudioVolume = 1;
    }

    /// <summary>
    /// 播放结束前还剩的时间（秒）
    /// </summary>
    public float Delay
    {
        // With Duration 3, a start at time 10 and now 11.2, this gives 1.8; it is 0 when not
        // playing.
        get { return IsPlaying() ? Math.Max(Duration - (Time.time - StartDate), 0) : 0; }
    }

    public bool Loop
    {
        get { return mAudioSource != null && mAudioSource.loop; }
    }

    /// <summary>
    /// 把音效挂到parent下，needCache为true时UnCast后保留音效物体
    /// </summary>
    public void Cast(GameObject parent, bool needCache = false)
    {
        mNeedCache = needCache;
        mCastParent = parent != null ? parent.transform : null;
        CreateAudio();
        Attach(mCastParent, Vector3.zero);
    }

    /// <summary>
    /// 从Cast的物体上取下，返回音效物体
    /// </summary>
    public GameObject UnCast()
    {
        StopAudio();
        // With mNeedCache false the reference is dropped after detaching, so the returned
        // GameObject is the only handle left on it.
        GameObject go = mAudioSource != null ? mAudioSource.gameObject : null;
        Attach(null, Vector3.zero);
        mCastParent = null;
        if (!mNeedCache)
        {
            mAudioSource = null;
        }
        return go;
    }

    public void Follow(Transform parent)
    {
        Follow(parent, Vector3.zero);
    }

    public void Follow(Transform parent, Vector3 localPos)
    {
        CreateAudio();
        Attach(parent, localPos);
    }

    /// <summary>
    /// 不再跟随，回到Cast的物体下，reset时位置归零
    /// </summary>
    public void UnFollow(bool reset = true)
    {
        if (mAudioSource == null)
        {
            return;
        }
        Vector3 pos = mAudioSource.transform.localPosition;
        // reset false keeps the current local offset under the home parent.
        Attach(mCastParent, reset ? Vector3.zero : pos);
    }

    public void PlayAudio(bool isGlobal = false, float volume = 1)
    {
        CreateAudio();
        if (isGlobal)
        {
            //全局音效不跟随任何节点
            Attach(null, Vector3.zero);
        }
        else if (mAudioSource.transform.parent == null)
        {
            //非全局音效回到Cast的物体上播放
            Attach(mCastParent, Vector3.zero);
        }
        if (mClip != null)
        {
            // A cached clip replaces any clip set on the source directly.
            mAudioSource.clip = mClip;
        }
        mVolume = volume;
        mAudioSource.volume = volume * AudioVolume;
        mAudioSource.mute = Mute;
        mAudioSource.Play();
        StartDate = Time.time;
        // Without a clip, Duration keeps its previous value.
        if (mAudioSource.clip != null)
        {
            Duration = mAudioSource.clip.length;
        }
    }

    public void StopAudio()
    {
        if (mAudioSource != null)
        {
            mAudioSource.Stop();
        }
    }

    public bool IsPlaying()
    {
        // A non-looping sound counts as finished once Duration has passed, even if the source
        // still reports playing.
        return mAudioSource != null && mAudioSource.isPlaying && (Loop || Time.time - StartDate < Duration);
    }

    /// <summary>
    /// 创建音效物体（已有则不创建）
    /// </summary>
    public void CreateAudio()
    {
        if (mAudioSource != null)
        {
            return;
        }
        GameObject go = new GameObject(string.IsNullOrEmpty(Name) ? "SoundInfo" : Name);
        mAudioSource = go.AddComponent<AudioSource>();
        mAudioSource.clip = mClip;
        // Marks the object as created here, so Dispose destroys it.
        UsingFakeGameObject = true;
    }

    /// <summary>
    /// 缓存加载好的音频
    /// </summary>
    public void AddCacheAduio(ResourceInfo resInfo)
    {
        // Loads the asset named by the info's id from its bundle.
        AudioClip clip = resInfo != null && resInfo.assetBundle != null ? resInfo.assetBundle.LoadAsset<AudioClip>(resInfo.id) : null;
        if (clip == null)
        {
            LogUtil.warn("没有加载到音频：" + (resInfo != null ? resInfo.id : "null"));
            return;
        }
        mClip = clip;
        Duration = clip.length;
        if (mAudioSource != null)
        {
            mAudioSource.clip = clip;
        }
    }

    /// <summary>
    /// 音频加载完成的回调
    /// </summary>
    public void OnLoadGameObjectComplete(ResourceInfo info)
    {
        AddCacheAduio(info);
        CreateAudio();
    }

    /// <summary>
    /// 停止并清掉缓存的音频
    /// </summary>
    public void Clear()
    {
        StopAudio();
        mClip = null;
        if (mAudioSource != null)
        {
            mAudioSource.clip = null;
        }
        Duration = 0;
        StartDate = 0;
    }

    /// <summary>
    /// 恢复默认设置（保留音效物体和音频，便于复用）
    /// </summary>
    public void Reset()
    {
        StopAudio();
        // Puts the source back under the Cast parent at local zero.
        UnFollow(true);
        AudioVolume = 1;
        Mute = false;
        StartDate = 0;
    }

    public void Dispose()
    {
        Clear();
        if (UsingFakeGameObject && mAudioSource != null)
        {
            UnityEngine.Object.Destroy(mAudioSource.gameObject);
        }
        mAudioSource = null;
        mCastParent = null;
    }

    private void Attach(Transform parent, Vector3 localPos)
    {
        if (mAudioSource == null)
        {
            return;
        }
        // A null parent moves the object to the scene root; global sounds and UnCast use this.
        mAudioSource.transform.SetParent(parent);
        mAudioSource.transform.localPosition = localPos;
    }
}
