using UnityEngine;

public class SwipeDetection : MonoBehaviour {
	// Swipe ReconSys 
	// A simple system that detects a swipe based on an assumed
	// starting touch position, a time limit, and distances in the x and y axis.
	
	// vars for recognising the swipe.
	
	private float startTime;
	private Vector2 startPos;
	private bool couldBeSwipe;
	public float maxSwipeTime;
	
	// function for recognising swipe, based on start position(where the user
	// presses down on the touch device), time taken since start, and the distance in
	// x and y axis.
	
	// return value is the direction of the swipe as a string value.
	
	public string CheckSwipe() {
		if(Input.touchCount > 0){
			// Only the first touch is examined.
			Touch touch = Input.touches[0];
			
			// Must be called every frame, or the Began phase is missed and an older start position
			// is used.
			switch (touch.phase) {
			//when the user first starts a touch
			case TouchPhase.Began:
				//the touch is at the start of the swipe.
				couldBeSwipe = true;
				startPos = touch.position;
				startTime = Time.time;
				break;
				
			case TouchPhase.Ended:
				//the touch has ended, so test the time and distance to see whether it was a swipe.
				float swipeTime = Time.time - startTime;
				// Duration is in seconds, compared against maxSwipeTime.
				if (couldBeSwipe && (swipeTime < maxSwipeTime)) {
					// Under 50 px horizontally, the swipe is treated as vertical and only upward
					// movement is reported. Example: (100,100) to (130,200) gives swipeUp, and to
					// (300,120) gives swipeRight.
					if (Mathf.Abs(touch.position.x - startPos.x) < 50) {
						//horizontal component too small, so check vertical component
						if (Mathf.Abs(touch.position.y - startPos.y) > 50) {
							if (startPos.y < touch.position.y) {
								return "swipeUp";
							}
						}
					}
					
					else {
						//return whether the swipe was left or not.
						if (touch.position.x < startPos.x) {
							return "swipeLeft";
						} 
						return "swipeRight";
					}
				}
				break;
			}
		}
		
		// Also returned for taps, downward swipes and touches still in progress.
		return "noSwipe"; //default return value.
	}
}
