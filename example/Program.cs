// The start: does Unity's part. It builds the scene, runs the engine loop, and hands each typed line on as
// Easy Touch Controls, the Animator or the game's settings would. Usage: dotnet run --project example -- red|blue|none
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The team comes from the first argument by its exact enum name, or is blue when none is given;
// any other name throws here, before a scene exists.
Scene scene = new Scene(Enum.Parse<PunTeams.Team>(args.Length > 0 ? args[0] : "blue"));
// One frame runs each behaviour's Start before the labels are read.
Engine.Frame();
Console.WriteLine("labels: " + string.Join(", ", scene.Labels.Select(l => l.GetComponent<UILabel>().text)));

string line;
while((line = Console.ReadLine()) != null) {
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if(w.Length == 0) {
        continue;
    }
    // DeclaredOnly limits the lookup to methods JoystickConnecter declares itself, so inherited
    // ones such as Invoke or StartCoroutine cannot be called by name.
    MethodInfo handler = typeof(JoystickConnecter).GetMethod(w[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    FieldInfo speed = typeof(Player_Controller).GetField(w[0]);
    try {
        // Every word after the command must parse as a float; a bad word, or too few numbers for
        // the command, throws inside the try and is printed.
        float[] n = w.Skip(1).Select(float.Parse).ToArray();
        if(w[0] == "wait") {
            // Run rounds to whole 0.02 s frames: wait 0.3 runs 15 frames.
            Engine.Run(n[0]);
        } else if(w[0] == "joy") {
            PlayerPrefs.SetInt("Joy", (int)n[0]);
        } else if(w[0] == "map") {
            GameManager.GM.MM.Type = (int)n[0];
        } else if(w[0] == "exit") {
            scene.JE.OnStateExit(scene.PC.ani, new AnimatorStateInfo(), 0);
        } else if(handler != null) {
            Type p = handler.GetParameters().Select(i => i.ParameterType).FirstOrDefault();
            // An int parameter takes the first number and any other type a Vector2 of the first
            // two, so Move 1 1 calls Move(new Vector2(1, 1)). Invoke wraps what the method throws,
            // which is why the catch prints the inner exception.
            handler.Invoke(scene.JC, p == null ? null : new object[] { p == typeof(int) ? (int)n[0] : new Vector2(n[0], n[1]) });
        } else if(speed != null && speed.FieldType == typeof(float)) {
            // What the game's items would set: addSpeed, lowSpeed.
            speed.SetValue(scene.PC, n[0]);
        } else {
            // An unknown command prints no state line.
            Console.WriteLine("unknown: " + line);
            continue;
        }
    } catch(Exception e) {
        // As Unity's console would: the error is shown and the game goes on.
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
    Console.WriteLine(State());
}

// Builds one status line; reading the sounds also empties both lists, so each line shows only what
// played since the previous line.
string State() {
    Player_Controller pc = scene.PC;
    FollowCamera fc = GameManager.GM.fcamera;
    string player = pc == null ? "no player" : $"player {pc.transform.position} vel {pc.rb.velocity} rot {pc.transform.rotation.eulerAngles}"
        + $" view {pc.ViewPoint.rotation.eulerAngles} at {pc.ViewPoint.position} alive {pc.Alive} lock {pc.Lock} kinematic {pc.rb.isKinematic}"
        + $" gravity {pc.rb.useGravity} Speed {pc.ani.GetFloat("Speed")} Jump {pc.ani.GetBool("Jump")} shader {pc.MR.material.shader.name}";
    string shown = string.Join(" ", typeof(JoystickConnecter).GetFields().Select(f => f.GetValue(scene.JC) switch { GameObject g => g, ETCButton b => b.gameObject, _ => null })
        .Where(g => g != null && g.activeSelf).Select(g => g.name));
    AudioSource[] sources = { SoundManager.SM.AS, scene.JC.AS };
    string sounds = string.Join(" ", sources.SelectMany(a => a.played));
    foreach(AudioSource a in sources) {
        a.played.Clear();
    }
    return $"{player} | camera {fc.transform.position} rot {fc.transform.rotation.eulerAngles} Low {fc.Low} | shown {shown}"
        + $" | lock sprite {scene.JC.LockButton1.normalSprite?.name} | Adview {ViewManager.VM.Adview.activeSelf} | hider alive {scene.Hider.Alive} | sounds {sounds}";
}
