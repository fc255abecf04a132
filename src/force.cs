/*
 * Each frame pushes this object's Rigidbody along world x by project, which defaults to 50000.
 */
using UnityEngine;

[System.Serializable]
public class force : MonoBehaviour {
    public float project;
    public force() {project = 50000;}
    public virtual void  Update () {
        ((Component) this).rigidbody.AddForce(new Vector3(project, 0, 0));
    }
    
    public virtual void  Main () {
    }
    
}
