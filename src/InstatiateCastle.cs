/*
 * Spawns one follow-on platform at a random spawn point and rechecks every 1.1 seconds. Start
 * looks up PlatformManager and launches ResetSearch. ResetSearch waits, clears resetResearch and
 * calls StartSearch, and StartSearch restarts ResetSearch, so the check keeps recurring. Below
 * level 10 it spawns a Castle piece and raises the level. At exactly 10 it spawns a random start
 * piece and calls CleanLevel instead.
 */
using UnityEngine;
using System.Collections;

public class InstatiateCastle : MonoBehaviour
{
	private PlatformManager	_platformManager;
	
	private GameObject	platformManager;

	public Transform[] positions;	// Possible Spawn Points

	private string[]	levelNames;

	private bool	runOnce;
	private bool	resetResearch;

	void Awake()
	{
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

	// Start Level Spawning
	void Start()
	{
		platformManager = GameObject.FindGameObjectWithTag("PlatformManager");
		_platformManager = platformManager.GetComponent<PlatformManager>();
		
		StartCoroutine(ResetSearch());
	}

	void StartSearch()
	{
		if(!resetResearch)
		{
			if(_platformManager.platformLevel < 10 && !runOnce)
			{
				int platSpot = Random.Range(0, positions.Length);
				// Integer Random.Range excludes the upper bound, so this picks 0 to 7; for
				// example, 3 loads "PlatformCastle3" from Resources.
				int platSpawn = Random.Range(0, 8);	
				
				_platformManager.IncreaseLevel();
				
				Instantiate(Resources.Load("PlatformCastle" + platSpawn), positions[platSpot].position, Quaternion.Euler(270,0,0));
				// runOnce is never cleared, so once a piece has spawned, later passes only
				// reschedule themselves.
				runOnce = true;
			}
			else if(_platformManager.platformLevel == 10 && !runOnce)
			{
				int platSpot = Random.Range(0, positions.Length);
				int platSpawn = Random.Range(0, levelNames.Length);
				
				Instantiate(Resources.Load(levelNames[platSpawn]), positions[platSpot].position, Quaternion.Euler(270,0,0));
				_platformManager.CleanLevel();
				runOnce = true;
			}
			
			StartCoroutine(ResetSearch());
			resetResearch = true;
		}
	}

	IEnumerator ResetSearch()
	{
		yield return new WaitForSeconds(1.1f);
		resetResearch = false;
		
		StartSearch();
	}
}
