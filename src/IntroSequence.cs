/*
 * On scene start, shows the third object after 1.5 s and the first two after 2 s, then loads the
 * next scene by build index after 6 s; timeScale is set to 1 because these Invoke delays run on
 * scaled time.
 */
using UnityEngine;

public class IntroSequence : MonoBehaviour
{
    public GameObject one, two, three;

    void Start ()
    {
        Invoke("ins2", 2.0f);
        Invoke("ins3", 1.5f);
        Invoke("ins", 6.0f);
        Time.timeScale = 1;
	}
	
	void Update ()
    {
		
	}
    public void ins()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void ins2()
    {
        one.SetActive(true);
        two.SetActive(true);
    }
    public void ins3()
    {
        three.SetActive(true);
    }
}
