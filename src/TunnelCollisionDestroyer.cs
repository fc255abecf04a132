/*
 * When this object collides with one named "tunnel-base", destroys that other object and keeps
 * this one.
 */
using UnityEngine;

[System.Serializable]
public class TunnelCollisionDestroyer : MonoBehaviour {
    public TunnelCollisionDestroyer() {}
    public virtual void OnCollisionEnter (Collision myCollision) {
        if (myCollision.gameObject.name == "tunnel-base") {Object.Destroy(myCollision.gameObject);}
    }
    
    public virtual void  Main () {}
    
}
