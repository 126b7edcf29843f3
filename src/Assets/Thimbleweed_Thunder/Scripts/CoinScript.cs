using UnityEngine;

//! A coin: the score it gives when the bike takes it
public class CoinScript : MonoBehaviour {
	public int pointValue;
}
