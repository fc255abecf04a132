using UnityEngine;

[System.Serializable]
public class PanelStarEffect : MonoBehaviour {
    /// <summary>
    /// Particle prefab copied at this object's position whenever the hit object is named "panel".
    /// </summary>
    public ParticleEmitter stars;
    public PanelStarEffect() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        RaycastHit info = new RaycastHit();
        if (Physics.Raycast(((Component) this).transform.position, fwd, out info, 10) && (((GameObject) info.collider.gameObject).name) == "panel") {Object.Instantiate(stars, ((Component) this).transform.position, ((Component) this).transform.rotation);}
    }
    
    public virtual void  Main () {}
    
}
