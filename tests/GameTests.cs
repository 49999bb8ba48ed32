// One test for each thing the game does, through the scene that example/ builds, then the rules they rest on.
// One class: the engine's objects and the game's managers are static, so the tests run one after another.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
    /// <summary>
    /// A fresh scene clears the last test's objects and coroutines, and one frame then runs every
    /// behaviour's Start before the test acts.
    /// </summary>
    static Scene Play(PunTeams.Team team) {
        Scene scene = new Scene(team);
        Engine.Frame();
        return scene;
    }

    /// <summary>
    /// eulerAngles gives x in [0, 360), so a pitch of -60 reads as 300.
    /// </summary>
    static float Pitch(Transform t) => t.rotation.eulerAngles.x;

    [Fact]
    public void ControllerLayout() {
        // Joy 0 picks Joy1, the stick that is checked below.
        PlayerPrefs.SetInt("Joy", 0);
        JoystickConnecter JC = Play(PunTeams.Team.blue).JC;
        JC.setController(0);
        Assert.True(ViewManager.VM.Adview.activeSelf);
        JC.setController(2);

        JC.setControllerDis();
        Assert.False(JC.Joy1.activeSelf || JC.Joy2.activeSelf);
        // Run rounds to 0.02 s frames: 14 frames here and 2 more below, so the joystick must come
        // back after more than 0.28 s and by 0.32 s.
        Engine.Run(0.28f);
        Assert.False(JC.Joy1.activeSelf);
        Engine.Run(0.04f);
        Assert.True(JC.Joy1.activeSelf);
        Assert.True(JC.LockButton1.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(0, true, false, false, false)]
    [InlineData(1, false, true, true, false)]
    [InlineData(2, false, true, false, false)]
    [InlineData(3, false, true, false, true)]
    public void JoySettingChoosesTheJoysticks(int joy, bool joy1, bool joy2, bool rote2, bool move4) {
        PlayerPrefs.SetInt("Joy", joy);
        JoystickConnecter JC = Play(PunTeams.Team.red).JC;
        // Both start hidden, so the test sees which ones setController turns on for each Joy
        // value.
        JC.Rote2.SetActive(false);
        JC.Move4.SetActive(false);
        JC.setController(1);
        Assert.Equal(new[] { joy1, joy2, rote2, move4 }, new[] { JC.Joy1.activeSelf, JC.Joy2.activeSelf, JC.Rote2.activeSelf, JC.Move4.activeSelf });
    }

    [Fact]
    public void ModesShowTheirButtons() {
        JoystickConnecter JC = Play(PunTeams.Team.red).JC;
        // Select is lazy. Assert.Equal enumerates it, which calls setController 0 to 4 in turn and
        // reads each tuple right after its call.
        var shown = Enumerable.Range(0, 5).Select(i => {
            JC.setController(i);
            return (JC.LockButton2.gameObject.activeSelf, JC.JumpButton2.activeSelf, JC.Lowbutton2.activeSelf, JC.UD22.activeSelf, ViewManager.VM.Adview.activeSelf);
        });
        // Mode 0 is the only one that leaves the Adview shown, and mode 4 is the only one that
        // hides UD22.
        Assert.Equal(new[] { (false, false, false, true, true), (false, true, true, true, false), (true, true, false, true, false), (true, false, false, true, false), (false, true, true, false, false) }, shown);
    }

    [Fact]
    public void PlayerMovement() {
        Scene scene = Play(PunTeams.Team.blue);
        Player_Controller PC = scene.PC;
        PC.addSpeed = 1f;
        PC.lowSpeed = 0.2f;
        // The expected 0.9 velocity and 2.6 degree turn below hold for these item speeds, not for
        // the defaults.
        scene.JC.Move(new Vector2(1f, 1f));
        Assert.Equal(0.9f, PC.rb.velocity.z, 4);
        Assert.Equal(2.6f, PC.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(1f, PC.ani.GetFloat("Speed"));

        // Only the change in velocity is compared, so the check holds whatever direction
        // MoveSeeker and Left push in.
        Vector3 before = PC.rb.velocity;
        scene.JC.MoveSeeker(new Vector2(1f, 0f));
        Assert.Equal(0.9f, Vector3.Distance(before, PC.rb.velocity), 4);
        before = PC.rb.velocity;
        scene.JC.Left();
        Assert.Equal(0.5f, Vector3.Distance(before, PC.rb.velocity), 4);
        scene.JC.MoveEnd();
        Assert.Equal(0f, PC.ani.GetFloat("Speed"));
        Assert.Equal(Vector3.zero, PC.rb.velocity);
    }

    [Fact]
    public void FreeCameraIsFoundAndMoves() {
        Scene scene = Play(PunTeams.Team.none);
        // With team none, JoystickConnecter starts without a camera; this first Move is where FC
        // is expected to be found.
        scene.JC.Move(new Vector2(0f, 1f));
        Assert.Same(GameManager.GM.fcamera, scene.JC.FC);
        Transform cam = scene.JC.FC.transform;
        scene.JC.Move(new Vector2(0f, 1f));
        Assert.Equal(0.3f, cam.position.z, 4);
        scene.JC.Rote(new Vector2(2f, 0f));
        Assert.Equal(4f, cam.rotation.eulerAngles.y, 3);
        scene.JC.Right();
        Assert.True(cam.position.x > 0.15f);
    }

    [Theory]
    [InlineData(4, -4.5f)]
    [InlineData(1, 0.5f)]
    public void CameraDownStopsAtTheMapsFloor(int type, float floor) {
        Scene scene = Play(PunTeams.Team.none);
        GameManager.GM.MM.Type = type;
        // A zero Move lets the camera be found first. 100 steps down go far past either floor, and
        // y may end up to 0.17 below it.
        scene.JC.Move(new Vector2(0f, 0f));
        for(int i = 0; i < 100; i++) {
            scene.JC.CameraDown();
        }
        Assert.InRange(scene.JC.FC.transform.position.y, floor - 0.17f, floor);
    }

    [Fact]
    public void View() {
        Scene scene = Play(PunTeams.Team.red);
        Transform VP = scene.PC.ViewPoint;
        scene.JC.Rote(new Vector2(10f, 3f));
        // The ViewPoint starts at pitch 20, so a y of 3 is expected to bring it to 17.
        Assert.Equal(17f, Pitch(VP), 3);
        Assert.Equal(6.5f * 1.75f, scene.PC.transform.rotation.eulerAngles.y, 3);
        scene.JC.ViewDown();
        Assert.Equal(18f, Pitch(VP), 3);
        scene.JC.CameraUp();
        Assert.Equal(2.16f, VP.position.y, 4);
        scene.JC.CameraDown();
        Assert.Equal(2f, VP.position.y, 4);
        // The frame runs FollowCamera's LateUpdate, which copies the ViewPoint's rotation to the
        // camera.
        Engine.Frame();
        Assert.Equal(18f, Pitch(GameManager.GM.fcamera.transform), 3);
    }

    [Theory]
    [InlineData(PunTeams.Team.red, 6f, 300f)]
    [InlineData(PunTeams.Team.red, -6f, 50f)]
    [InlineData(PunTeams.Team.blue, 6f, 10f)]
    [InlineData(PunTeams.Team.blue, -6f, 60f)]
    public void RoteKeepsTheTeamsPitchLimits(PunTeams.Team team, float y, float limit) {
        Scene scene = Play(team);
        // 40 steps of 6 make 240 degrees, far past every limit, so only the limit can hold the
        // pitch; for red, 300 is 60 degrees the other way.
        for(int i = 0; i < 40; i++) {
            scene.JC.Rote(new Vector2(0f, y));
        }
        // Past the limit by one step at most, then drawn back.
        Assert.InRange(Pitch(scene.PC.ViewPoint), limit - 6f, limit + 6f);
    }

    [Fact]
    public void JumpWithCooldown() {
        Scene scene = Play(PunTeams.Team.blue);
        Player_Controller PC = scene.PC;
        PC.lowSpeed = 1f;
        SoundManager.SM.AS.played.Clear();
        scene.JC.Jump();
        Assert.Equal(5f, PC.rb.velocity.y, 4);
        Assert.True(PC.ani.GetBool("Jump"));
        Assert.Equal(new[] { "Jump" }, SoundManager.SM.AS.played);

        // Update takes 0.02 off timejump each frame: a jump after 70 frames (1.4 s) is ignored,
        // and one after 76 frames (1.52 s) goes through.
        Engine.Run(1.4f);
        scene.JC.Jump();
        Assert.Equal(5f, PC.rb.velocity.y, 4);
        Engine.Run(0.12f);
        scene.JC.Jump();
        // The Rigidbody here applies no gravity, so the second jump adds to the first: 5 + 5 = 10.
        Assert.Equal(10f, PC.rb.velocity.y, 4);

        scene.JE.OnStateExit(PC.ani, new AnimatorStateInfo(), 0);
        Assert.False(PC.ani.GetBool("Jump"));
    }

    [Fact]
    public void Crouch() {
        Scene scene = Play(PunTeams.Team.red);
        FollowCamera FC = GameManager.GM.fcamera;
        scene.JC.Low();
        // LateUpdate places the camera at the ViewPoint's y of 2 plus Low: 2 - 1.75 = 0.25.
        Engine.Frame();
        Assert.Equal(-1.75f, FC.Low);
        Assert.Equal(0.25f, FC.transform.position.y, 4);
        scene.JC.Lowd();
        Assert.Equal(0f, FC.Low);
        scene.JC.Low2();
        Assert.True(scene.PC.Low);
        Assert.Equal(-1.75f, FC.Low);
        scene.JC.Low2();
        Assert.Equal(0f, FC.Low);

        // As blue, Low2 is expected to leave the camera at 0, where for red this third call would
        // have crouched again.
        scene.PC.PCTeam = PunTeams.Team.blue;
        scene.JC.Low2();
        Assert.Equal(0f, FC.Low);
    }

    [Fact]
    public void BoomCatchesNearHidersForRedOnly() {
        Scene scene = Play(PunTeams.Team.red);
        Player_Controller near = scene.Hider;
        // The hider at (1, 0, 1) is about 1.41 from the red player and the new one is 5 away,
        // against a reach of 3.
        Player_Controller far = scene.Player(PunTeams.Team.blue, new Vector3(5f, 0f, 0f));
        scene.JC.Boom();
        Assert.False(near.Alive);
        Assert.True(far.Alive && scene.PC.Alive);

        // In a new blue scene the player also stands within reach of the hider, yet the hider must
        // survive, so Boom is expected to do nothing for blue.
        scene = Play(PunTeams.Team.blue);
        scene.JC.Boom();
        Assert.True(scene.Hider.Alive);
    }

    [Fact]
    public void DeadPlayerStaysStill() {
        Scene scene = Play(PunTeams.Team.blue);
        scene.JC.Dead();
        Assert.False(scene.PC.Alive);
        scene.JC.Move(new Vector2(1f, 1f));
        scene.JC.MoveSeeker(new Vector2(1f, 1f));
        scene.JC.Left();
        scene.JC.Lock();
        Assert.Equal(Vector3.zero, scene.PC.rb.velocity);
        Assert.Equal(0f, scene.PC.transform.rotation.eulerAngles.y);
        Assert.False(scene.PC.Lock);
    }

    [Fact]
    public void HiderLockThenUnlock() {
        Scene scene = Play(PunTeams.Team.blue);
        Player_Controller PC = scene.PC;
        JoystickConnecter JC = scene.JC;
        // A starting velocity shows that Lock stops the player.
        PC.rb.velocity = new Vector3(1f, 0f, 0f);
        JC.Lock();
        Assert.True(PC.Lock && JC.AS.isPlaying);
        Assert.Equal(Vector3.zero, PC.rb.velocity);
        Assert.False(PC.rb.useGravity);
        Assert.Null(JC.FC.Target);
        Assert.Same(JC.lock2, JC.LockButton2.pressedSprite);
        Assert.False(JC.JumpButton1.activeSelf);
        Assert.Equal(3, JC.JoyMode);
        JC.Move(new Vector2(0f, 1f));
        Assert.Equal(Vector3.zero, PC.rb.velocity);
        Assert.True(JC.FC.transform.position.z > 0.2f);

        // Counted from the lock: after 10 frames (0.2 s) the original shader is on; after 60 (1.2
        // s) the game shader is back and the body is not yet kinematic; after 70 (1.4 s) it is
        // kinematic with the original shader again.
        Engine.Run(0.2f);
        Assert.Equal("originshader", PC.MR.material.shader.name);
        Engine.Run(1f);
        Assert.Equal("shader", PC.MR.material.shader.name);
        Assert.False(PC.rb.isKinematic);
        Engine.Run(0.2f);
        Assert.True(PC.rb.isKinematic);
        Assert.Equal("originshader", PC.MR.material.shader.name);
        Assert.Contains("Lock", SoundManager.SM.AS.played);

        // A second Lock undoes every change the first one made.
        JC.Lock();
        Assert.False(PC.Lock || PC.rb.isKinematic || JC.AS.isPlaying);
        Assert.True(PC.rb.useGravity);
        Assert.Same(PC.ViewPoint, JC.FC.Target);
        Assert.Same(JC.lock1, JC.LockButton1.normalSprite);
        Assert.Equal("shader", PC.MR.material.shader.name);
        Assert.Equal(2, JC.JoyMode);
        Assert.Equal("Lockoff", SoundManager.SM.AS.played.Last());
    }

    [Fact]
    public void UnlockBeforeTheEndStopsTheFlicker() {
        Scene scene = Play(PunTeams.Team.blue);
        // Undoing the lock at once must also keep the timed changes seen in HiderLockThenUnlock
        // from happening during the next 2 s.
        scene.JC.Lock();
        scene.JC.Lock();
        Engine.Run(2f);
        Assert.False(scene.PC.rb.isKinematic);
        Assert.Equal("shader", scene.PC.MR.material.shader.name);
    }

    [Fact]
    public void RedCannotLock() {
        Scene scene = Play(PunTeams.Team.red);
        // JoyMode is expected to stay 1, the mode set just before.
        scene.JC.setController(1);
        scene.JC.Lock();
        Assert.False(scene.PC.Lock);
        Assert.Equal(1, scene.JC.JoyMode);
    }

    [Fact]
    public void LocalizedLabel() {
        Scene scene = Play(PunTeams.Team.blue);
        // The texts come from Resources/Lang.txt beside the test binary, for the keys Jump and
        // Lock.
        Assert.Equal(new[] { "점프", "숨기" }, scene.Labels.Select(l => l.GetComponent<UILabel>().text));
    }
}
