using UnityScript;
using System;
using UnityEngine;
using System.Runtime.CompilerServices;
[Serializable]
[RequireComponent(typeof(AudioSource))]
public class Coin5cScript : MonoBehaviour
{
    public AudioClip coinClip;
    public AudioSource coins;
    public Coin5cScript()
    {
    }

    public virtual void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Player")
        {
            // coins is a separately assigned AudioSource that outlives this coin, so it also
            // plays the one-shot.
            coins.Play();
            coins.PlayOneShot(coinClip);
            Destroy(this.GetComponent<Collider2D>());
            ScoreSistemi.myScore += 5;
            // There is no delay here, so the coin is removed once this frame's updates finish.
            Destroy(this.gameObject, 0f);
        }
    }

    public virtual void Main()
    {
    }
}
