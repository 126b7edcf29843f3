/*
 * Builds an endless road from a fixed set of reusable tiles and spawns pooled traffic cars on it.
 * The tiles form a chain linked through RoadTile.nextRoad, running from firstRoad to lastRoad.
 * AddToEnd appends tiles at the tail, and CheckFirst frees the head once it is out of sight and
 * past z -130. Freeing a beginning tile appends a new package, and a once-per-second countdown
 * periodically appends scenery transitions. Spawned cars move from defines.unusedCars to
 * defines.usedCars.
 */
using UnityEngine;
using System.Collections;

public class RoadGenerator : MonoBehaviour {

    /// <summary>
    /// Beginning tiles come in groups of three per scenery: indices 0-2 are Fields, 3-5 are Lake
    /// and 6-8 are Mountain, as used by Awake and AddPackage.
    /// </summary>
    public GameObject[] begginingTiles;
    public GameObject[] standardTiles;
    public GameObject[] specialTiles;
    public GameObject[] transitionsTiles;

    private enum Scenary {  Fields, Mountain, Lake };
    private Scenary currentScenary;
    public GameObject firstRoad;
    public GameObject lastRoad;
    public SwipeDetection swipeRef;
    public ControllerScript carRef;
    /// <summary>
    /// Seconds, counted down by CounterTracker, until defines.shouldSpawnNos is raised. It is reset
    /// to a value from 1 to 4 each time.
    /// </summary>
    private int nosCounter;
    private float obstacleCounter;
    /// <summary>
    /// Seconds until AddTransition runs. It is reset to a value from 25 to 34, because the integer
    /// Random.Range excludes its maximum.
    /// </summary>
    private int changeBackGroundCounter;
    public GameObject[] listOfCars;
    public GameObject temp;
    public ObstacleScript[] carsTracker;
    public ObstacleScript tempScript;
    private int carType;
    public Texture detectSwipe;
    public Texture swipeLeft;
    public Texture swipeRight;
    private float lastTime;
    private int random;

	// Initialization, populating the roads.
	void Awake () {
        temp = null;
        nosCounter = UnityEngine.Random.Range(1, 5);
        defines.speed = 0.45f;
        // At speed 0.45, the first car appears after 0.1 to about 2.32 seconds (0.1 + 1/0.45).
        obstacleCounter = UnityEngine.Random.Range(0.1f, 0.1f + 1f / (defines.speed));
        changeBackGroundCounter = UnityEngine.Random.Range(25, 35);
        // Range(1, 4) returns 1, 2 or 3, so each scenery is equally likely. Each case starts the
        // chain with that scenery's first beginning tile as both head and tail.
        switch (UnityEngine.Random.Range(1, 4))
        {
            case 1:
                currentScenary = Scenary.Fields;
                begginingTiles[0].GetComponent<RoadTile>().enabled = true;
                begginingTiles[0].transform.parent = null;
                firstRoad = begginingTiles[0];
                lastRoad = begginingTiles[0];
                firstRoad.GetComponent<RoadTile>().isInUse = true;
                break;
            case 2:
                currentScenary = Scenary.Lake;
                begginingTiles[3].GetComponent<RoadTile>().enabled = true;
                begginingTiles[3].transform.parent = null;
                firstRoad = begginingTiles[3];
                lastRoad = begginingTiles[3];
                firstRoad.GetComponent<RoadTile>().isInUse = true;
                break;
            case 3:
                currentScenary = Scenary.Mountain;
                begginingTiles[6].GetComponent<RoadTile>().enabled = true;
                begginingTiles[6].transform.parent = null;
                firstRoad = begginingTiles[6];
                lastRoad = begginingTiles[6];
                firstRoad.GetComponent<RoadTile>().isInUse = true;
                break;
        }
        firstRoad.transform.position = new Vector3(0, 0, -10);
        // The initial chain is the start tile, one standard tile, then two packages. The packages
        // take the group's second and third beginning tiles, because the first is already the
        // start tile.
        PopulateRoads();
        AddPackage();
        AddPackage();
    }

    void Start()
    {
        this.random = 0;
        carsTracker = new ObstacleScript[listOfCars.Length];
        if (defines.unusedCars.Count > 0)
        {
            defines.unusedCars.Clear();
        }
        defines.usedCars.Clear();
        for (int i = 0; i < listOfCars.Length; i++)
        {
            carsTracker[i] = listOfCars[i].GetComponent<ObstacleScript>();
            defines.unusedCars.Add(listOfCars[i]);
        }
        lastTime = Time.time;
        // carType is the exclusive upper bound for carVariant's random draw: 1-10 in play levels
        // and 1-6 in the Menu scene.
        if (Application.loadedLevelName != "Menu")
        {
            carType = 11;
        }
        else
        {
            carType = 7;
        }
    }

