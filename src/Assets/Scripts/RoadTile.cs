using UnityEngine;

/// <summary>
/// One pooled road segment. While the game runs, its pivot slides toward -z each physics step.
/// In-use tiles share the job of triggering coin spawns.
/// </summary>
public class RoadTile : MonoBehaviour
{
    // This is NOT a obstacle script, he uses this to make sure he generates the obstacles
    // when they are appropriate for his lane, and without conflicting with other scripts.

    /*
        The "pivot point" is the rotation point of the end of the road, and it's attached to the starting position of the next road,
        this way every road can have different styles and incline.
     */
    public Transform pivotPoint;
    public Transform actualRoad;
    /*
        "End Point" is the ending of the road and will be used as the pivot point on the next road.
     */
    public Transform endPoint;          //Specific of the tile

    /*
       reference to the generator object
     */
    public RoadGenerator myParent;
    /*
        Head position in the array holding the previous roads.
     */
    public int positionInArray;
    /*
        Position on X/Y of the road 
     */
    private int xPos;
    private int zPos;                   //Logic vars
    /*
         Array of holders of car obstacles.
     */
    public GameObject[] obstacleHolder;
    /*
        Reference to the next road.
     */
    public GameObject nextRoad;
    /*
        Define if it is in use or not.
     */
    public bool isInUse;                //Logic vars

    private bool genCoins;

    public GameObject[] coinPrefabs = new GameObject[3];

    private string[] coinsForm = { "F1", "F2", "F3", "F4"};

    /*
        Define if this Road is the First one.
     */
    public enum RoadType
    {
        Beggining = 0,
        Transition = 1,
        Special = 2,
        Standard = 3
    }
    public RoadType roadType;


    void Awake()
    {
        // One slot per lane, indexed by ReturnObstacleHolderPosition.
        obstacleHolder = new GameObject[4];
        // Every tile's Awake resets the shared coin distance mark to 0.
        defines.lastCoinsGen = 0f;
        coinPrefabs[0] = Resources.Load("Prefabs/Bonuses/coinPrefab1") as GameObject;
        coinPrefabs[1] = Resources.Load("Prefabs/Bonuses/coinPrefab2") as GameObject;
        coinPrefabs[2] = Resources.Load("Prefabs/Bonuses/coinPrefab3") as GameObject;
        
    }

    void Start()
    {
        genCoins =false;
    }

