/*
 * On start, shows a Unity ad about 30% of the time when one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsCubeStory : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(Random.value <= 0.3f && Advertisement.IsReady()){
			Advertisement.Show();
		}

	}
}
