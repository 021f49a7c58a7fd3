/*
 * Holds the counters the spawners share. DecreaseRange counts decreaseLevels from 10 down to 0
 * over ten calls, and the eleventh call resets platformLevel to 0 and decreaseLevels to 10. A
 * value set outside 0 to 10 makes DecreaseRange do nothing.
 */
using UnityEngine;
using System.Collections;

public class PlatformManager : MonoBehaviour {
	public int platformRange;
	public int platformLevel;
	public int decreaseLevels = 10;

	public void IncreaseRange(){
		platformRange++;
	}
	public void DecreaseRange(){
		if(decreaseLevels > 0 && decreaseLevels <= 10){
			decreaseLevels--;
		}else if(decreaseLevels == 0){
			platformLevel = 0;
			decreaseLevels = 10;
		}
	}
	public void IncreaseLevel(){
		platformLevel++;
	}
	public void CleanLevel(){
		platformLevel = 99;
	}

	IEnumerator ResetLevelRange () {
		yield return new WaitForSeconds(10f);
		platformLevel = 0;
	}
}
