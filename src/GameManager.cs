/*
 * Holds the scene-wide references, which other code reaches through the static GM set in Awake;
 * AdButtonCall shows the ad view through ViewManager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public static GameManager GM;

    public PunTeams.Team Team;
    public JoystickConnecter JC;
    public FollowCamera fcamera;
    public MapManager MM;

    public Shader shader;
    public Shader originshader;

    void Awake() {
        GM = this;
    }

    public void AdButtonCall() {
        ViewManager.VM.Adview.SetActive(true);
    }
}
