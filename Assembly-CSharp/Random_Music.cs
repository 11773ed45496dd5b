/*
 * Plays a random clip from the list every 90 seconds for as long as this object runs.
 */
using System.Collections;
using UnityEngine;
using System;

public class Random_Music : MonoBehaviour
{
    public AudioClip[] musicAudios;
    private AudioSource audio1;

    // Use this for initialization
    void Start()
    {
        audio1 = GetComponent<AudioSource>();
        StartCoroutine("audioPlay");
    }

    int RandomNumberAudio()
    {
        System.Random r1 = new System.Random();
        return r1.Next(0, musicAudios.Length);
    }

    IEnumerator audioPlay()
    {
        while (true)
        {
            // PlayOneShot leaves earlier clips playing, so clips over 90 seconds overlap; an empty
            // list throws here.
            audio1.PlayOneShot(musicAudios[RandomNumberAudio()],1f);
            yield return new WaitForSeconds(90f);
        }
    }
}
