/*
 * Awards a coin when an object whose name contains "Bike" enters the trigger. The value is added
 * to the saved "coins" total and shown as floating text, a sound flag is set, and the coin is
 * destroyed.
 */
using UnityEngine;

public class CoinCollision : MonoBehaviour {
	
	private int coinValue;
	
	// Use this for initialization
	void Start () {
		// The character eight places from the end of the name must be a digit; e.g. 3 gives 150. A
		// shorter name or a non-digit throws.
		coinValue = 50 * int.Parse(name.Substring(name.Length - 8, 1));
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.name.Contains("Bike"))
		{
			defines.playGetCoin = true;
			int coins = PlayerPrefs.GetInt("coins", 0);
			int score = PlayerPrefs.GetInt("score", 0);
			coins += coinValue;
			score += coinValue;
			PlayerPrefs.SetInt("coins", coins);
			GameObject floatingText = Instantiate(Resources.Load("Prefabs/Bonuses/FloatingTexture")) as GameObject;
			floatingText.GetComponent<FloatingTextScript>().SetText(coinValue);
			Destroy(gameObject);
		}
	}
}
