/*
 * Checks each script on its own against the UnityEngine stubs. xUnit makes a new instance for
 * every test, so the constructor runs before each one. It empties the static scene and input,
 * which every test shares, and sends Console to a fresh writer. Each test builds its objects with
 * At, Make and Prefab and advances time with Run. It then inspects the scene through Named or the
 * printed lines in output.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of shared/jobs.md: the script on an object of the scene, frames of 0.5 s.
public class JobTests {
    /// <summary>
    /// Receives every console line during a test, since the stubs report sounds, animations, rays
    /// and Debug.Log only as printed lines.
    /// </summary>
    StringWriter output = new StringWriter();

    public JobTests() {
        Scene.objects.Clear();
        Input.axes.Clear();
        Input.buttons.Clear();
        // A zero-length frame with the scene emptied copies the now-empty buttons into
        // Input.lastFrame, so a button held at the end of an earlier test cannot read as released
        // here.
        Scene.Frame(0);
        System.Console.SetOut(output);
    }

    /// <summary>
    /// An object in the scene at (x, y, 0) with only its Transform, used for targets, spawn points
    /// and markers.
    /// </summary>
    static Transform At(string name, float x, float y) {
        Transform transform = new GameObject(name).transform;
        transform.position = new Vector3(x, y, 0);
        return transform;
    }

    static T Make<T>(string name, float x, float y) where T : Component, new() {
        return At(name, x, y).gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The prefab stays out of the scene; copies made from it are found as name(Clone).
    /// </summary>
    static T Prefab<T>(string name) where T : Component, new() {
        return Scene.Prefab(name).AddComponent<T>();
    }

    /// <summary>
    /// Each frame is 0.5 s, so Run(6) moves time, coroutine waits and gravity on by 3 s.
    /// </summary>
    static void Run(int frames) {
        for (int i = 0; i < frames; i++) {Scene.Frame(0.5f);}
    }

    static GameObject[] Named(string name) {
        return Scene.objects.Where(gameObject => gameObject.name == name).ToArray();
    }

    [Fact]
    public void BoulderTriggerBreaksBouldersDropsFallerAndWeighsOnce() {
        BoulderTrigger trigger = Make<BoulderTrigger>("trigger", 0, 0);
        trigger.gameObject.AddComponent<AudioSource>();
        trigger.myClip = new AudioClip { name = "crash" };
        trigger.stars = Prefab<ParticleEmitter>("stars");
        trigger.block = Prefab<Rigidbody>("block");
        trigger.weightPos = At("weightPos", 5, 0);
        trigger.boulderPos = At("boulderPos", -5, 0);
        Collider boulders = Prefab<Collider>("boulders");
        Object.Instantiate(boulders, new Vector3(0, 2, 0), trigger.transform.rotation);
        Object.Instantiate(boulders, new Vector3(30, 0, 0), trigger.transform.rotation);
        GameObject faller = Make<Collider>("faller", 0, 4).gameObject;
        Make<Collider>("dropper", 0, 8);
        Run(1);
        // One frame in, the boulders copy at (0, 2) is gone and the one at x 30 is left, while
        // stars appear at the trigger (x 0) and at boulderPos (x -5).
        Assert.Equal(30, Named("boulders(Clone)").Single().transform.position.x);
        Assert.Equal(new[] { 0f, -5f }, Named("stars(Clone)").Select(stars => stars.transform.position.x));
        Assert.Contains("trigger plays crash", output.ToString());
        Run(1);
        Assert.NotNull(faller.GetComponent<Rigidbody>());
        Run(6);
        // Eight frames make 4 s; a single block copy, at weightPos x 5, shows the block was made
        // just once.
        Assert.Equal(5, Named("block(Clone)").Single().transform.position.x);
    }

    [Fact]
    public void JumpSpawnerCopiesOncePerRelease() {
        JumpSpawner spawner = Make<JumpSpawner>("spawner", 1, 2);
        spawner.JumpPrefab = Scene.Prefab("jumper");
        Input.buttons.Add("Jump");
        Run(3);
        Assert.Empty(Named("jumper(Clone)"));
        Input.buttons.Clear();
        // Holding Jump for three frames makes nothing; after the release GetButtonUp is true in
        // the first frame only, so three frames still give exactly one copy, at the spawner's y of
        // 2.
        Run(3);
        Assert.Equal(2, Named("jumper(Clone)").Single().transform.position.y);
    }

    [Fact]
    public void PanelStarEffectCopiesStarsOnlyForPanel() {
        PanelStarEffect effect = Make<PanelStarEffect>("effect", 3, 0);
        effect.stars = Prefab<ParticleEmitter>("stars");
        Run(1);
        GameObject target = Make<Collider>("wall", 3, 5).gameObject;
        Run(1);
        Assert.Empty(Named("stars(Clone)"));
        // The same wall, renamed panel, is what makes the copy appear, so the name alone decides.
        target.name = "panel";
        Run(1);
        Assert.Equal(3, Named("stars(Clone)").Single().transform.position.x);
    }

    [Fact]
    public void RayDebugDrawerDrawsBlueUpRay() {
        Make<RayDebugDrawer>("drawer", 1, 2);
        Run(1);
        // Ray from the drawer's position, 10 long straight up, with Color.blue printed as RGBA(0,
        // 0, 1, 1).
        Assert.Contains("DrawRay (1.0, 2.0, 0.0) (0.0, 10.0, 0.0) RGBA(0, 0, 1, 1)", output.ToString());
    }

    [Fact]
    public void RayDoorControllerReactsToPanelBallAndTop() {
        RayDoorController door = Make<RayDoorController>("door", 0, 0);
        door.stars = Prefab<ParticleEmitter>("stars");
        GameObject target = Make<Animation>("panel", 0, 5).gameObject;
        target.AddComponent<Collider>();
        Run(1);
        target.name = "ball";
        Run(1);
        target.name = "top";
        Run(1);
        // One object renamed panel, ball and top in turn, a frame each, yields one stars copy in
        // all, a green ray and the two named animations.
        Assert.Single(Named("stars(Clone)"));
        string printed = output.ToString();
        Assert.Contains("DrawRay (0.0, 0.0, 0.0) (0.0, 10.0, 0.0) RGBA(0, 1, 0, 1)", printed);
        Assert.Contains("ball plays animation door_open", printed);
        Assert.Contains("top plays animation topdown", printed);
    }

    [Fact]
    public void SmallBallActivatorDropsSmallballAbove() {
        Make<SmallBallActivator>("activator", 0, 0);
        GameObject ball = Make<Collider>("smallball", 0, 5).gameObject;
        Run(1);
        Assert.NotNull(ball.GetComponent<Rigidbody>());
    }

    [Fact]
    public void TimedSpawnerHoldsItsTimerWhileSpawning() {
        TimedSpawner spawner = Make<TimedSpawner>("spawner", 0, 0);
        spawner.prefab = Prefab<Rigidbody>("thing");
        spawner.spawn1 = At("spot", 1, 0);
        spawner.spawn2 = At("spot", 2, 0);
        spawner.spawn3 = At("spot", 3, 0);
        // Five frames are 2.5 s and make nothing; the sixth, at 3 s, spawns one copy at spot x 1,
        // 2 or 3, logged with Chose pos.
        Run(5);
        Assert.Empty(Named("thing(Clone)"));
        Run(1);
        Assert.True(spawner.spawning);
        Assert.Equal(0, spawner.timer);
        Assert.Contains("Chose pos " + Named("thing(Clone)").Single().transform.position.x, output.ToString());
        Run(1);
        Assert.Equal(0, spawner.timer);
        Run(2);
        Assert.False(spawner.spawning);
        // Two frames on, spawning is over and the timer has counted one 0.5 s frame again, after
        // staying at 0 while spawning lasted.
        Assert.Equal(0.5f, spawner.timer);
    }

    [Fact]
    public void TunnelCollisionDestroyerDestroysOnlyTunnelBase() {
        TunnelCollisionDestroyer destroyer = Make<TunnelCollisionDestroyer>("tunnel", 0, 0);
        GameObject other = new GameObject("rock");
        // Called directly, as the stub frames send no collisions; Destroy removes at once, so
        // Named sees the result straight after.
        destroyer.OnCollisionEnter(new Collision { gameObject = other });
        Assert.Single(Named("rock"));
        other.name = "tunnel-base";
        destroyer.OnCollisionEnter(new Collision { gameObject = other });
        Assert.Empty(Named("tunnel-base"));
    }

    [Fact]
    public void BoomPlaysItsClip() {
        boom boomer = Make<AudioSource>("cannon", 0, 0).gameObject.AddComponent<boom>();
        boomer.myClip = new AudioClip { name = "bang" };
        boomer.BOOM();
        Assert.Contains("cannon plays bang", output.ToString());
    }

    [Fact]
    public void FollowMeTakesPlayerXAndY() {
        followMe follower = Make<followMe>("follower", 0, 0);
        follower.transform.position.z = 7;
        follower.player = At("player", 3, 4);
        Run(1);
        Assert.Equal(new Vector3(3, 4, 7), follower.transform.position);
    }

    [Fact]
    public void ForcePushesAlongXEachFrame() {
        Rigidbody body = Make<Rigidbody>("pushed", 0, 0);
        body.gameObject.AddComponent<force>();
        Run(2);
        // Two frames each add force times 0.5 s, so a velocity of 50000 means a push of 50000
        // along x each frame; gravity only touches y.
        Assert.Equal(50000, body.velocity.x);
    }

    [Fact]
    public void PlatformerSteersOnlyOnTheGround() {
        CharacterController controller = Make<CharacterController>("player", 0, 0);
        controller.transform.position.z = 3;
        controller.isGrounded = true;
        controller.gameObject.AddComponent<platformer>();
        Input.axes["Horizontal"] = 1;
        Input.buttons.Add("Jump");
        Run(1);
        Assert.Equal(new Vector3(5, 9.75f, 0), controller.transform.position);
        Assert.Equal(0, controller.transform.eulerAngles.y);
        controller.isGrounded = false;
        Input.axes["Horizontal"] = -1;
        Run(1);
        // In the air, x moves on by 5 again, as in the grounded frame, and the facing is kept even
        // though Horizontal is now -1.
        Assert.Equal(new Vector3(10, 19.25f, 0), controller.transform.position);
        Assert.Equal(0, controller.transform.eulerAngles.y);
        controller.isGrounded = true;
        Run(1);
        Assert.Equal(5, controller.transform.position.x);
        // Back on the ground, -1 steps x back by 5 and turns the player to face 180°, compared to
        // 3 places since the quaternion math is in float.
        Assert.Equal(180, controller.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void PlatformerPicksUpOnlyCollectables() {
        platformer player = Make<platformer>("player", 0, 0);
        player.burstPart = Prefab<ParticleEmitter>("burst");
        Collider coin = Make<Collider>("coin", 2, 1);
        coin.gameObject.tag = "collectable";
        Collider rock = Make<Collider>("rock", 4, 1);
        player.OnTriggerEnter(rock);
        player.OnTriggerEnter(coin);
        Assert.Empty(Named("coin"));
        Assert.Single(Named("rock"));
        // The untagged rock, though entered first, stays; the coin goes and one burst copy appears
        // at its x of 2.
        Assert.Equal(2, Named("burst(Clone)").Single().transform.position.x);
    }

    [Fact]
    public void RaycastFindsPanelBelowNotAbove() {
        raycast caster = Make<raycast>("caster", 0, 0);
        caster.stars = Prefab<ParticleEmitter>("stars");
        Transform panel = At("panel", 0, 5);
        panel.gameObject.AddComponent<Collider>();
        Run(1);
        Assert.Empty(Named("stars(Clone)"));
        Assert.Contains("DrawRay (0.0, 0.0, 0.0) (0.0, 10.0, 0.0) RGBA(0, 1, 0, 1)", output.ToString());
        // A panel above gives no stars even though the drawn ray points up; moved below, it gives
        // one.
        panel.position = new Vector3(0, -5, 0);
        Run(1);
        Assert.Single(Named("stars(Clone)"));
    }

    [Fact]
    public void SpawnCopiesABallEveryFrameUnderDropper() {
        spawn spawner = Make<spawn>("spawner", 0, 0);
        spawner.ballFab = Prefab<Rigidbody>("ball");
        Make<Collider>("dropper", 0, 5);
        Run(2);
        Assert.Equal(2, Named("ball(Clone)").Length);
    }

    [Fact]
    public void ViewRollsAboutZByMouseY() {
        view viewer = Make<view>("camera", 0, 0);
        Input.axes["Mouse Y"] = 18;
        Run(1);
        // A z of √0.5 is sin 45°, so one frame of Mouse Y 18 rolls the view 90° about z.
        Assert.Equal(System.Math.Sqrt(0.5), viewer.transform.rotation.z, 4);
    }

    [Fact]
    public void WeightscriptCastsAlongItsOwnUp() {
        weightscript weight = Make<weightscript>("weight", 0, 0);
        // Turning 90° about z points local up along -x, so the cast reaches the smallball at (-5,
        // 0) and not the one at (0, 5).
        weight.transform.Rotate(0, 0, 90);
        GameObject above = Make<Collider>("smallball", 0, 5).gameObject;
        GameObject left = Make<Collider>("smallball", -5, 0).gameObject;
        Run(1);
        Assert.Null(above.GetComponent<Rigidbody>());
        Assert.NotNull(left.GetComponent<Rigidbody>());
    }
}
