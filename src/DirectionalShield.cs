/*
 * Swaps this object's material to a glow shader at start, then pulses its glow strength every
 * physics step.
 */
using UnityEngine;

public class DirectionalShield : MonoBehaviour
{
    private Transform cube;
    private Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();
		rend.material.shader = Shader.Find("MK/MKGlow/Unlit/Transparent");
    }

    void FixedUpdate()
    {
        // The value rises from 0 to 1 and falls back, so one full cycle takes 2 seconds.
        float PingPongValue = Mathf.PingPong(Time.time, 1f);
		
		rend.material.SetFloat("_MKGlowTexStrength", PingPongValue);
    }
}
