/*
 * Spawns the next level section at one of three child anchor points, choosing which prefab to load
 * from a shared ManagerPlatforms. Start gathers the anchors and finds the manager, then calls
 * UpdateInstatiate once. UpdateInstatiate reads the manager's platformCount and isStart to choose
 * between the easy set and one of thirteen themed sets, then calls the matching spawner. Each
 * spawner draws a number, records it with LastRandom, bumps the count with IncreaseCount, then
 * loads a prefab by name from Resources. The section marked as last keeps calling UpdateInstatiate
 * through a two-second coroutine until the count changes.
 */
using UnityEngine;
using System.Collections;

public class InstatiateRandPlat : MonoBehaviour {

	/// <summary>
	/// Filled from children named "Top", "Mid" and "Bottom"; a missing one leaves a null slot that
	/// throws when picked.
	/// </summary>
	private Transform[] positions = new Transform[3];
	/// <summary>
	/// Every section shares this manager, so the count, previous number and theme it holds form the
	/// one state that links one spawn to the next.
	/// </summary>
	private ManagerPlatforms _platformmanager;
	/// <summary>
	/// Public, so it can also be set from the inspector; when true, UpdateInstatiate starts the
	/// polling coroutine while the count is 10.
	/// </summary>
	public bool lastPlatform;
	private int lastRandom;

	void Start () {

		// Enumerating a Transform visits only its direct children. Names must match exactly, and
		// if two children share a name the later one takes the slot.
		foreach (Transform childPos in this.gameObject.transform) {
		
			if (childPos.name == "Top") {
				positions [0] = childPos;
			}

			if (childPos.name == "Mid") {
				positions [1] = childPos;
			}

			if (childPos.name == "Bottom") {
				positions [2] = childPos;
			}
				
		}

		// Throws if no object carries the "ManagerPlatform" tag or that object has no
		// ManagerPlatforms component.
		GameObject _platform = GameObject.FindGameObjectWithTag ("ManagerPlatform");
		_platformmanager = _platform.GetComponent<ManagerPlatforms> ();

		// Marks the tenth section of a run so it keeps polling until the counter is reset.
		if (_platformmanager.platformCount == 10 && !_platformmanager.isStart) {
			lastPlatform = true;
		}

		// Start runs once per object, so without polling each section triggers one spawn at most.
		UpdateInstatiate ();

	}

	public void UpdateInstatiate(){
		
		// A nonzero "SaveMe" skips the easy start sections and goes straight to themed ones.
		int saveSystem = PlayerPrefs.GetInt ("SaveMe");

		// This check runs on every call, polling calls included, so IsStart is called again each
		// time while the saved value is nonzero.
		if (saveSystem != 0) {
			_platformmanager.IsStart ();
		}

		// The first ten sections come from the easy set; IncreaseCount then clears isStart and
		// sets the count back to 0.
		if (_platformmanager.platformCount < 10 && _platformmanager.isStart){
			// Both branches need a count below 10, so a count of exactly 10 spawns nothing here
			// and falls through to the polling check.
			StartPlatformInstatiate ();
		} else if (_platformmanager.platformCount < 10 && !_platformmanager.isStart) {

			// Picks the theme from randomStartPlatform, range 0 to 12, one method per theme.
			if (_platformmanager.randomStartPlatform == 0) {
				// The value matches at most one branch, so at most one spawner runs. A value
				// outside 0 to 12 matches none, spawns nothing and leaves the count unchanged.
				FlyingPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 1) {
				BrickPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 2) {
				CastlePlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 3) {
				ChessPlatformInstatiate ();
			}
				
			if (_platformmanager.randomStartPlatform == 4) {
				ColorsPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 5) {
				CreamPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 6) {
				DesertPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 7) {
				LavaPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 8) {
				MayaPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 9) {
				RoadPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 10) {
				ForestPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 11) {
				TrolleyPlatformInstatiate ();
			}

			if (_platformmanager.randomStartPlatform == 12) {
				CavePlatformInstatiate ();
			}

		}

		// The last section rechecks every 2 seconds until ResetCount makes the count drop, then
		// stops polling.
		if (_platformmanager.platformCount == 10 && lastPlatform) {
			// Example: the count is 10, so Autoupdate waits 2 seconds and calls this method again.
			// If the count is still 10 it schedules another wait. Once it is below 10, a section
			// spawns and the count moves off 10, so the else branch clears the flag.
			StartCoroutine (Autoupdate ());
		} else if (_platformmanager.platformCount != 10 && lastPlatform) {
			// Clearing the flag here stops any further Autoupdate calls from this section.
			lastPlatform = false;
		}
			
	}

	private void StartPlatformInstatiate(){
		
		// With three slots this gives 0, 1 or 2, one each for Top, Mid and Bottom.
		int randomPos = Random.Range (0, positions.Length);
		// Easy sections are numbered 0 to 8; the upper bound of Random.Range with ints is
		// excluded.
		int randomPlatform = Random.Range (0, 9);

		// Tries up to ten more draws to avoid repeating the previous section; a repeat can still
		// get through.
		if (randomPlatform == _platformmanager.platformPrevious) {
			// Example: with nine sections, each draw repeats the previous number with chance 1 in
			// 9, so a repeat gets past all eleven draws only rarely.
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 9);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		// Recorded and counted before spawning, so the spawned section sees the updated count.
		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		// Example: a draw of 4 loads "PlatformEasy4". Easy sections take the anchor's own
		// rotation, unlike the themed ones.
		Instantiate(Resources.Load ("PlatformEasy" + randomPlatform), positions[randomPos].position, positions[randomPos].rotation);

	}


