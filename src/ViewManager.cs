/*
 * Gives static access to the ad view, through VM set in Awake.
 */
using UnityEngine;

public class ViewManager : MonoBehaviour {
    public static ViewManager VM;

    public GameObject Adview;

    void Awake() {
        VM = this;
    }
}
