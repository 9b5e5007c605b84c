using UnityEngine;

/// <summary>
/// The class has no behavior at all.
/// </summary>
public class InfoActiveFalse : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
