using UnityEngine;

/// <summary>
/// Plays or stops this particle system to match defines.isBoostActive, calling it only when the
/// state differs.
/// </summary>
public class NosEmission : MonoBehaviour {
	
	// Update is called once per frame
	void Update () 
	{
		if(defines.isBoostActive && !particleSystem.isPlaying)
		{
			particleSystem.Play();
		}
		if(!defines.isBoostActive && particleSystem.isPlaying)
		{
			particleSystem.Stop();
		}
	}
}
