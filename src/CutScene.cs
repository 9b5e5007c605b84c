using UnityEngine;

public class CutScene : MonoBehaviour {

    public Canvas uiCanvas;
    public Canvas controllerCanvas;

	// Use this for initialization
	void Start () {
        // Both canvases start hidden so that the cutscene plays with no HUD or controls on screen.
        uiCanvas.enabled = false;
        controllerCanvas.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
