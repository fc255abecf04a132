/*
 * BOOM plays myClip once through this object's AudioSource without stopping other sounds.
 */
using UnityEngine;

[System.Serializable]
public class boom : MonoBehaviour {
    public AudioClip myClip;
    public boom() {}
    public virtual void  BOOM () {
        ((Component) this).audio.PlayOneShot(myClip);
    }
    
    public virtual void  Main () {
    }
    
}
