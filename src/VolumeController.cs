/*
 * Keeps the sound setting in PlayerPrefs under "volume": 1 means on, 2 off, and 0, when never set,
 * means first run. changeVolume flips blVolume, saves it, swaps the icon and stops or restarts the
 * background music. Other classes check blVolume before playing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class VolumeController : MonoBehaviour
{
    public AudioSource bgmAs;
    public static VolumeController Instance;
    public bool blVolume;
    public List<Sprite> voSprite;
    public Image voImage;
    private void Awake()
    {
        Instance = this;

        // Stored values other than 0, 1 or 2 leave blVolume and the icon as serialized.
        switch (PlayerPrefs.GetInt("volume"))
        {
            // On first run, blVolume is false, so changeVolume turns sound on, saves 1 and starts
            // the music.
            case 0:
                PlayerPrefs.SetInt("volume", 1);
                changeVolume();
                voImage.sprite = voSprite[0];
                break;
            case 1:
                blVolume = true;
                voImage.sprite = voSprite[0];
                break;
            case 2:
                blVolume = false;
                voImage.sprite = voSprite[1];
                break;


        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void changeVolume()
    {
        if (blVolume)
        {
            PlayerPrefs.SetInt("volume", 2);
            blVolume = !blVolume;
            voImage.sprite = voSprite[1];
            bgmAs.Stop();
        }
        else
        {
            PlayerPrefs.SetInt("volume", 1);
            blVolume = !blVolume;
            voImage.sprite = voSprite[0];
            BgmController.Instance.changeBgm();
            bgmAs.Play();
        }
    }
}
