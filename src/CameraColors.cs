/*
 * Fades the camera's solid background from one color to another picked at random from sixteen
 * inspector-set colors. ChangeColor picks an index, makes the previous target the fade's starting
 * color and starts a timed fade. FixedUpdate then blends between the two colors until the set
 * duration has passed.
 */
using UnityEngine;

public class CameraColors : MonoBehaviour {

	public Camera camera;
	public Color currentColor = Color.red;
	public Color newColor = Color.red;
	public Color color0 = Color.red;
	public Color color1 = Color.blue;
	public Color color2 = Color.blue;
	public Color color3 = Color.blue;
	public Color color4 = Color.blue;
	public Color color5 = Color.blue;
	public Color color6 = Color.blue;
	public Color color7 = Color.blue;
	public Color color8 = Color.blue;
	public Color color9 = Color.blue;
	public Color color10 = Color.blue;
	public Color color11 = Color.blue;
	public Color color12 = Color.blue;
	public Color color13 = Color.blue;
	public Color color14 = Color.blue;
	public Color color15 = Color.blue;
	public float timeTakenDuringLerp = 1f;
	public float distanceToMove = 10f;
	private bool _isLerping;
	private Vector3 _startPosition;
	private Vector3 _endPosition;
	private float _timeStartedLerping;
	private int storedValue;
	private int randomValue;



	void Start () {
		// The background color only shows when the camera clears to a solid color, so the blend
		// below depends on this setting.
		camera.clearFlags = CameraClearFlags.SolidColor;
	}

	public void ChangeColor () {
		// The int overload of Random.Range excludes 16, giving 0 to 15. One redraw makes repeating
		// the last index less likely but still possible, for example 5 and then 5 again.
		randomValue = Random.Range(0,16);
		if(randomValue == storedValue){
			randomValue = Random.Range(0,16);
		}
		storedValue = randomValue;
		// The old target becomes the fade's start, so each fade begins at the previous target
		// color.
		currentColor = newColor;
		if(randomValue == 0){
			newColor = color0;
		}else if(randomValue == 1){
			newColor = color1;
		}else if(randomValue == 2){
			newColor = color2;
		}else if(randomValue == 3){
			newColor = color3;
		}else if(randomValue == 4){
			newColor = color4;
		}else if(randomValue == 5){
			newColor = color5;
		}else if(randomValue == 6){
			newColor = color6;
		}else if(randomValue == 7){
			newColor = color7;
		}else if(randomValue == 8){
			newColor = color8;
		}else if(randomValue == 9){
			newColor = color9;
		}else if(randomValue == 10){
			newColor = color10;
		}else if(randomValue == 11){
			newColor = color11;
		}else if(randomValue == 12){
			newColor = color12;
		}else if(randomValue == 13){
			newColor = color13;
		}else if(randomValue == 14){
			newColor = color14;
		}else if(randomValue == 15){
			newColor = color15;
		}

		StartLerping();
	}

	private void StartLerping () {

		_isLerping = true;
		_timeStartedLerping = Time.time;
		_startPosition = transform.position;
		_endPosition = transform.position + Vector3.forward * distanceToMove;


	}

	void FixedUpdate () {
		if(_isLerping){
			float timeSinceStarted = Time.time - _timeStartedLerping;
			// With a 1-second duration, the factor is 0.25 at 0.25 s after the start. Color.Lerp
			// clamps the factor, so any overshoot holds the target color.
			float percentageComplete = timeSinceStarted / timeTakenDuringLerp;

			camera.backgroundColor = Color.Lerp(currentColor, newColor, percentageComplete);

			if (percentageComplete >= 1f){
			_isLerping = false;
				
			}
		}
	}
}
