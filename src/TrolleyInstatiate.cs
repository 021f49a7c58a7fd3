using UnityEngine;

public class TrolleyInstatiate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The trolley is spawned turned 180 degrees about Y relative to the world, not to this
		// object.
		Instantiate(Resources.Load("Trolley"), this.transform.position, Quaternion.Euler(0,180f,0));
	}
}
