using UnityEngine;

/// <summary>
/// Both Start and Update are empty, so the component has no behaviour.
/// </summary>
public class RotatableGuiItem : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
