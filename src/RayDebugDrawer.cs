/*
 * Draws a blue Scene-view debug line each frame, 10 units long, along this object's local up axis.
 */
using UnityEngine;

[System.Serializable]
public class RayDebugDrawer : MonoBehaviour {
    public RayDebugDrawer() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        Debug .DrawRay (transform .position, fwd * 10, Color .blue);
    }
    
    public virtual void  Main () {
    }
    
}
