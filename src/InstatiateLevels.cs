/*
 * Spawns a single platform once, at start, at a random spawn point, chosen by the shared
 * PlatformManager's platformRange.
 */
using UnityEngine;

public class InstatiateLevels : MonoBehaviour
{
	private PlatformManager	_platformManager;

	private GameObject	platformManager;
	
	private bool	spawnedPlatform;

	public Transform[] positions;	// Possible Spawn Points

	private string[]	levelNames;


	void Awake()
	{
		levelNames = new string[5];
		levelNames[0] = "PlatformCastleStart";
		levelNames[1] = "PlatformChessStart";
		levelNames[2] = "PlatformCreamStart";
		levelNames[3] = "PlatformLavaStart";
		levelNames[4] = "PlatformRoadStart";
	}

	// Start Level Spawning
	void Start()
	{
		platformManager = GameObject.FindGameObjectWithTag("PlatformManager");
		_platformManager = platformManager.GetComponent<PlatformManager>();
		
		// Below range 5 it raises the range and spawns an easy piece. At exactly 5 it spawns a
		// random start piece, and above 5 it spawns nothing.
		if(_platformManager.platformRange < 5)
		{
			int platSpot = Random.Range(0, positions.Length);
			// Integer Random.Range excludes the upper bound, so this picks 0 to 7; for example, 2
			// loads "PlatformEasy2".
			int platSpawn = Random.Range(0, 8);

			_platformManager.IncreaseRange();

			// Easy pieces take the chosen spawn point's own rotation.
			Instantiate(Resources.Load("PlatformEasy" + platSpawn), positions[platSpot].position, positions[platSpot].rotation);
			spawnedPlatform = true;
		}
		else if(_platformManager.platformRange == 5)
		{
			int platSpot = Random.Range(0, positions.Length);
			int platSpawn = Random.Range(0, levelNames.Length);
			
			// Start pieces use a fixed 270-degree X rotation instead, and the range is left
			// unchanged.
			Instantiate(Resources.Load(levelNames[platSpawn]), positions[platSpot].position, Quaternion.Euler(270,0,0));
		}
	}
}
