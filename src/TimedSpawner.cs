/*
 * Adds frame time to timer and, once it reaches 3 seconds, starts Spawn, which creates prefab at
 * one of three random spawn points. The spawning flag freezes the timer during Spawn's one-second
 * wait, so spawns come about four seconds apart.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimedSpawner : MonoBehaviour {
    public float timer; // between spawns
    public bool spawning = false;
    public Rigidbody prefab; // What prefab to spawn
    public Transform spawn1; // Where to spawn
    public Transform spawn2; // Where to spawn
    public Transform spawn3; // Where to spawn
	
    public TimedSpawner() {}
	
    public virtual void  Update () { 
        if (spawning == false) {
            timer += Time.deltaTime;
        }
        if (timer >= 3) {
            // StartCoroutine runs Spawn up to its first yield at once, so timer is zeroed in this
            // frame and no second coroutine starts next frame.
            StartCoroutine(Spawn());
        }
    }

    public virtual IEnumerator Spawn() {
        spawning = true;
        timer = 0;
        // The int overload of Random.Range excludes its upper bound, so randomPick is 1, 2 or 3.
        int randomPick = Mathf.Abs(Random.Range(1, 4));
        Transform location = null;
        if (randomPick == 1)
        {
            location = spawn1;
            Debug.Log("Chose pos 1");
        }
        else if (randomPick == 2)
        {
            location = spawn2;
            Debug.Log("Chose pos 2");
        }
        else if (randomPick == 3)
        {
            location = spawn3;
            Debug.Log("Chose pos 3");
        }
        Rigidbody thingToMake = (Rigidbody) Object.Instantiate( prefab, location.position, location.rotation );
        thingToMake.AddForce(Vector3.zero);
        yield return new WaitForSeconds(1);
        spawning = false;
    }

    public virtual void  Main () {}
}
