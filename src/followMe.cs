/*
 * Each frame copies the player's x and y position onto this object while keeping its own z, so it
 * tracks the player across the plane.
 */
using UnityEngine;

[System.Serializable]
public class followMe : MonoBehaviour {
    public Transform player;
    public followMe() {}
    public virtual void  Update () {
        // Transform.position returns a copy, so each axis is set on a local vector and then
        // written back.
        Vector3 position = ((Component) this).transform.position;
        position.x = player.position.x;
        ((Component) this).transform.position = position;
        position = ((Component) this).transform.position;
        position.y = player.position.y;
        ((Component) this).transform.position = position;
    }
    
    public virtual void  Main () {
    }
    
}
