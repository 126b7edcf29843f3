using UnityEngine;

//! A traffic car: RoadGenerator takes it from defines.unusedCars, puts it on a lane and sets calculateDestination
public class ObstacleScript : MonoBehaviour {
	public bool longCar;				//!< a truck: the generator leaves a longer gap after it
	public bool calculateDestination;	//!< set by the generator when the car is put on the road
	public Collider hit;				//!< the body: touching it crashes the bike
	public Collider miss;				//!< the wider box on a child: leaving it unhurt is a near miss
	
	private Vector3 destination;
	private bool passed;
	
	void FixedUpdate () {
		if(calculateDestination)
		{
			// the end of the road behind the bike, in its lane
			destination = new Vector3(transform.position.x, transform.position.y, -100f);
			calculateDestination = false;
			passed = false;
			hit.enabled = true;
			if(defines.shouldSpawnNos)
			{
				GameObject nos = Instantiate(Resources.Load("Prefabs/Bonuses/NoSBoost"), transform.position + new Vector3(0, 0, 15f), Quaternion.identity) as GameObject;
				nos.AddComponent("MoveCoins");
				defines.shouldSpawnNos = false;
			}
		}
		if(defines.stopGame && !defines.pause)
		{
			transform.position = Vector3.MoveTowards(transform.position, destination, defines.speed);
			if(!passed && transform.position.z < 4f)
			{
				passed = true;
				if(longCar)
					defines.playTruckPass = true;
				else
					defines.playCarPass = true;
			}
			if(transform.position == destination)
			{
				// a car taken off the road by save me is back in the pool already
				if(defines.usedCars.Remove(gameObject))
					defines.unusedCars.Add(gameObject);
				enabled = false;
			}
		}
	}
}
