/*
 * Keeps a tank's health on a slider and, when hits bring it below 1, explodes only once: loose
 * parts get rigidbodies and are flung, effects spawn, a message shows and the tank is destroyed 8
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankScript : MonoBehaviour {
	
	private AudioSource source;
	private bool destroyed;
	public int maxHealth;
	public int reduceHealth;

	public Slider healthSlider;
	public GameObject explossion;
	public GameObject explossionInsTrans;
	public GameObject fire;
	public GameObject fireInsTrans;
	public AudioClip explosiveSound;
	public GameObject[] afterExplosion;

	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource> ();
		healthSlider.value = maxHealth;
	}
	
	public void TakeDamage(){
		if (!destroyed) {
			// maxHealth serves as the current health; 100 with reduceHealth 30 drops to 70, 40 and
			// 10, and the fourth hit destroys the tank.
			maxHealth -= reduceHealth;
			healthSlider.value = maxHealth;
			if (maxHealth < 1) {
				destroyed = true;
				source.PlayOneShot(explosiveSound);
				
				foreach(GameObject obj in afterExplosion){
					Rigidbody rb = obj.AddComponent<Rigidbody>();
					rb.mass = 10;
					
					// Each part gets an impulse of (0, 2, 2), upward and forward.
					rb.AddForce(new Vector3(0, 1, 1) * 2, ForceMode.Impulse);
				}
				
				Instantiate (explossion, explossionInsTrans.transform.position, explossionInsTrans.transform.rotation);
				GameObject fire1 = Instantiate (fire, fireInsTrans.transform.position, fireInsTrans.transform.rotation);
				fire1.transform.parent = fireInsTrans.transform;
				GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().ShowInfo("Congratulation ! Tank Destroyed.",2);
				Invoke ("DestroyTank", 8);
			} 
		}
	}
	
	private void DestroyTank(){
		Destroy (this.gameObject);
	}
}
