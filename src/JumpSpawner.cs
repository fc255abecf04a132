/*
 * Creates one JumpPrefab at this object's position and rotation on the frame the Jump button is
 * released.
 */
using UnityEngine;

[System.Serializable]
public class JumpSpawner : MonoBehaviour {
    public GameObject JumpPrefab;
    public JumpSpawner() {}
    public virtual void  Update () {
        if (Input.GetButtonUp("Jump")) {Object.Instantiate(JumpPrefab, ((Component) this).transform.position, ((Component) this).transform.rotation);}
    }
    
    public virtual void  Main () {}
    
}
