/*
 * In Awake, loads the Lang text resource into a map of key=value lines. Each line splits at its
 * first '=', a later duplicate key overwrites an earlier one, and getLang throws on an unknown
 * key.
 */
using UnityEngine;
using System.Collections.Generic;

public class LangManager : MonoBehaviour {
    public static LangManager LM;

    Dictionary<string, string> lang = new Dictionary<string, string>();

    void Awake() {
        LM = this;

        foreach(string line in Resources.Load<TextAsset>("Lang").text.Split('\n')) {
            string[] kv = line.Trim().Split('=', 2);
            if(kv.Length == 2) {
                lang[kv[0]] = kv[1];
            }
        }
    }

    public string getLang(string key) {
        return lang[key];
    }
}
