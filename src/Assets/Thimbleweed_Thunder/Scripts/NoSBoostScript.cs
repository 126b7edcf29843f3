using UnityEngine;

//! Marks a NOS pickup: the bike takes it for 10 more nitro
public class NoSBoostScript : MonoBehaviour {
}