    // Update is called once per frame
    void Update()
    { 
        if (defines.stopGame)
        {
            // The countdowns tick once a second regardless of frame rate. lastTime is set to the
            // current time, so a long frame skips missed ticks rather than catching up.
            if (lastTime + 1 < Time.time)
            {
                CounterTracker();
                lastTime = Time.time;
            }
            if (Time.timeSinceLevelLoad > 0.2f)
                CheckFirst();
            // Exact equality works here because the counter drops by one per tick. It is reset
            // even when AddTransition returns early without changing the scenery.
            if (changeBackGroundCounter == 0)
            {
                AddTransition();
                changeBackGroundCounter = UnityEngine.Random.Range(25, 35);
            }

            // This class only ever sets the flag to true; other scripts consume it.
            if (nosCounter <= 0)
            {
                defines.shouldSpawnNos = true;
                nosCounter = UnityEngine.Random.Range(1, 5);
            }
            ////CAR GENERATION snippet
            ////////////////////////////////
            if (defines.speed != 0 && defines.noCars)
            {
                obstacleCounter -= Time.deltaTime;
                if (obstacleCounter <= 0f)
                {
                    float laneX = 0;
                    switch (UnityEngine.Random.Range(0, 4))
                    {
                        case 0: laneX = -7.1f;
                            break;
                        case 1: laneX = -2.7f;
                            break;
                        case 2: laneX = 2.7f;
                            break;
                        case 3: laneX = 7.1f;
                            break;
                    }
                    int carVariant = UnityEngine.Random.Range(1, carType);
                    // If the pool is empty, obstacleCounter stays at or below zero, so a spawn is
                    // retried every frame until a car returns to unusedCars.
                    if (defines.unusedCars.Count > 0)
                    {
                        random = UnityEngine.Random.Range(0, defines.unusedCars.Count);
                        temp = defines.unusedCars[random];
                        tempScript = temp.GetComponent<ObstacleScript>();
                        // The car is placed 100 units ahead with its rotation reset. It then moves
                        // from the unused list to the used list, so it cannot be picked twice.
                        temp.transform.position = new Vector3(laneX, 0.76f, 100f);
                        temp.transform.rotation = Quaternion.identity;
                        defines.unusedCars.Remove(temp);
                        defines.usedCars.Add(temp);
                        tempScript.enabled = true;
                        tempScript.calculateDestination = true;
                        // The next gap depends on the car just spawned. At speed 0.45, a normal
                        // car gives 0.4 to 2.3 seconds (0.3 + 0.9/0.45), and a long car gives 1.9
                        // to about 3.22 seconds (1 + 1/0.45).
                        if (!tempScript.longCar)
                        {
                            obstacleCounter = UnityEngine.Random.Range(0.4f, 0.3f + 0.9f / (defines.speed));
                        }
                        else
                        {
                            obstacleCounter = UnityEngine.Random.Range(1.9f, 1 + 1f / (defines.speed));
                        }
                    }
                }
            }
        }
    }
   
    /// <summary>
    /// Picks a random target scenery and appends the tiles that lead into it. Special tiles are
    /// single shared instances: if a needed one is still in the chain, the method returns and
    /// currentScenary stays unchanged.
    /// </summary>
    private void AddTransition()
    {
        Scenary temp = Scenary.Fields;
        switch (UnityEngine.Random.Range(1, 4))
        {
            case 1:
                temp = Scenary.Fields;
                break;
            case 2:
                temp = Scenary.Mountain;
                break;
            case 3:
                temp = Scenary.Lake;
                break;
        }
        switch(temp)
        {
            // From Lake, Fields is reached through transition tile 0 plus a standard tile. From
            // any other scenery, including Fields itself, special tile 1 is appended.
            case Scenary.Fields:
                if (currentScenary == Scenary.Lake)
                {
                    AddToEnd(transitionsTiles[0]);
                    PopulateRoads();
                }
                else
                {
                    if (specialTiles[1].GetComponent<RoadTile>().isInUse)
                        return;
                    AddToEnd(specialTiles[1]);
                }
                break;
            case Scenary.Lake:
                // Going from Lake to Lake leaves through transition 2, then re-enters through
                // special 0 and transition 1, with standard tiles in between.
                if (currentScenary == Scenary.Lake)
                {
                    if (specialTiles[0].GetComponent<RoadTile>().isInUse)
                        return;
                    AddToEnd(transitionsTiles[2]);
                    PopulateRoads();
                    AddToEnd(specialTiles[0]);
                    AddToEnd(transitionsTiles[1]);
                    PopulateRoads();
                }
                else
                {
                    if (specialTiles[0].GetComponent<RoadTile>().isInUse)
                        return;
                    if (specialTiles[1].GetComponent<RoadTile>().isInUse)
                        return;
                    AddToEnd(specialTiles[1]);
                    AddToEnd(specialTiles[0]);
                    AddToEnd(transitionsTiles[1]);
                    PopulateRoads();
                }
                break;
            case Scenary.Mountain:
                if (currentScenary == temp)
                    return;
                if (specialTiles[1].GetComponent<RoadTile>().isInUse)
                    return;
                AddToEnd(specialTiles[1]);
                break;
        }
        currentScenary = temp;
    }

