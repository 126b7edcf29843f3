/*
 * Plays a ragdoll fall scene. Start signs in the local user through Social, drops the body at a
 * random depth with a downward, randomly sideways impulse, and plays a random fall clip. After
 * four seconds it loads the "Menu" scene asynchronously. Update switches to a random bone-crack
 * clip once the first bone drops below local y -2.
 */
using UnityEngine;
using System.Collections;

public class RandomPosition : MonoBehaviour {
	
	public AudioSource ragdollSource;
	public AudioClip[] bodyFallClip;
	public AudioClip[] boneCrackedClip;
	private bool playDamageClip = false;
	private bool playGruntsClip = false;
	
	public Rigidbody[] rigidbodies;
	private int randomRange, forceAdd;
	
	void Start () 
	{
		Social.localUser.Authenticate(ProcessAuthentification);
		
		ChartboostAndroid.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE", true);
		playDamageClip = false;
		// Random.Range(0,2) yields 0 or 1, so the sideways impulse is +50 or -50 on z with equal
		// odds.
		randomRange = Random.Range(0,2);
		if(randomRange == 1)
			forceAdd = 50;
		else
			forceAdd = -50;
		transform.position = new Vector3(-0.7f, 8.5f, Random.Range(-1.5f, 1.5f));
		rigidbodies[0].AddForce (new Vector3(0, -50, forceAdd), ForceMode.Impulse);
		StartCoroutine(total_time());
		ragdollSource.clip = bodyFallClip[UnityEngine.Random.Range(0, bodyFallClip.Length)];
		ragdollSource.Play();
	}
	
	/// <summary>
	/// Only logs whether authentication succeeded.
	/// </summary>
	private void ProcessAuthentification (bool success) {
		if (success){
			Debug.Log ("Autentificat");
		}else{
			Debug.Log ("Nu s-a logat");
		}
	}
	
	IEnumerator total_time()
	{
		yield return new WaitForSeconds(4f);
		Application.LoadLevelAsync("Menu");
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// playDamageClip makes the crack clip play only once.
		if(rigidbodies[0].transform.localPosition.y < -2 && !playDamageClip)
		{
			playDamageClip = true;
			ragdollSource.clip = boneCrackedClip[UnityEngine.Random.Range(0, boneCrackedClip.Length)];
			ragdollSource.Play();
		}
		
	}
}
