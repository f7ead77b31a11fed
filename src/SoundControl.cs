/*
 * Plays sound effects, but only while VolumeController has sound on. PlaySource(Sound) puts the
 * key clip or a random drop clip on the shared AudioSource and plays it, cutting off anything it
 * was playing. PlaySource(bool) plays a verdict clip at this object's position.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundControl : MonoBehaviour
{
    public static SoundControl Instance;
    public AudioSource AudioSource;
    [Header("物品落下音效")]
    public List<AudioClip> ItemDown = new List<AudioClip>();
    [Header("按键音效")]
    public List<AudioClip> ButtonDown = new List<AudioClip>();
    [Header("正确错误音效")]
    public List<AudioClip> Verdict = new List<AudioClip>();

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }
    public void PlaySource(Sound id)
    {
        if (VolumeController.Instance.blVolume)
        {
            switch (id)
            {
                case Sound.按键:
                    AudioSource.clip = ButtonDown[0];
                    break;
                case Sound.放下:
                    // Integer Random.Range excludes the count, so any ItemDown clip may be chosen.
                    AudioSource.clip = ItemDown[Random.Range(0, ItemDown.Count)];
                    break;
            }
            AudioSource.Play();
        }
    }
    /// <summary>
    /// Verdict[1] is the correct sound and Verdict[0] the wrong one; a wrong answer also vibrates the
    /// device.
    /// </summary>
    public void PlaySource(bool b)
    {
        if (VolumeController.Instance.blVolume)
        {
            if (b)
            {
                // PlayClipAtPoint uses a temporary source, so verdict sounds don't interrupt the
                // shared AudioSource.
                AudioSource.PlayClipAtPoint(Verdict[1], transform.position);
            }
            else
            {
                AudioSource.PlayClipAtPoint(Verdict[0], transform.position);
                Handheld.Vibrate();
            }

        }

    }
}
