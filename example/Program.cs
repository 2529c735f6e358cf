// Host that plays the engine's part for MainCamera
using System;
using System.Collections;
using UnityEngine;
using N = System.Numerics;

// Drives MainCamera from a console: Awake and Start are called by name, then each input line sets
// the Screen size or sends a one-argument message, runs one second of frames and prints the hand,
// rig and camera state.
MainCamera camera = new MainCamera { camRig = new GameObject(), hourArrow = new GameObject(), minuteArrow = new GameObject(), secondArrow = new GameObject() };
camera.transform.localPosition = new Vector3(-104.4505f, 0f, 0f);
Screen.width = 1080;
Screen.height = 1920;
camera.SendMessage("Awake");
IEnumerator start = (IEnumerator)camera.SendMessage("Start");
float wait = 0f;

string Turn(GameObject gameObject, Vector3 axis){
    N.Quaternion q = gameObject.transform.rotation.value;
    // Twice the atan2 of the axis part against w is the turn in degrees: 90° about up gives
    // atan2(0.707, 0.707) = 45°, doubled to 90.
    return (2 * Math.Atan2(N.Vector3.Dot(new(q.X, q.Y, q.Z), axis.value), q.W) * 180 / Math.PI).ToString("F1");
}

// The empty first line runs one second before any input is read.
for (string line = ""; line != null; line = Console.ReadLine()) {
    string[] words = line.Split(' ');
    if (words[0] == "Screen") {
        Screen.width = int.Parse(words[1]);
        Screen.height = int.Parse(words[2]);
    } else if (words.Length == 2) {
        camera.SendMessage(words[0], words[1]);
    }

    int frames = Application.targetFrameRate;
    Time.deltaTime = 1f / frames;
    for (int i = 0; i < frames; i++) {
        wait -= Time.deltaTime;
        if (wait <= 0f) {
            start.MoveNext();
            // The cast throws unless each yield is a WaitForSeconds.
            wait = ((WaitForSeconds)start.Current).seconds;
        }
        camera.SendMessage("LateUpdate");
    }
    Console.WriteLine($"{DateTime.Now:HH:mm:ss} hands {Turn(camera.hourArrow, Vector3.left)} {Turn(camera.minuteArrow, Vector3.left)} {Turn(camera.secondArrow, Vector3.left)}"
        + $" rig {Turn(camera.camRig, Vector3.up)} {camera.camRig.transform.position} camera {camera.transform.localPosition} fps {frames}");
}
