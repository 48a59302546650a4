using UnityEngine;

public class SoundScript : MonoBehaviour
{
    public AudioClip audioClip1;
    public AudioClip audioClip2;
    public AudioClip audioClip3;

    private AudioSource audioSource;

    public SoundScript()
    {
    }
    // Use this for initialization
    void Start()
    {

        // Needs an AudioSource on the same object. It starts audioClip1 playing at startup.
        this.audioSource = this.gameObject.GetComponent<AudioSource>();
        audioSource.clip = this.audioClip1;
        audioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
