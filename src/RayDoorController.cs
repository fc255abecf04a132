/*
 * Each frame draws the 10-unit local-up ray in green and casts it three times. A "panel" hit
 * spawns stars, while a hit on "ball" or "top" plays that object's "door_open" or "topdown"
 * animation.
 */
using UnityEngine;

[System.Serializable]
public class RayDoorController : MonoBehaviour {
    public ParticleEmitter stars;
    public RayDoorController() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        RaycastHit info = new RaycastHit();
        Debug .DrawRay (transform .position, fwd * 10, Color .green);
        // Each check recasts the same ray, so info always holds a fresh hit for its own name test.
        if (Physics.Raycast(transform.position, fwd, out info, 10) && info.collider.gameObject.name == "panel") {Object.Instantiate(stars, transform.position, transform.rotation);}
        if (Physics.Raycast(transform.position, fwd, out info, 10) && info.collider.gameObject.name == "ball") {info.collider.gameObject.animation.Play("door_open");}
        if (Physics.Raycast(transform.position, fwd, out info, 10) && info.collider.gameObject.name == "top") {info.collider.gameObject.animation.Play("topdown");}
    }
    
    public virtual void  Main () {}
    
}
