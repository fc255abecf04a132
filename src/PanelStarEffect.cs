/*
 * While a 10-unit ray along local up hits an object named "panel", instantiates the stars emitter
 * here every frame the hit lasts.
 */
using UnityEngine;

[System.Serializable]
public class PanelStarEffect : MonoBehaviour {
    public ParticleEmitter stars;
    public PanelStarEffect() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        RaycastHit info = new RaycastHit();
        if (Physics.Raycast(transform.position, fwd, out info, 10) && info.collider.gameObject.name == "panel") {Object.Instantiate(stars, transform.position, transform.rotation);}
    }
    
    public virtual void  Main () {}
    
}
