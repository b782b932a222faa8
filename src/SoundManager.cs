/*
 * Plays sound effects through the one AudioSource on the same object, fetched in InitInAwake. Each
 * method fires a clip with PlayOneShot. The Random ones pass an array to PlayRandom, which picks
 * one clip at random.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds on one AudioSource; each Random method picks one clip of its set. It
/// lives across scene loads.
/// </summary>
public class SoundManager : DevOne.Patterns.Singleton<SoundManager>
{
    /// <summary>
    /// Scenes.Services adds the AudioSource before this component, so GetComponent finds it when
    /// the singleton wakes.
    /// </summary>
    public AudioSource audioSource;
    public AudioClip hurtGirl;
    /// <summary>
    /// Scenes fills each array with three clips named after the field without "Sounds": hurtSounds
    /// gets hurt1, hurt2 and hurt3.
    /// </summary>
    public AudioClip[] hurtSounds;
    public AudioClip[] dieSounds;
    public AudioClip[] fightSounds;
    public AudioClip[] kickSounds;
    public AudioClip[] hurtPlayerSounds;
    public AudioClip skill1;
    public AudioClip skill2;
    public AudioClip skill3;
    public AudioClip skill4;
    public AudioClip skill5;
    public AudioClip win;
    public AudioClip level;
    public AudioClip item;
    public AudioClip coin;
    public AudioClip select;

    public override void InitInAwake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void HurtGirl()
    {
        audioSource.PlayOneShot(hurtGirl);
    }

    public void RandomHurtSound()
    {
        PlayRandom(hurtSounds);
    }

    public void RandomDieSound()
    {
        PlayRandom(dieSounds);
    }

    public void RandomFightSound()
    {
        PlayRandom(fightSounds);
    }

    public void RandomKickSound()
    {
        PlayRandom(kickSounds);
    }

    public void RandomHurtPlayer()
    {
        PlayRandom(hurtPlayerSounds);
    }

    public void Skill1()
    {
        audioSource.PlayOneShot(skill1);
    }

    public void Skill2()
    {
        audioSource.PlayOneShot(skill2);
    }

    public void Skill3()
    {
        audioSource.PlayOneShot(skill3);
    }

    public void Skill4()
    {
        audioSource.PlayOneShot(skill4);
    }

    public void Skill5()
    {
        audioSource.PlayOneShot(skill5);
    }

    public void SoundWin()
    {
        audioSource.PlayOneShot(win);
    }

    public void SoundLevel()
    {
        audioSource.PlayOneShot(level);
    }

    public void Item()
    {
        audioSource.PlayOneShot(item);
    }

    public void Coin()
    {
        audioSource.PlayOneShot(coin);
    }

    public void SoundSelect()
    {
        audioSource.PlayOneShot(select);
    }

    void PlayRandom(AudioClip[] clips)
    {
        // The integer Random.Range leaves out its upper bound, so with three clips the index is 0,
        // 1 or 2.
        audioSource.PlayOneShot(clips[Random.Range(0, clips.Length)]);
    }
}
