/*
 * Rolls this object around its local z axis by five degrees per unit of vertical mouse movement.
 */
using UnityEngine;

[System.Serializable]
public class view : MonoBehaviour {
    public float mySpeed;
    public view() {mySpeed = 10;}
    public virtual void  Update () {
        // Example: a Mouse Y reading of 2 rotates 10 degrees this frame.
        float rSpeed = 5.0F;
        float rotateL = rSpeed * Input.GetAxis("Mouse Y");        
        ((Component) this).transform.Rotate(0, 0, rotateL);
    }
    
    public virtual void  Main () {
    }
    
}
