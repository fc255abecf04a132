/*
 * While a 10-unit ray along local up hits an object named "dropper", instantiates ballFab here,
 * making a new ball every frame the hit lasts.
 */
using UnityEngine;

[System.Serializable]
public class spawn : MonoBehaviour {
    public Rigidbody ballFab;
    public spawn() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        RaycastHit info = new RaycastHit();
        if (Physics.Raycast(transform.position, fwd, out info, 10) && info.collider.gameObject.name == "dropper") {Object.Instantiate(ballFab, transform.position, transform.rotation);}
    }
    
    public virtual void  Main () {
    }
    
}
