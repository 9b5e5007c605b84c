/*
 * Types a message into a Text label one character at a time with a typing clip, and starts over
 * whenever a new message is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TextTyper : MonoBehaviour {
    //### FIELDS ###
    private AudioSource typeSound;
    public AudioClip typeClip;
    [HideInInspector]
    public float letterPause = 0.05f;
    [HideInInspector]
    public string objective_text = string.Empty;
    private string message;
    //The typewriter label
    public Text textComp;


    void Awake (){
        textComp = gameObject.GetComponent<Text>();
        if (gameObject.GetComponent<AudioSource>() != null) {
			typeSound = gameObject.GetComponent<AudioSource>();
		} else {
			gameObject.AddComponent<AudioSource>();
			typeSound = gameObject.GetComponent<AudioSource>();
        }
    }

    IEnumerator TypeText() {
		textComp.text = string.Empty;

        // With letterPause 0.05, a 20-character message takes about one second.
        foreach (char letter in message.ToCharArray()) {
            // The clip plays only when the source is idle, so fast letters don't stack overlapping
            // sounds.
            if (!typeSound.isPlaying)
            {
                typeSound.PlayOneShot(typeClip);
            }
            textComp.text += letter;
            yield return new WaitForSeconds(letterPause);
        }
    }

    public void SetTypeWriterText(string txt) {
        // Stopping first ends any message still being typed, so two coroutines never write to the
        // label at once.
        StopAllCoroutines();
		textComp.text = string.Empty;
        message = txt;
        StartCoroutine(TypeText());
    }
}
