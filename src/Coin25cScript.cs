/*
 * When an object tagged Player enters this coin's 2D trigger, it adds 25 to ScoreSistemi.myScore,
 * plays its animation and clip, then destroys itself after one second.
 */
using UnityScript;
using System;
using UnityEngine;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
[Serializable]
[RequireComponent(typeof(AudioSource))]
public class Coin25cScript : MonoBehaviour
{
    public AudioClip coinClip;
    public Coin25cScript()
    {
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Player")
        {
            Destroy(this.GetComponent<Collider2D>());
            ScoreSistemi.myScore += 25;
            this.GetComponent<Animation>().Play();
            this.GetComponent<AudioSource>().PlayOneShot(coinClip);
            // The one-second wait lets the animation and clip play before the object is destroyed.
            yield return new WaitForSeconds(1f);
            Destroy(this.gameObject, 0f);
        }
    }

    public virtual void Main()
    {
    }
}
