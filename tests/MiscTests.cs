/*
 * Checks the smaller scripts one at a time: each test makes only the objects a script reads, sets
 * its fields, runs simulated time and checks positions, angles, played clips, meshes, velocities
 * or settings. Targets that scripts move toward are bare markers from At, and input is faked
 * through Input.axes and Input.mouseButton.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Effects;
using VRStandardAssets.Examples;
using Xunit;

/// <summary>The smaller scripts of the main game, each on its own object.</summary>
public class MiscTests : EngineTest
{
    static GameObject At(Vector3 position) => Scene20.Marker("Marker", position);
    static AudioClip[] Clips(params string[] names) => names.Select(Scene20.Clip).ToArray();

    [Fact]
    public void SpinnersTurnAboutTheirAxesAtTheGameManagersSpeeds()
    {
        var s = new Scene20();
        s.game.cogSpeed = 20;
        // rotate reads the GameManager's cogSpeed of 20, so the cog turns 20 degrees about z in
        // one second.
        Make("Cog", typeof(rotate)).GetComponent<rotate>().forward = true;
        var spinners = new[] { typeof(rotate_flow_B), typeof(rotate_flow_T), typeof(rotate_in_L), typeof(rotate_in_R), typeof(rotate_in_R_testBig) }
            .Select(t => Make(t.Name, t).transform).ToArray();
        Engine.Run(1);
        Assert.Equal(20, GameObject.Find("Cog").transform.eulerAngles.z, 1);
        // Angles come back in 0..360, so a turn of −10 reads 350 and one of −3 reads 357; the
        // first two spinners turn about x, the rest about z.
        Assert.Equal(new[] { 10f, 350, 350, 10, 357 },
            spinners.Select((t, i) => (float)System.Math.Round(i < 2 ? t.eulerAngles.x : t.eulerAngles.z, 1)));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void DoorsSlideToTheirMarkersWhenThePlayerComes()
    {
        var player = Player();
        var left = Make("Left", typeof(openDoorLeft)).GetComponent<openDoorLeft>();
        left.targetPosition = At(new Vector3(-10, 0, 0));
        var right = Make("Right", typeof(openDoorRight)).GetComponent<openDoorRight>();
        right.targetPosition = At(new Vector3(10, 0, 0));
        var both = Make("Both", typeof(AudioSource), typeof(OpenDoor_ena)).GetComponent<OpenDoor_ena>();
        (both.leftDoor, both.rightDoor, both.doorSound) = (left.gameObject, right.gameObject, Scene20.Clip("door"));
        var one = Make("One", typeof(OpenDoor)).GetComponent<OpenDoor>();
        one.targetPosition = At(new Vector3(0, 10, 0));
        var two = Make("Two", typeof(OpenDoorv2)).GetComponent<OpenDoorv2>();
        (two.leftDoor, two.rightDoor, two.leftPosition, two.rightPosition) = (At(Vector3.zero), At(Vector3.zero), At(new Vector3(-7, 0, 0)), At(new Vector3(7, 0, 0)));
        var three = Make("Three", typeof(OpenDoorv3)).GetComponent<OpenDoorv3>();
        (three.left, three.leftPosition, three.rightPosition) = (true, At(new Vector3(-3, 0, 0)), At(new Vector3(3, 0, 0)));
        Engine.Run(0.02);

        // Each contact sets one opener going; OpenDoor_ena moves the left and right doors it
        // holds.
        foreach (var door in new Component[] { both, one, two, three }) Engine.Contact(player, door.gameObject);
        Engine.Run(1);
        Assert.Equal(new[] { new Vector3(-10, 0, 0), new Vector3(10, 0, 0), new Vector3(0, 10, 0), new Vector3(-7, 0, 0), new Vector3(7, 0, 0), new Vector3(-3, 0, 0) },
            new Component[] { left, right, one, two.leftDoor.transform, two.rightDoor.transform, three }.Select(c => c.transform.position));
        // The door sound plays once, although OpenDoor_ena moves two doors.
        Assert.Single(both.GetComponent<AudioSource>().played);

        var panels = Make("SF_Door", typeof(Animation)).GetComponent<Animation>();
        panels.tag = "SF_Door";
        var zone = Make("DoorZone", typeof(door));
        Engine.Contact(zone, player);
        // The zone finds the panels by the SF_Door tag, plays "open" when the player enters and
        // "close" when the player leaves.
        Assert.True(panels.IsPlaying("open"));
        Engine.Leave(zone, player);
        Assert.True(panels.IsPlaying("close"));
    }

    [Fact]
    public void PlayerContactsShowHiddenObjectsAndOnlyThePlayers()
    {
        var hidden = Make("Hidden");
        var trigger = Make("Trigger", typeof(Trig_Enable));
        trigger.GetComponent<Trig_Enable>().objectToEnable = hidden;
        var door = Make("Door", typeof(openDoorLeft)).GetComponent<openDoorLeft>();
        door.targetPosition = At(new Vector3(5, 0, 0));
        Engine.Run(0.02);
        // Trig_Enable hides its object during the first frame.
        Assert.False(hidden.activeSelf);
        var rock = Make("Rock");
        Engine.Contact(trigger, rock);
        Engine.Contact(door.gameObject, rock);
        Engine.Run(1);
        // Contacts by an untagged object neither show the hidden object nor move the door.
        Assert.False(hidden.activeSelf);
        Assert.Equal(Vector3.zero, door.transform.position);
        Engine.Contact(trigger, Player());
        // The player's contact shows the object at once, with no frame run in between.
        Assert.True(hidden.activeSelf);
    }

    [Fact]
    public void DestroyRemovesWhateverTouchesIt()
    {
        Engine.Contact(Make("Killer", typeof(destroy)), Make("Rock"));
        // The removal waits for the end of the frame, so the rock is still found until a step
        // runs.
        Assert.NotNull(GameObject.Find("Rock"));
        Engine.Run(0.02);
        Assert.Null(GameObject.Find("Rock"));
    }

    [Fact]
    public void SoundsPlayAtStartEveryNinetySecondsAndOnThePlayersPassing()
    {
        var music = Make("Music", typeof(AudioSource), typeof(Random_Music));
        music.GetComponent<Random_Music>().musicAudios = Clips("a", "b");
        var voice = Make("Voice", typeof(AudioSource), typeof(SantaVO_end));
        voice.GetComponent<SantaVO_end>().santaAudios = Clips("ho", "hey");
        var woosh = Make("Woosh", typeof(AudioSource), typeof(Woosh));
        woosh.GetComponent<Woosh>().wooshAudios = Clips("w1", "w2");
        woosh.GetComponent<AudioSource>().volume = 0;
        Engine.Run(5);
        Assert.Single(music.GetComponent<AudioSource>().played);
        Assert.Single(voice.GetComponent<AudioSource>().played);
        // Volume set to 0 has reached about 0.5 after 5 s.
        Assert.Equal(0.5f, woosh.GetComponent<AudioSource>().volume, 2);
        Engine.Contact(woosh, Player());
        Assert.Single(woosh.GetComponent<AudioSource>().played);
        Engine.Run(85.1);
        // At 90.1 s the music has played a second clip, while the voice has played only its clip
        // at start.
        Assert.Equal(2, music.GetComponent<AudioSource>().played.Count);
        Assert.Single(voice.GetComponent<AudioSource>().played);
        Assert.Equal(1, woosh.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void LoadGameLoadsTheGameSevenSecondsAfterItStarts()
    {
        Make("Loader", typeof(LoadGame));
        Engine.Run(6.9);
        Assert.Null(Engine.loadedScene);
        Engine.Run(0.2);
        Assert.Equal("Scene_20", Engine.loadedScene);
    }

    [Fact]
    public void LooksHideTurnInsideOutAndAnimate()
    {
        var mesh = new Mesh { normals = new[] { Vector3.forward, Vector3.up, Vector3.right }, subMeshCount = 1 };
        mesh.SetTriangles(new[] { 0, 1, 2, 2, 1, 0 }, 0);
        var wall = Make("Wall", typeof(Renderer), typeof(DisableRenderer), typeof(MeshFilter), typeof(MeshCollider));
        wall.GetComponent<MeshFilter>().sharedMesh = mesh;
        wall.AddComponent<ReverseNormals>();
        var model = Make("Model", typeof(Animation), typeof(PlayAnimation));
        model.GetComponent<PlayAnimation>().move = model.GetComponent<Animation>();
        Engine.Run(0.02);

        Assert.False(wall.GetComponent<Renderer>().enabled);
        var flipped = wall.GetComponent<MeshFilter>().mesh;
        // Every normal is negated: forward becomes back, up becomes −up, right becomes left.
        Assert.Equal(new[] { Vector3.back, -Vector3.up, Vector3.left }, flipped.normals);
        // Each triangle has its first two indices swapped, so (0, 1, 2) becomes (1, 0, 2) and (2,
        // 1, 0) becomes (1, 2, 0).
        Assert.Equal(new[] { 1, 0, 2, 1, 2, 0 }, flipped.GetTriangles(0));
        Assert.Same(flipped, wall.GetComponent<MeshCollider>().sharedMesh);
        // The mesh that was assigned keeps its triangles, so the flip acted on the mesh read from
        // MeshFilter.mesh, which the collider also gets.
        Assert.Equal(new[] { 0, 1, 2, 2, 1, 0 }, mesh.GetTriangles(0));
        Assert.True(model.GetComponent<Animation>().IsPlaying("Take 001"));
    }

    [Fact]
    public void MouseLookTurnsTheViewInTheEditor()
    {
        var view = Make("View", typeof(MouseLook));
        Input.axes["Mouse X"] = 0.2f;
        Input.axes["Mouse Y"] = 0.1f;
        Engine.Run(1);
        // The expected angles are 200 times the axis values, with Y turning the pitch the other
        // way: 0.2 gives 40 of yaw, and 0.1 gives −20 of pitch, read as 340.
        Assert.Equal(340, view.transform.localEulerAngles.x, 1);
        Assert.Equal(40, view.transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void PlayerMoveGoesAlongTheGazeAndBackwardsAfterALeftwardPress()
    {
        var rig = Make("Rig", typeof(CharacterController));
        var body = Scene20.Marker("Body", Vector3.zero, rig.transform);
        var head = Make("Head", typeof(Camera));
        head.tag = "MainCamera";
        // The head looks along +x, so going along the gaze means going along x.
        head.transform.eulerAngles = new Vector3(0, 90, 0);
        rig.AddComponent<OVR_PlayerMove>();
        Input.mouseButton = true;
        Engine.Run(1);
        Assert.Equal(10, rig.transform.position.x, 2);
        // Holding the button for a second moves the rig 10 along x and turns the body to the
        // head's yaw of 90.
        Assert.Equal(90, body.transform.eulerAngles.y, 2);

        Input.mouseButton = false;
        Engine.Run(0.1);
        Input.axes["Mouse X"] = -1;
        Input.mouseButton = true;
        Engine.Run(1);
        // After the leftward press the rig goes back 9.6, from 10 to 0.4.
        Assert.Equal(0.4f, rig.transform.position.x, 2);
    }

    [Fact]
    public void ExplosionPushesTheBodiesInItsRadiusOneFrameAfterStart()
    {
        var near = Scene20.Marker("Near", new Vector3(0, 0, 2));
        var far = Scene20.Marker("Far", new Vector3(0, 0, 8));
        foreach (var g in new[] { near, far }) { g.AddComponent<Rigidbody>(); g.AddComponent<Collider>(); }
        var blast = Make("Blast", typeof(ParticleSystemMultiplier), typeof(ExplosionPhysicsForce));
        blast.GetComponent<ParticleSystemMultiplier>().multiplier = 0.5f;
        Engine.Run(0.02);
        // The push comes only on the second frame; after the first, the near body is still at
        // rest.
        Assert.Equal(Vector3.zero, near.GetComponent<Rigidbody>().velocity);
        Engine.Run(0.02);
        var push = near.GetComponent<Rigidbody>().velocity;
        Assert.True(push.z > 0 && push.y > 0);
        // As the expected value is written, a strength of 2 falls off linearly with the distance
        // of 2 over a reach of 5, giving 1.2; the far body at 8 is beyond the reach and is not
        // pushed.
        Assert.Equal(2 * (1 - 2 / 5f), push.magnitude, 3);
        Assert.Equal(Vector3.zero, far.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void RenderScaleIsSetForVr()
    {
        Make("Scale", typeof(ExampleRenderScale));
        // The frame rate is already set when the component is added, before any step runs, while
        // the render scale is set during the first frame.
        Assert.Equal(60, Application.targetFrameRate);
        Engine.Run(0.02);
        Assert.Equal(0.7f, UnityEngine.VR.VRSettings.renderScale);
    }
}
