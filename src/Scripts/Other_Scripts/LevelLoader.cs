/*
 * Spawns the bike prefab named by defines.bikeToLoad, or a default name when unset, then links it
 * to the camera and nitro script and removes itself.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

	public CameraHandler cameraRef;
	public ScreenOverlay screenRef;
	public GameObject carRef;
	private void Awake()
	{
		if(defines.bikeToLoad == null)
		{
			defines.bikeToLoad = "Bike_black_000";
		}
		carRef = Instantiate(Resources.Load("Prefabs/Motorcicles/" + defines.bikeToLoad)) as GameObject;
		
		cameraRef.carRef = carRef.transform;
		carRef.GetComponent<NitroScript>().screenRef = screenRef;
		Destroy(this);
	}
}
