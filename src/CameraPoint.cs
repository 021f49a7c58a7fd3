/*
 * Toggles the object's rotation between a tilted (23.7, 23.7, 0) view and no rotation, through
 * either ChangeCameraPosition or the C key.
 */
using UnityEngine;

public class CameraPoint : MonoBehaviour {
	
	private Transform _cameraPoint;
	private bool goThirdDim;
	private bool goSecondDim;
	bool isThirdDimension = true;

	void Awake () {
		_cameraPoint = GetComponent<Transform>();	
	}

	public void ChangeCameraPosition () {
		if(isThirdDimension){
			goSecondDim = true;
			goThirdDim = false;
			isThirdDimension = false;
		}else {
			goThirdDim = true;
			goSecondDim = false;
			isThirdDimension = true;
		}

	}
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown("c")){
			if(isThirdDimension){
				goSecondDim = true;
				goThirdDim = false;
				isThirdDimension = false;
			}else {
				goThirdDim = true;
				goSecondDim = false;
				isThirdDimension = true;
			}
		}

		if(goThirdDim){
			Quaternion desiredRotation = Quaternion.Euler(23.7f, 23.7f, 0f);
			// Slerp clamps its factor of 10 to 1, so the rotation is set straight to the target on
			// every frame while the flag is on.
			transform.rotation = Quaternion.Slerp(transform.rotation, desiredRotation, 10f);
		}
		else if(goSecondDim){
			Quaternion desiredRotation1 = Quaternion.identity;
            transform.rotation = Quaternion.Slerp(transform.rotation, desiredRotation1, 10f);
		}
		
	}
}
