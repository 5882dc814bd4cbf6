/*
 * Runs the scripts from the command line without Unity. It makes an object for each script type.
 * Then, for each object/seconds pair, it moves gaze focus to that object (or to none), plays that
 * long at 60 frames per second, and prints the active scene and the watched object's sound,
 * colour, loadUm condicao and z rotation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Tobii.Gaming;
using UnityEngine;
using UnityEngine.SceneManagement;

// Arguments come in object/seconds pairs, so an empty or odd count cannot be paired.
if (args.Length == 0 || args.Length % 2 == 1)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <object> <seconds> [<object> <seconds> ...]   (object 'none': looking at nothing)");
    return 1;
}

foreach (var type in typeof(sim).Assembly.GetTypes())
{
    // Only concrete MonoBehaviour subclasses outside any namespace, from the assembly that holds
    // sim, get an object.
    if (type.Namespace != null || type.IsAbstract || !type.IsSubclassOf(typeof(MonoBehaviour)))
        continue;
    var gameObject = new GameObject(type.Name);
    gameObject.AddComponent<AudioSource>();
    gameObject.AddComponent<Animator>();
    // AudioSource and Animator go on first so the script finds them, and dynamic sets countdown or
    // selectionColor on whichever type declares it.
    dynamic component = gameObject.AddComponent(type);
    if (type.GetField("countdown") != null)
        component.countdown = 2.3f;
    if (type.GetField("selectionColor") != null)
        component.selectionColor = new Color(1, 0, 0);
}
var loadUms = new Dictionary<string, Animator>();
for (var n = 2; n <= 4; n++)
{
    var loadUm = new GameObject("loadUm" + n);
    loadUms["ChangeColor" + n] = loadUm.AddComponent<Animator>();
    loadUm.AddComponent<loading>();
}

GazeAware gaze = null;
GameObject shown = null;
for (var i = 0; i < args.Length; i += 2)
{
    var looked = args[i] == "none" ? null : GameObject.Find(args[i]);
    if (gaze != null)
        gaze.HasGazeFocus = false;
    gaze = looked?.GetComponent<GazeAware>();
    if (gaze != null)
        gaze.HasGazeFocus = true;
    // For none, the last named object stays reported unless a scene load has replaced the object
    // list, so that Find no longer returns it.
    if (args[i] != "none")
        shown = looked;
    else if (shown != null && GameObject.Find(shown.name) != shown)
        shown = null;
    Engine.Play(float.Parse(args[i + 1], CultureInfo.InvariantCulture), 60);

    var line = $"{args[i]} {args[i + 1]} s: scene {(SceneManager.GetActiveScene().name is string scene ? $"\"{scene}\"" : "none")}; ";
    if (shown == null)
        line += args[i] == "none" ? "looking at nothing" : $"{args[i]} is not in the scene";
    else
    {
        line += $"{shown.name}: sound {(shown.GetComponent<AudioSource>()?.isPlaying == true ? "played" : "not played")}";
        var renderer = shown.GetComponent<MeshRenderer>();
        if (renderer != null)
            line += $", colour {renderer.material.color}";
        if (loadUms.TryGetValue(shown.name, out var animator))
            line += $", loadUm{shown.name[^1]} condicao {animator.GetInteger("condicao")}";
        line += $", rotation about z {shown.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture)}";
    }
    Console.WriteLine(line);
}
return 0;
