using UnityEngine;

public class IntersectionTile : MonoBehaviour {
	
	public bool hasLeft;//use for transitions that ocupies 2 lanes
	public bool hasRight;//use for transitions that ocupies 2 lanes
	public Transform endLeft;//start of the left lane
	public Transform endRight;//start of the right lane
	public Transform pivotPoint;//end lane pivot
	public Transform rotationPoint;//rotation reference at start
	public RoadTile leftRoad;//road reference of left lane
	public RoadTile rightRoad;//road reference of right lane
	public int counter;//counter of how long this transitions was hidden
	
	void Awake(){
	}
	
	void Update () {
		// The tile is destroyed once Counter has run 16 times, that is, once the hide count passes
		// 15.
		if (counter>15){
			Destroy(gameObject);
		}
	}

	void FixedUpdate(){
		// Moves by defines.speed each physics step, the same rate RoadTile pivots use.
		rotationPoint.Translate(0,0,-defines.speed);
	}
	
	void Counter(){
		counter++;
	}
}
