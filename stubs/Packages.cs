// Stand-ins for the asset packages: Easy Touch Controls (ETCButton), NGUI (UILabel), Photon PUN (PunTeams)
// and Anti-Cheat Toolkit (its ObscuredTypes namespace, imported but unused). Only what the game calls.
using UnityEngine;

public class ETCButton : MonoBehaviour {
    public Sprite normalSprite;
    public Sprite pressedSprite;
}

public class UILabel : MonoBehaviour {
    public string text;
}

public class PunTeams : MonoBehaviour {
    public enum Team { none, red, blue }
}

namespace CodeStage.AntiCheat.ObscuredTypes {
    // A namespace reaches another assembly only through a type.
    class Placeholder { }
}
