/*
 * Moves this object's transform after target each frame: x snaps straight to the target, while y
 * eases toward it through Mathf.SmoothDamp with smoothTimeY.
 */
using System;
using UnityEngine;
[Serializable]
public partial class Camera2D : MonoBehaviour {
    public Transform target;
    private Transform thisTransform;
    /// <summary>
    /// SmoothDamp keeps the vertical speed in velocity.y from frame to frame, so the easing
    /// continues smoothly.
    /// </summary>
    private Vector2 velocity;
    public float smoothTimeX;
    public float smoothTimeY;
    public Camera2D() => (smoothTimeX, smoothTimeY) = (0.3f, 0.3f);
    public virtual void Start() => thisTransform = transform;
    public virtual void Update() {
        // With no target set, the transform is left where it is.
        if (target != null) {
            Vector3 position = thisTransform.position;
            position.x = target.position.x;
            thisTransform.position = position;
            float y = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTimeY);
            position = thisTransform.position;
            position.y = y;
            thisTransform.position = position;
        }
    }
}
