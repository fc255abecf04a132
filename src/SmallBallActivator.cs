/*
 * While a 10-unit ray along local up hits an object named "smallball", adds a Rigidbody to it so
 * it starts reacting to physics such as gravity.
 */
using UnityEngine;

[System.Serializable]
public class SmallBallActivator : MonoBehaviour {
    public SmallBallActivator() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        RaycastHit info = new RaycastHit();
        if (Physics.Raycast(transform.position, fwd, out info, 10) && info.collider.gameObject.name == "smallball") {info.collider.gameObject.AddComponent<Rigidbody>();}
    }
    
    public virtual void  Main () {}
    
}
