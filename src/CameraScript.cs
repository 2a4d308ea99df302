/*
 * Makes this object follow the object tagged Player in x and y, offset by the kamera settings. The
 * target is looked up once, shortly after start, and the position is then set in every LateUpdate.
 */
using UnityScript;
using System;
using UnityEngine;

[Serializable]
public class kamera
{
    public bool enabled;
    public float verticalOffset;
    public float horizontalOffset;
    public kamera()
    {
        this.enabled = true;
        this.verticalOffset = 2f;
        this.horizontalOffset = 2f;
    }
}

[Serializable]
public class CameraScript : MonoBehaviour
{
    public kamera kamera = new kamera();
    public bool isNoTarget;
    private Transform target;
    public CameraScript()
    {
    }

    public virtual System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);
        // target is assigned only here, so with isNoTarget false the camera never moves.
        if (isNoTarget)
        {
            this.target = GameObject.FindWithTag("Player").transform;
        }
    }

    public virtual void LateUpdate()
    {
        if (target)
        {
            MoveCamera();
        }
    }

    public virtual void MoveCamera()
    {
        if (kamera.enabled)
        {
            // z is kept from the camera itself; a target at (3, 1) gives (5, 3) with the default
            // offsets of 2.
            transform.position = new Vector3(target.position.x + kamera.horizontalOffset, target.position.y + kamera.verticalOffset, transform.position.z);
        }
    }

    public virtual void Main()
    {
    }
}
