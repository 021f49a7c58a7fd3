/*
 * Spawns one trail piece, trail end or level start, chosen by the shared PlatformManager's level
 * counter, and rechecks every 1.1 s through ResetSearch. From a counter of 0, successive spawners
 * place nine trail pieces at levels 0 to 8, then the trail end at 9, then a random level start at
 * 10. After the level start, the counter is parked at 99.
 */
using UnityEngine;
using System.Collections;

public class InstatiateTrolley : MonoBehaviour {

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
			if(_platformManager.platformLevel < 9 && runOnce == false){

				int posNumber = Random.Range(0,positions.Length);
				// The trail prefabs are numbered 0 to 9, since the int overload of Random.Range
				// excludes its upper bound.
				int rand = Random.Range(0,10);
				_platformManager.IncreaseLevel();
				Instantiate(Resources.Load("PlatformTrail" + rand), positions[posNumber].position, Quaternion.Euler(270f,0,0));
				runOnce = true;

			}else if(_platformManager.platformLevel == 9 && runOnce == false){

				int posNumber = Random.Range(0,positions.Length);
				// Advancing the counter to 10 here lets the next spawner take the level-start
				// branch.
				_platformManager.IncreaseLevel();
				Instantiate(Resources.Load("PlatformTrailEnd"), positions[posNumber].position, Quaternion.Euler(270f,0,0));
				runOnce = true;

			}else if(_platformManager.platformLevel == 10 && runOnce == false){

				int posNumber = Random.Range(0,positions.Length);
				int rand = Random.Range(0,levelNames.Length);

				Instantiate(Resources.Load(levelNames[rand]), positions[posNumber].position, Quaternion.Euler(270f,0,0));
				_platformManager.CleanLevel();
				runOnce = true;

			}

			StartCoroutine(ResetSearch());
			resetResearch = true;

		}
		
	}

	IEnumerator ResetSearch () {
		// Each pass clears the guard and rechecks; runOnce keeps any later pass from spawning
		// again.
		yield return new WaitForSeconds(1.1f);
		resetResearch = false;
		StartSearch ();
	}
}
