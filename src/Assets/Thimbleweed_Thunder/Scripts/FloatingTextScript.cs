using UnityEngine;

//! The "+N" that rises for a second over a coin or a near miss, then goes
public class FloatingTextScript : MonoBehaviour {
	public GUIStyle textStyle;
	private string text = string.Empty;
	private float startTime;
	private float rise;
	
	public void SetText(int value)
	{
		text = "+" + value;
		startTime = Time.time;
		rise = 0;
	}
	
	void Update () {
		rise += Time.deltaTime * 100f;
		if(Time.time - startTime > 1f)
			Destroy(gameObject);
	}
	
	void OnGUI () {
		GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50 - rise, 100, 50), text, textStyle);
	}
}
