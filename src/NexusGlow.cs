/*
 * Holds a pulsing shininess value for NexusCube to read.
 */
using UnityEngine;

public class NexusGlow : MonoBehaviour
{
    public float shininess;

	void FixedUpdate()
	{
		// Swings between 0 and 3.5, taking 0.7 seconds per rise.
		shininess = Mathf.PingPong(Time.time * 5f, 3.5f);
	}
}
