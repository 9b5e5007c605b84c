/*
 * Reveals the Text component's starting text one character at a time in a coroutine, and plays the
 * clip whenever the audio source is idle.
 */
using UnityEngine;
using System.Collections;

public class ObjectiveTextTyper : MonoBehaviour {

    UnityEngine.UI.Text textComp;
    string whatText;
    public float letterSpeed = 0.05f;
    AudioSource source;
    public AudioClip clip;

	// Use this for initialization
	void Start () {

        textComp = GetComponent<UnityEngine.UI.Text>();

        if (GetComponent<AudioSource>() != null)
        {
            source = GetComponent<AudioSource>();
        }
        else {
            // Adds an AudioSource when none exists, so source is set before typing starts.
            gameObject.AddComponent<AudioSource>();
            source = GetComponent<AudioSource>();
        }

        whatText = textComp.text;

        StartCoroutine(TypeText());
	}
	
    IEnumerator TypeText()
    {
        textComp.text = string.Empty;

        foreach (char letter in whatText.ToCharArray())
        {
            if(!source.isPlaying)
            {
                source.PlayOneShot(clip);
            }
            textComp.text += letter;
            // With the default 0.05 seconds, a 40-character string takes about 2 seconds to type.
            yield return new WaitForSeconds(letterSpeed);
        }
    }
}