    IEnumerator sendBack()
    {
        yield return new WaitForSeconds(5f);
        firstRoad.transform.position = new Vector3(0, -1000, 0);
    }
    
    /// <summary>
    /// Recycles at most one head tile per call. Disabling the RoadTile stops its FixedUpdate
    /// scrolling, and clearing isInUse lets the tile be picked again when tiles are appended.
    /// </summary>
    private void CheckFirst()
    {
        RoadTile tile = firstRoad.GetComponent<RoadTile>();
        bool forPackage = false;
        if (tile.actualRoad.renderer.isVisible == false)
        {
            if (firstRoad.transform.position.z < -130)
            {
                tile.enabled = false;
                tile.isInUse = false;
                sendBack();
                if (tile.roadType == RoadTile.RoadType.Beggining)
                    forPackage = true;
                if (tile.nextRoad == null)
                {
                    Debug.LogError("No next road for first road");
                }
                else
                {
                    firstRoad = tile.nextRoad;
                }
            }
        }
        if (forPackage)
            AddPackage();
    }

    private void PopulateRoads()
    {
       AddToEnd(FindFreeTile());
    }

    /// <summary>
    /// Returns the first standard tile not in use, in array order. If every one is in use, it logs
    /// an error and returns null.
    /// </summary>
    private GameObject FindFreeTile()
    {
        foreach(GameObject tile in standardTiles)
        {
            if(tile.GetComponent<RoadTile>().isInUse == false)
            {
                return tile;
            }
        }
        Debug.LogError("Error here!");
        return null;
    }

    /// <summary>
    /// Appends the first free beginning tile from the current scenery's group of three, followed by
    /// a standard tile. If all three are in use, it only logs an error.
    /// </summary>
    private void AddPackage()
    {
        switch(currentScenary)
        {
            case Scenary.Fields:
                if (begginingTiles[0].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[0]);
                    PopulateRoads();
                }
                else if (begginingTiles[1].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[1]);
                    PopulateRoads();
                }
                else if (begginingTiles[2].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[2]);
                    PopulateRoads();
                }
                else Debug.LogError("here Be error");
                break;
            case Scenary.Lake:
                if (begginingTiles[3].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[3]);
                    PopulateRoads();
                }
                else if (begginingTiles[4].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[4]);
                    PopulateRoads();
                }
                else if (begginingTiles[5].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[5]);
                    PopulateRoads();
                }
                else Debug.LogError("here Be error");
                break;
            case Scenary.Mountain:
                if (begginingTiles[6].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[6]);
                    PopulateRoads();
                }
                else if (begginingTiles[7].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[7]);
                    PopulateRoads();
                }
                else if (begginingTiles[8].GetComponent<RoadTile>().isInUse == false)
                {
                    AddToEnd(begginingTiles[8]);
                    PopulateRoads();
                }
                else Debug.LogError("here Be error");
                break;
        }

    }
    /// <summary>
    /// Order matters here: the new tile's pivot is snapped to the current tail's endPoint, and the
    /// tail is linked to it, before lastRoad is reassigned. roadRef is expected not to be in the
    /// chain already.
    /// </summary>
    private void AddToEnd(GameObject roadRef)
    {
        roadRef.GetComponent<RoadTile>().enabled = true;
        roadRef.transform.parent = null;
        roadRef.GetComponent<RoadTile>().pivotPoint.position = lastRoad.GetComponent<RoadTile>().endPoint.position;
        lastRoad.GetComponent<RoadTile>().nextRoad = roadRef;
        roadRef.GetComponent<RoadTile>().isInUse = true;
        lastRoad = roadRef;
    }

    /// <summary>
    /// Called from Update once per second; both counters drop by one on each call.
    /// </summary>
    private void CounterTracker()
    {
        nosCounter -= 1;
        changeBackGroundCounter -= 1;
    }
    
}