    /*
        returns the correct position in the arrayHolder.
     */
    private int ReturnObstacleHolderPosition(float laneX)
    {
        // Lane x is multiplied by ten and rounded to avoid float equality, so -7.1 becomes -71.
        // Any other value falls back to slot 0.
        switch (Mathf.RoundToInt(laneX * 10))
        {
            case -71:
                return 0;
            case -27:
                return 1;
            case 27:
                return 2;
            case 71:
                return 3;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Picks a random lane. If that lane's holder is empty, it returns false with debugX on that
    /// lane. Otherwise it returns false on the lowest empty lane, and true only when all four
    /// holders are filled.
    /// </summary>
    private bool CheckObstacleAvailability(ref float debugX)//this is a eye candy method
    {
        bool areAllAvailable = false;
        switch(Random.Range(0,4))
        {
            case 0:
                debugX = -7.1f;
                if (obstacleHolder[0] != null)
                    areAllAvailable = true;
                else
                    return false;
                break;
            case 1:
                debugX = -2.7f;
                if (obstacleHolder[1] != null)
                    areAllAvailable = true;
                else
                    return false;
                break;
            case 2:
                debugX = 2.7f;
                if (obstacleHolder[2] != null)
                    areAllAvailable = true;
                else
                    return false;
                break;
            case 3:
                debugX = 7.1f;
                if (obstacleHolder[3] != null)
                    areAllAvailable = true;
                else
                    return false;
                break;
        }
        if (areAllAvailable)
        {
            for(int x = 0; x < 4; x++)//checking for incoming Obstacles behind
            {
                if(obstacleHolder[x] == null)
                {
                    switch(x)
                    {
                        case 0:
                            debugX = -7.1f;
                            return false;
                        case 1:
                            debugX = -2.7f;
                            return false;
                        case 2:
                            debugX = 2.7f;
                            return false;
                        case 3:
                            debugX = 7.1f;
                            return false;
                    }
                }
            }
        }
        return true;
    }
    

    private void instantiateCoins(int type, int lane)
    {
        // Five columns including the centre 0. The lane argument indexes into this array.
        float[] lanePositions = new float[] { -7.1f, -2.7f, 0, 2.7f, 7.1f };

        GameObject holder = new GameObject();
        // The pattern starts 70 to 99 units ahead. Rows are 8 apart, so five rows span 32 units.
        zPos = Random.Range(70, 100);
        holder.transform.localPosition = new Vector3(0, 0, zPos);

        switch (type)
        {
            case 0://Line
                for (int i = 0; i <= 4; i++)
                {
                    GameObject temp = Instantiate(coinPrefabs[Random.Range(0, 3)], new Vector3(lanePositions[lane], 0.6f, zPos + 8 * i), Quaternion.identity) as GameObject;
                    temp.transform.parent = holder.transform;
                }
                break;
            case 1://right triangle
                // Starts one column right of lane, steps left twice, then steps back. Lane 1 gives
                // x 0, -2.7, -5.4, -2.7, 0.
                float coinX = lanePositions[lane + 1];
                for (int i = 0; i <= 4; i++)
                {
                    GameObject temp = Instantiate(coinPrefabs[Random.Range(0, 3)], new Vector3(coinX, 0.6f, zPos + 8 * i), Quaternion.identity) as GameObject;
                    temp.transform.parent = holder.transform;
                    if (i < 2)
                    {
                        coinX -= 2.7f;
                    }
                    else
                    {
                        coinX += 2.7f;
                    }
                }
                break;

            case 2://left triangle
                // Mirror of the right triangle: lane 2 gives x 2.7, 5.4, 8.1, 5.4, 2.7.
                coinX = lanePositions[lane + 1];
                for (int i = 0; i <= 4; i++)
                {
                    GameObject temp = Instantiate(coinPrefabs[Random.Range(0, 3)], new Vector3(coinX, 0.6f, zPos + 8 * i), Quaternion.identity) as GameObject;
                    temp.transform.parent = holder.transform;
                    if (i < 2)
                    {
                        coinX += 2.7f;
                    }
                    else
                    {
                        coinX -= 2.7f;
                    }
                }
                break;

            case 3://star
                // Rows hold 1, 3, 5, 3, 1 coins centred on x 0, 13 coins in all. Each row starts
                // at -2.7 times half its count, rounded down.
                float counter = 1;
                coinX = 0;
                for (int i = 0; i<5; i++)
                {
                    for (int j = 0; j < counter; j++)
                    {
                        GameObject temp = Instantiate(coinPrefabs[Random.Range(0, 3)], new Vector3(coinX, 0.6f, zPos + 8 * i), Quaternion.identity) as GameObject;
                        temp.transform.parent = holder.transform;
                        coinX += 2.7f;
                    }
                    if (i < 2)
                    {
                        counter += 2;
                    }
                    else
                    {
                        counter -= 2;
                    }
                    coinX = -2.7f * Mathf.Floor(counter / 2);
                }
                break;
        }
        holder.AddComponent("MoveCoins");
    }

    private void addCoins()
    {
        // Pattern type: 0 line, 1 right triangle, 2 left triangle, 3 star.
        int type = Random.Range(0, 4);
        switch (type)
        {
            case 0:
                int lane = Random.Range(0, 5);
                instantiateCoins(type, lane);
                break;
            case 1:
                // Range(1, 2) is always 1, and Range(2, 2) below returns 2. This keeps lane + 1
                // within the five columns.
                lane = Random.Range(type, 2);
                instantiateCoins(type, lane);
                break;
            case 2:
                lane = Random.Range(type, 2);
                instantiateCoins(type, lane);
                break;
            case 3:
                instantiateCoins(type, 0);
                break;
        }
    }
    void Update()
    {
         //////
        /// Add coins
        if (defines.stopGame)
        {
            if (isInUse)
            {
                // Coins spawn only from in-use tiles, outside the Menu level, and at least 150
                // distance units after the last spawn. The first tile past the mark claims the
                // spawn by moving lastCoinsGen, so tiles updating after it in the same frame see
                // the gap closed.
                if (!genCoins && defines.distanceTraveled > defines.lastCoinsGen + 150f && Application.loadedLevelName != "Menu")
                {
                    genCoins = true;
                    defines.lastCoinsGen = defines.distanceTraveled;
                }
            }

            // A claimed spawn waits here until defines.noCars is set.
            if (genCoins &&  defines.noCars)
            {
                addCoins();
                genCoins = false;
            }
        }
    }

    void FixedUpdate()
    {
        if (defines.stopGame)
        {
            if (!defines.pause)
            {
                pivotPoint.Translate(0, 0, -defines.speed);
                // Each enabled tile adds speed times 0.1 per step, so distanceTraveled grows with
                // the number of enabled tiles. At speed 0.45 that is 0.045 per tile.
                defines.distanceTraveled += defines.speed*0.1f;
            }
        }
    }

}
