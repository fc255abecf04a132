/*
 * Casts a 10-unit ray each frame along this object's local up axis and reacts to what it first
 * hits, by name. A "faller" gets a Rigidbody, a "dropper" triggers makeWeight, and a spawned
 * boulder goes to destroyBoulder. The weightDropped flag set in makeWeight lets only one weight
 * block ever be created.
 */
using UnityEngine;

[System.Serializable]
public class BoulderTrigger : MonoBehaviour {
    public Transform weightPos;
    public bool weightDropped;
    public Rigidbody block;
    public ParticleEmitter stars;
    public AudioClip myClip;
    public Transform boulderPos;
    public BoulderTrigger() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        RaycastHit info = new RaycastHit();
        if (Physics.Raycast(transform.position, fwd, out info, 10)) {if (info.collider.gameObject.name == "faller") {info.collider.gameObject.AddComponent<Rigidbody>();}
        if (info.collider.gameObject.name == "dropper" && !weightDropped) {makeWeight();}
        // Unity names instances made by Instantiate with a "(Clone)" suffix, so this matches
        // spawned copies of a "boulders" object.
        if (info.collider.gameObject.name == "boulders(Clone)") {destroyBoulder(info.collider.gameObject);}}
    }
    
    public virtual void  makeWeight () {
        weightDropped = true;
        Object.Instantiate(block, weightPos.position, weightPos.rotation);
    }    
    
    public virtual void  destroyBoulder (GameObject boulder) {
        // Stars appear both at this trigger and at boulderPos, around the destroyed boulder.
        Object.Instantiate(stars, ((Component) this).transform.position, ((Component) this).transform.rotation);
        // Removes the boulder that the ray hit.
        Object.Destroy(boulder);
        Object.Instantiate(stars, boulderPos.position, boulderPos.rotation);
        ((Component) this).audio.PlayOneShot(myClip);
    }
    
    public virtual void  Main () {}
    
}
