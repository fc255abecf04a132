/*
 * While a 10-unit ray along local up hits an object named "smallball", adds a Rigidbody to it so
 * physics moves it.
 */
using UnityEngine;

[System.Serializable]
public class weightscript : MonoBehaviour {
    public weightscript() {}
    public virtual void  Update () {
        Vector3 fwd = ((Component) this).transform.TransformDirection(Vector3.up);
        RaycastHit info = new RaycastHit();
        if (Physics.Raycast(transform.position, fwd, out info, 10)) {if (info.collider.gameObject.name == "smallball") {info.collider.gameObject.AddComponent<Rigidbody>();}}
    }
    
    public virtual void  Main () {
    }
    
}
