/*
 * When an object tagged Player enters this coin's 2D trigger, it adds 100 to the shared
 * ScoreSistemi.myScore, plays its animation and sound, then destroys itself a second later.
 */
using UnityScript;
using System;
using UnityEngine;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
[Serializable]
[RequireComponent(typeof(AudioSource))]
public class Coin100cScript : MonoBehaviour
{
    public AudioClip coinClip;
    public Coin100cScript()
    {
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Player")
        {
            // Removing the collider first stops further entries from scoring again during the
            // wait.
            Destroy(this.GetComponent<Collider2D>());
            ScoreSistemi.myScore += 100;
            this.GetComponent<Animation>().Play();
            this.GetComponent<AudioSource>().PlayOneShot(coinClip);
            yield return new WaitForSeconds(1f);
            Destroy(this.gameObject, 0f);
        }
    }

    public virtual void Main()
    {
    }
}
