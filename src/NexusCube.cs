/*
 * Each physics step, copies a shared NexusGlow's shininess into this object's glow strength, on a
 * glow shader set at start.
 */
using UnityEngine;

public class NexusCube : MonoBehaviour
{
    private Renderer rend;

    public NexusGlow	_nexusGlow;

    void Start()	// Shader def
    {
        rend = this.GetComponent<Renderer>();
		rend.material.shader = Shader.Find("MK/MKGlow/Emission/Diffuse");
	}

	void FixedUpdate()	// Iluminates the Nexus Cube
	{
		// _nexusGlow must be assigned in the Inspector before this runs.
		rend.material.SetFloat("_MKGlowTexStrength", _nexusGlow.shininess);
	}
}
