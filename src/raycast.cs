/*
 * Draws the 10-unit ray in green along local up, but the physics cast runs along local down
 * (-fwd). Each frame that cast hits an object named "panel", stars spawn here.
 */
using UnityEngine;

[System.Serializable]
public class raycast : MonoBehaviour {
    public ParticleEmitter stars;
    public raycast() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        RaycastHit info = new RaycastHit();
        Debug .DrawRay (transform .position, fwd * 10, Color .green);
        if (Physics.Raycast(transform.position, -fwd, out info, 10) && info.collider.gameObject.name == "panel") {Object.Instantiate(stars, transform.position, transform.rotation);}
    }
    
    public virtual void  Main () {}
    
}
