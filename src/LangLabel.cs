/*
 * Fills this object's UILabel with the localized text for Key at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangLabel : MonoBehaviour {
    public string Key;

    void Start() {
        GetComponent<UILabel>().text = LangManager.LM.getLang(Key);
    }
}
