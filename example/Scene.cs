// The scene that Unity would load: the game's objects built and wired as its inspector would. Art is blank placeholders.
using UnityEngine;
using System.Reflection;

/// <summary>
/// Builds the scene in code. Each manager is created before the objects that read it, because its
/// Awake runs inside AddComponent and sets the static that it is reached through.
/// </summary>
public class Scene {
    public JoystickConnecter JC;
    public Player_Controller PC;
    public Player_Controller Hider;
    public LangLabel[] Labels;
    public JumpExit JE = new JumpExit();

    public Scene(PunTeams.Team team) {
        // Clears the last scene's objects and coroutines, so reruns and tests never see old
        // players or pending steps.
        Engine.Clear();

        GameManager GM = new GameObject("GameManager").AddComponent<GameManager>();
        GM.Team = team;
        GM.MM = GM.gameObject.AddComponent<MapManager>();
        GM.shader = new Shader { name = "shader" };
        GM.originshader = new Shader { name = "originshader" };

        ViewManager VM = new GameObject("ViewManager").AddComponent<ViewManager>();
        VM.Adview = new GameObject("Adview");
        VM.Adview.SetActive(false);

        SoundManager SM = new GameObject("SoundManager").AddComponent<SoundManager>();
        SM.AS = SM.gameObject.AddComponent<AudioSource>();
        SM.Jump = new AudioClip { name = "Jump" };
        SM.Lock = new AudioClip { name = "Lock" };
        SM.Lockoff = new AudioClip { name = "Lockoff" };

        // LangManager reads the Lang text resource as soon as it is added, so it must come before
        // the labels.
        new GameObject("LangManager").AddComponent<LangManager>();

        GM.fcamera = new GameObject("Main Camera").AddComponent<FollowCamera>();
        GM.fcamera.gameObject.AddComponent<Camera>();
        GM.fcamera.transform.position = new Vector3(0f, 3f, 0f);

        JC = new GameObject("JoystickConnecter").AddComponent<JoystickConnecter>();
        GM.JC = JC;
        // Each public GameObject, ETCButton or Sprite field of JoystickConnecter gets a blank
        // object named after it: a GameObject field Joy1 holds a GameObject called Joy1. Fields of
        // other types are left for the lines below.
        foreach(FieldInfo f in typeof(JoystickConnecter).GetFields()) {
            if(f.FieldType == typeof(GameObject)) {
                f.SetValue(JC, new GameObject(f.Name));
            } else if(f.FieldType == typeof(ETCButton)) {
                f.SetValue(JC, new GameObject(f.Name).AddComponent<ETCButton>());
            } else if(f.FieldType == typeof(Sprite)) {
                f.SetValue(JC, new Sprite { name = f.Name });
            }
        }
        JC.AS = JC.gameObject.AddComponent<AudioSource>();
        JC.AS.clip = new AudioClip { name = "LockLoop" };

        // A spectator has no player, and its camera is found on Camera.main.
        if(team != PunTeams.Team.none) {
            // The local player stands at the origin and the camera follows its ViewPoint; the
            // hider made below stands at (1, 0, 1), about 1.41 away.
            PC = Player(team, Vector3.zero);
            JC.PC = PC;
            JC.FC = GM.fcamera;
            JC.FC.Target = PC.ViewPoint;
        }

        // Another player of the room, as Photon would spawn it: a hider within a seeker's reach.
        Hider = Player(PunTeams.Team.blue, new Vector3(1f, 0f, 1f));

        Labels = new LangLabel[] { Label("Jump"), Label("Lock") };
    }

    /// <summary>
    /// Public so that tests can add more players. It reads GameManager.GM.shader, so the
    /// GameManager must exist first. The ViewPoint is a separate object, not a child, placed 2
    /// units above the feet with a pitch of 20.
    /// </summary>
    public Player_Controller Player(PunTeams.Team team, Vector3 position) {
        Player_Controller pc = new GameObject(team + " player").AddComponent<Player_Controller>();
        pc.transform.position = position;
        pc.PCTeam = team;
        pc.rb = pc.gameObject.AddComponent<Rigidbody>();
        pc.ani = pc.gameObject.AddComponent<Animator>();
        pc.MR = pc.gameObject.AddComponent<Renderer>();
        pc.MR.material.shader = GameManager.GM.shader;
        pc.ViewPoint = new GameObject("ViewPoint").transform;
        pc.ViewPoint.position = position + Vector3.up * 2f;
        pc.ViewPoint.rotation = Quaternion.Euler(new Vector3(20f, 0f, 0f));
        return pc;
    }

    /// <summary>
    /// Pairs a UILabel, which holds the shown text, with a LangLabel that holds the key.
    /// </summary>
    LangLabel Label(string key) {
        GameObject label = new GameObject(key + " label");
        label.AddComponent<UILabel>();
        LangLabel lang = label.AddComponent<LangLabel>();
        lang.Key = key;
        return lang;
    }
}
