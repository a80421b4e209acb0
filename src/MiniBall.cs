/*
 * Plays clip at 0.7 volume on each 2D collision.
 */
using UnityEngine;

public class MiniBall : MonoBehaviour
{
    public AudioClip clip;
    public AudioSource As;
    void OnCollisionEnter2D(Collision2D obj)
    {
        As.PlayOneShot(clip, 0.7f);
    }
}
