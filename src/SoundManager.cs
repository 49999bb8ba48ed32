/*
 * Shared sound player reached through the static SM set in Awake; PlayAudio plays a clip once
 * without changing the source's clip.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public static SoundManager SM;

    public AudioSource AS;

    public AudioClip Jump;
    public AudioClip Lock;
    public AudioClip Lockoff;

    void Awake() {
        SM = this;
    }

    public void PlayAudio(AudioClip clip) {
        AS.PlayOneShot(clip);
    }
}