	private void FlyingPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		// Flying sections are numbered 0 to 9.
		int randomPlatform = Random.Range (0, 10);

		// platformPrevious is one value shared by the easy and themed sets, so a number drawn in
		// one set also blocks the same number at the start of the next.
		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 10);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		// The first section of a theme always uses that theme's start prefab, whatever the draw.
		if (_platformmanager.platformCount == 1) {
			// All themed prefabs are turned 270 degrees on X to match how they were built.
			Instantiate(Resources.Load ("PlatformFlyingStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			// Example: a draw of 7 at a count above 1 loads "PlatformFlying7".
			Instantiate(Resources.Load ("PlatformFlying" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void BrickPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range (0, 10);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 10);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as the flying set, with ten numbered brick sections.
			Instantiate(Resources.Load ("PlatformBricksStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			// Example: a draw of 3 loads "PlatformBricks3".
			Instantiate(Resources.Load ("PlatformBricks" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void CastlePlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		// Castle, Chess, Cream, Lava and Road have eight numbered sections, 0 to 7; the other
		// themes have ten.
		int randomPlatform = Random.Range (0, 8);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 8);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			Instantiate(Resources.Load ("PlatformCastleStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			// With eight sections the draw stays in 0 to 7, so a "PlatformCastle8" or
			// "PlatformCastle9" is never requested.
			Instantiate(Resources.Load ("PlatformCastle" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void ChessPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range (0, 8);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 8);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as castle, with eight numbered chess sections.
			Instantiate(Resources.Load ("PlatformChessStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformChess" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void ColorsPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 10);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 10);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as flying, with ten numbered colour sections.
			Instantiate(Resources.Load ("PlatformColorsStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformColors" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void CreamPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 8);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 8);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as castle, with eight numbered cream sections.
			Instantiate(Resources.Load ("PlatformCreamStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformCream" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}


	}

	private void DesertPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 10);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 10);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as flying, with ten numbered desert sections.
			Instantiate(Resources.Load ("PlatformDesertStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformDesert" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void LavaPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 8);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 8);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as castle, with eight numbered lava sections.
			Instantiate(Resources.Load ("PlatformLavaStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformLava" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void MayaPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 10);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 10);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as flying, with ten numbered maya sections.
			Instantiate(Resources.Load ("PlatformMayaStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformMaya" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void RoadPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 8);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 8);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as castle, with eight numbered road sections.
			Instantiate(Resources.Load ("PlatformRoadStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformRoad" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void ForestPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 10);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 10);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as flying, with ten numbered forest sections.
			Instantiate(Resources.Load ("PlatformForestStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformForest" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void TrolleyPlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 10);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 10);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		// Trolley alone has a fixed end piece at count 10, so its run opens and closes on set
		// pieces.
		if (_platformmanager.platformCount == 1) {
			// The trolley theme loads prefabs whose names begin "PlatformTrail", not
			// "PlatformTrolley".
			Instantiate(Resources.Load ("PlatformTrailStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else if (_platformmanager.platformCount == 10) {
			// Example: a call at count 9 raises it to 10 and loads "PlatformTrailEnd". The drawn
			// number is recorded but not used.
			Instantiate(Resources.Load ("PlatformTrailEnd"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			// Counts 2 to 9 give numbered sections, for example "PlatformTrail5".
			Instantiate(Resources.Load ("PlatformTrail" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	private void CavePlatformInstatiate(){

		int randomPos = Random.Range (0, positions.Length);
		int randomPlatform = Random.Range  (0, 10);

		if (randomPlatform == _platformmanager.platformPrevious) {
			for (int i = 0; i < 10; i++) {
				randomPlatform = Random.Range (0, 10);
				if (randomPlatform != _platformmanager.platformPrevious) {
					break;
				}
			}
		}

		_platformmanager.LastRandom (randomPlatform);
		_platformmanager.IncreaseCount ();

		if (_platformmanager.platformCount == 1) {
			// Same flow as flying, with ten numbered cave sections.
			Instantiate(Resources.Load ("PlatformCaveStart"), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

		else {
			Instantiate(Resources.Load ("PlatformCave" + randomPlatform), positions[randomPos].position, Quaternion.Euler(270,0,0));
		}

	}

	/// <summary>
	/// Polls again after 2 seconds while this is the last section.
	/// </summary>
	IEnumerator Autoupdate(){

		// The two-second gap sets how often the last section checks whether the count has dropped
		// from 10.
		yield return new WaitForSeconds (2f);
		UpdateInstatiate ();

	}

	IEnumerator DelayPlatformInst(){

		// Waits 0.05 seconds, then runs the same update step that Autoupdate runs.
		yield return new WaitForSeconds (0.05f);
		UpdateInstatiate ();

	}

}
