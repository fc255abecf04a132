/*
 * Moves a CharacterController along world x from the Horizontal axis, turns it to face its
 * direction, and jumps on Jump while grounded. Gravity applies every frame, and z is pinned to 0
 * for side-on play. Entering a trigger tagged "collectable" spawns burstPart there and destroys
 * that object.
 */
using UnityEngine;

[System.Serializable]
public class platformer : MonoBehaviour {
    public float mySpeed;
    public float gravity;
    public float jumpAmount;
    public ParticleEmitter burstPart;
    private Vector3 moveDirection;
    public platformer() {
        mySpeed = 10F;
        gravity = 1F;
        jumpAmount = 20F;
        moveDirection = Vector3.zero;
    }
    public virtual void  Update () {
        Vector3 position = ((Component) this).transform.position;
        position.z = 0;
        ((Component) this).transform.position = position;
        CharacterController controller = (CharacterController) ((Component) this).GetComponent(typeof(CharacterController));
        float horiz = Input.GetAxis("Horizontal");
        // Input is only read while grounded, so in the air moveDirection keeps its last value and
        // only gravity changes it. A horiz of 0 takes the else branch and faces y 180.
        if (controller.isGrounded) {if (horiz > 0) {moveDirection = new Vector3(horiz, 0, 0);
            Vector3 rotation = ((Component) this).transform.eulerAngles;
            rotation.y = 0;
            ((Component) this).transform.eulerAngles = rotation;} else {moveDirection = new Vector3(horiz, 0, 0);
            Vector3 rotation = ((Component) this).transform.eulerAngles;
            rotation.y = 180;
            ((Component) this).transform.eulerAngles = rotation;}
        // Example: with horiz 1 and mySpeed 10, x becomes 10. The jump then sets y to 20 unscaled.
        moveDirection *= mySpeed;
        if (Input.GetButton("Jump")) {moveDirection.y = jumpAmount;}}
        // Example: with gravity 1 at 60 fps, vertical speed drops by about 0.0167 per frame.
        moveDirection.y -= gravity * Time.deltaTime;
        // Scaling by deltaTime makes moveDirection a speed in units per second.
        controller.Move(moveDirection * Time.deltaTime);
    }
    
    public virtual void  OnTriggerEnter ( Collider other  ) {
        if (other.gameObject.tag == "collectable") {
            Object.Instantiate(burstPart, other.transform.position, other.transform.rotation);
            Object.Destroy(other.gameObject);
        }
    }
    
    public virtual void  Main () {}    
}
