/*
 * Spawns one road piece or level start, chosen by the shared PlatformManager's level counter.
 * Start launches ResetSearch, which waits 1.1 s and then calls StartSearch. StartSearch spawns
 * only on the first call that finds a matching level, then relaunches the coroutine, so the check
 * repeats every 1.1 s while the object lives.
 */
using UnityEngine;
using System.Collections;

public class InstatiateRoad : MonoBehaviour {

	private GameObject platformManager;
	private PlatformManager _platformManager;
	public Transform[] positions; 
	private bool runOnce;
	private bool resetResearch;
	private string[] levelNames;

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
		StartCoroutine(ResetSearch());


	}

	void StartSearch () {
		if(!resetResearch){
			// Below 10, a random piece from PlatformRoad0 to PlatformRoad7 is spawned and the
			// counter advances, so level 3 becomes 4.
			if(_platformManager.platformLevel < 10 && runOnce == false){

				int posNumber = Random.Range(0,positions.Length);
				int rand = Random.Range(0,8);
				_platformManager.IncreaseLevel();
				Instantiate(Resources.Load("PlatformRoad" + rand), positions[posNumber].position, Quaternion.Euler(270f,0,0));
				runOnce = true;

			}else if(_platformManager.platformLevel == 10 && runOnce == false){

				int posNumber = Random.Range(0,positions.Length);
				int rand = Random.Range(0,levelNames.Length);
				Instantiate(Resources.Load(levelNames[rand]), positions[posNumber].position, Quaternion.Euler(270f,0,0));
				// CleanLevel parks the counter at 99, which matches neither branch in any spawner
				// until something resets it.
				_platformManager.CleanLevel();
				runOnce = true;

			}

			StartCoroutine(ResetSearch());
			// StartCoroutine runs ResetSearch only up to its wait, so this flag is set before the
			// next StartSearch call.
			resetResearch = true;

		}
		
	}

	IEnumerator ResetSearch () {
		yield return new WaitForSeconds(1.1f);
		resetResearch = false;
		StartSearch ();
	}
}
