using UnityEngine;
using System.Collections;

public class PowerUpIcons : MonoBehaviour
{
	/// <summary>
	/// Each icon removes itself 0.9 s after it first becomes active.
	/// </summary>
	void Start()	// Destroys icons
	{
		StartCoroutine(DelayDelete()); //0.9s
	}

	IEnumerator DelayDelete()	// Deletes the icon object
	{
		yield return new WaitForSeconds (0.9f);
		Destroy(gameObject);
	}
}
