/*
 * Counts platforms and picks a random start index from 0 to 12, avoiding an immediate repeat when
 * a new one is chosen.
 */
using UnityEngine;

public class ManagerPlatforms : MonoBehaviour {

	public int platformCount;
	private int previousRandom;
	public int platformPrevious;
	public bool isStart = true;
	public int randomStartPlatform = 12;

	void Start(){
		randomStartPlatform = Random.Range (0, 13);

	}

	public void IsStart(){
		
		isStart = false;

	}

	public void IncreaseCount(){
		platformCount++;
		// The tenth count while isStart is true ends the start phase and restarts counting from 0.
		if (platformCount == 10 && isStart) {
			isStart = false;
			platformCount = 0;
		}
	}

	public void LastRandom(int random){
		platformPrevious = random;
	}

	public void ResetCount(){
		// Up to 11 draws are made; if every one matches the previous index, that repeat is kept.
		previousRandom = randomStartPlatform;
		randomStartPlatform = Random.Range (0, 13);
		if (randomStartPlatform == previousRandom) {
			for (int i = 0; i < 10; i++) {
				randomStartPlatform = Random.Range (0, 13);
				if (randomStartPlatform != previousRandom) {
					break;
				}
			}
		}
		platformCount = 0;
	}

}
