/*
 * Spawns one platform when it starts, using the shared PlatformManager found by tag to decide
 * which. While the manager's range counter is below 10, it loads a random easy platform and bumps
 * the counter. At exactly 10, it loads a random level-start platform instead.
 */
using UnityEngine;

public class InstatiatePlatforms : MonoBehaviour {

	private PlatformManager _platformManager;
	private GameObject platformManager;
	private bool spawnedPlatform;
	private string[] levelNames;
    public Transform[] positions;

	void Awake(){
		levelNames = new string[12];
        levelNames[0] = "PlatformCastleStart";
        levelNames[1] = "PlatformChessStart";
        levelNames[2] = "PlatformCreamStart";
        levelNames[3] = "PlatformLavaStart";
        levelNames[4] = "PlatformRoadStart";
        levelNames[5] = "PlatformColorsStart";
        levelNames[6] = "PlatformDesertStart";
        levelNames[7] = "PlatformFlyingStart";
        levelNames[8] = "PlatformForestStart";
        levelNames[9] = "PlatformMayaStart";
        levelNames[10] = "PlatformTrailStart";
        levelNames[11] = "PlatformBricksStart";


	}

	void Start () {
		platformManager = GameObject.FindGameObjectWithTag("PlatformManager");
		_platformManager = platformManager.GetComponent<PlatformManager>();
		if(_platformManager.platformRange < 10){

			// The int overload of Random.Range excludes its upper bound, so positions must hold at
			// least one entry and the easy prefabs are numbered 0 to 8.
			int posNumber = Random.Range(0,positions.Length);
			int rand = Random.Range(0,9);
			_platformManager.IncreaseRange();
			Instantiate(Resources.Load("PlatformEasy" + rand), positions[posNumber].position, positions[posNumber].rotation);
			spawnedPlatform = true;

		}else if(_platformManager.platformRange == 10){

			int posNumber = Random.Range(0,positions.Length);
			int rand = Random.Range(0,levelNames.Length);
			// The counter is not bumped here, so each later spawner that sees 10 also spawns a
			// level start.
			Instantiate(Resources.Load(levelNames[rand]), positions[posNumber].position, Quaternion.Euler(270f,0,0));
		}

	}

}
