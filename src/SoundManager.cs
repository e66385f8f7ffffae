/*
 * Plays background music by picking a random clip from BGMList and, once it has stopped, picking
 * again; BGMCheck polls the audio source each second and calls BGMControll when it goes quiet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
    [Header("BGM")]
    public List<AudioClip> BGMList = new List<AudioClip>();

    public AudioSource SFXAudio;
    public AudioSource BGmusicAudio;

    public bool isBGMMute;

    public int BGMNumber;
    public static SoundManager instance;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        BGMControll();
    }

    public void BGMControll()
    {
        BGMNumber = UnityEngine.Random.Range(0, BGMList.Count);

        // If music is already playing, nothing starts and no second check loop is added.
        if (!BGmusicAudio.isPlaying)
        {
            BGmusicAudio.PlayOneShot(BGMList[BGMNumber]);
            StartCoroutine("BGMCheck");
        }
    }

    IEnumerator BGMCheck()
    {
        WaitForSeconds Delay = new WaitForSeconds(1f);

        while (BGmusicAudio.isPlaying)
        {
            yield return Delay;
        }

        BGMControll();
    }
}
