/*
 * Turns the object about its vertical axis every frame by speed degrees per second, scaled by
 * Time.deltaTime. Right negates speed so it spins the opposite way from Left.
 */
using UnityEngine;

public class RotateDirection : MonoBehaviour {

    public enum rotateDir {Left, Right};
    public rotateDir dirSelect;

    public float speed;

    void Update()
    {
        if (dirSelect == rotateDir.Left)
        {
            float deltaRotation = Time.deltaTime * speed;
            transform.Rotate(Vector3.down * deltaRotation);
        }

        else if (dirSelect == rotateDir.Right)
        {
            float deltaRotation = Time.deltaTime * -speed;
            transform.Rotate(Vector3.down * deltaRotation);
        }

       
    }
}
