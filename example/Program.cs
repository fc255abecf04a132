// The start: does Unity's part for the scripts of src/ on the engine stand-in: one scene, five
// seconds of frames with a player's input, the collision, trigger and BOOM events.
using UnityEngine;

public static class Program {
    /// <summary>
    /// The x where Place puts its object; each Place moves it 20 on before placing, so the first
    /// script stands at x 20, and every Thing made afterwards shares that x until the next Place.
    /// </summary>
    static float column;

    // An object in a column of its own, its script attached; the things it reacts to stand above.
    static T Place<T>(string name) where T : Component, new() {
        column += 20;
        return Thing(name, 0, 0).AddComponent<T>();
    }

    /// <summary>
    /// A radius above 0 adds a Collider of that radius, so rays can find the object; 0 leaves a
    /// bare marker, as for spawn points and weightPos.
    /// </summary>
    static GameObject Thing(string name, float y, float radius) {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(column, y, 0);
        if (radius > 0) {
            thing.AddComponent<Collider>().radius = radius;
        }
        return thing;
    }

    public static void Main() {
        // A prefab kept out of the scene and handed to several scripts; the copies they make
        // appear as stars(Clone).
        ParticleEmitter stars = Scene.Prefab("stars").AddComponent<ParticleEmitter>();
        AudioClip crash = new AudioClip { name = "crash" };

        BoulderTrigger boulders = Place<BoulderTrigger>("boulderTrigger");
        boulders.gameObject.AddComponent<AudioSource>();
        boulders.stars = stars;
        boulders.myClip = crash;
        boulders.block = Scene.Prefab("weight").AddComponent<Rigidbody>();
        boulders.weightPos = Thing("weightPos", -3, 0).transform;
        boulders.boulderPos = Thing("boulderPos", 20, 0).transform;
        // Only this copy, boulders(Clone) two above the trigger, joins the scene; the prefab
        // itself was taken out by Scene.Prefab.
        Object.Instantiate(Scene.Prefab("boulders").AddComponent<Collider>(), new Vector3(column, 2, 0), boulders.transform.rotation);
        Thing("faller", 4, 0.5f);
        Thing("dropper", 8, 0.5f);

        Place<JumpSpawner>("jumpSpawner").JumpPrefab = Scene.Prefab("jumpThing");
        Place<PanelStarEffect>("panelStarEffect").stars = stars;
        Thing("panel", 5, 0.5f);
        Place<RayDebugDrawer>("rayDebugDrawer");
        // Three door controllers, each in a column of its own with one target named panel, ball or
        // top above it, carrying an Animation to play.
        foreach (string name in new[] { "panel", "ball", "top" }) {
            Place<RayDoorController>("rayDoorController").stars = stars;
            Thing(name, 5, 0.5f).AddComponent<Animation>();
        }
        Place<SmallBallActivator>("smallBallActivator");
        Thing("smallball", 5, 0.5f);
        Place<weightscript>("weightscript");
        Thing("smallball", 5, 0.5f);
        Place<raycast>("raycast").stars = stars;
        Thing("panel", -5, 0.5f);
        Place<spawn>("spawn").ballFab = Scene.Prefab("spawnedBall").AddComponent<Rigidbody>();
        Thing("dropper", 5, 0.5f);

        TimedSpawner timed = Place<TimedSpawner>("timedSpawner");
        timed.prefab = Scene.Prefab("crate").AddComponent<Rigidbody>();
        timed.spawn1 = Thing("spawn1", -10, 0).transform;
        timed.spawn2 = Thing("spawn2", -20, 0).transform;
        timed.spawn3 = Thing("spawn3", -30, 0).transform;

        // force gets a Rigidbody first, and the frame loop also pulls that body down by gravity
        // every frame.
        Place<Rigidbody>("force").gameObject.AddComponent<force>();
        view roll = Place<view>("view");
        TunnelCollisionDestroyer tunnel = Place<TunnelCollisionDestroyer>("tunnel");
        boom cannon = Place<boom>("boom");
        cannon.gameObject.AddComponent<AudioSource>();
        cannon.myClip = new AudioClip { name = "bang" };

        CharacterController controller = Place<CharacterController>("player");
        platformer player = controller.gameObject.AddComponent<platformer>();
        player.burstPart = stars;
        Place<followMe>("followMe").player = controller.transform;

        Input.axes["Mouse Y"] = 2;
        Input.axes["Horizontal"] = 1;
        Input.buttons.Add("Jump");
        controller.isGrounded = true;
        for (int frame = 0; frame < 20; frame++) {
            // Input.lastFrame still holds Jump from frame 3, so GetButtonUp sees the release in
            // frame 4 only; Horizontal turns to -1 at the same time.
            if (frame == 4) {
                Input.buttons.Remove("Jump");
                Input.axes["Horizontal"] = -1;
            }
            // Move never sets isGrounded, so it is set by hand here: on the ground for frames 0 to
            // 7, in the air from frame 8.
            controller.isGrounded = frame < 8;
            Debug.Log("-- frame " + frame);
            Scene.Frame(0.25f);
        }

        // No frame sends collision or trigger events, so they are called by hand, each once with a
        // matching name or tag and once without.
        tunnel.OnCollisionEnter(new Collision { gameObject = Thing("tunnel-base", 1, 0) });
        tunnel.OnCollisionEnter(new Collision { gameObject = Thing("rock", 1, 0) });
        GameObject coin = Thing("coin", 40, 0.5f);
        coin.tag = "collectable";
        player.OnTriggerEnter(coin.GetComponent<Collider>());
        player.OnTriggerEnter(Thing("pebble", 40, 0.5f).GetComponent<Collider>());
        cannon.BOOM();
        Debug.Log("view rotation.z " + roll.transform.rotation.z + ", player eulerAngles.y " + controller.transform.eulerAngles.y);

        // Ends with every object left in the scene and its position, clones and fallen bodies
        // included.
        foreach (GameObject gameObject in Scene.objects) {
            Debug.Log(gameObject.name + " " + gameObject.transform.position);
        }
    }
}
