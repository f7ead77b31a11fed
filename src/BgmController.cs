/*
 * Plays background music. Start does so only if VolumeController reports sound on, and
 * VolumeController also calls changeBgm when sound is switched back on.
 */
using System.Collections.Generic;
using UnityEngine;

public class BgmController : MonoBehaviour
{
    public static BgmController Instance;
    public List<AudioClip> bgmMap;
    public AudioSource bgmAS;
    private void Awake()
    {
        Instance = this;

    }
    void Start()
    {
        if (VolumeController.Instance.blVolume)
        {
            changeBgm();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void changeBgm()
    {
        // Integer Random.Range excludes its upper bound, so only 0 or 1 comes up and bgmMap needs
        // at least two clips.
        switch (Random.Range(0, 2))
        {
            case 0:
                bgmAS.clip = bgmMap[0];
                bgmAS.Play();
                break;
            case 1:
                bgmAS.clip = bgmMap[1];
                bgmAS.Play();
                break;
        }

    }
}
