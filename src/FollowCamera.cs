/*
 * Each LateUpdate, which comes after every Update, the camera copies the target's rotation and
 * sits Low units above the target's position.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {
    public Transform Target;
    public float Low;

    void LateUpdate() {
        if(Target != null) {
            transform.rotation = Target.rotation;
            transform.position = Target.position + Vector3.up * Low;
        }
    }
}
