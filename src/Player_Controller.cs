/*
 * Holds one player's team, components and flags. Update counts timejump down by the frame time
 * while it is above zero, and HitBoom marks each living blue player within 3 units as dead.
 */
using UnityEngine;

public class Player_Controller : MonoBehaviour {
    public PunTeams.Team PCTeam;

    public Rigidbody rb;
    public Animator ani;
    public Renderer MR;
    public Transform ViewPoint;

    public bool Alive = true;
    public bool Lock;
    public bool Low;

    public float move_speed = 0.5f;
    public float rote_speed = 2f;
    public float addSpeed;
    public float lowSpeed;
    public float timejump;

    void Update() {
        if(timejump > 0f) {
            timejump -= Time.deltaTime;
        }
    }

    public void HitBoom() {
        foreach(Player_Controller hider in FindObjectsOfType<Player_Controller>()) {
            // Distance is measured in 3D, and the caller counts too if it is blue: a blue caller
            // would catch itself.
            if(hider.PCTeam == PunTeams.Team.blue && hider.Alive && Vector3.Distance(hider.transform.position, transform.position) < 3f) {
                hider.Alive = false;
            }
        }
    }
}
