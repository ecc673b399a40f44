// The host's part for the scripts of src/: lays out one scene with their fields set as the editor would,
// then runs the stand-in engine's frames on commands read from standard input, one a line:
// a whole number N runs N frames, "click" taps in the next frame, any other word presses that store button.
using System.Reflection;
using UnityEngine;

// The tag is set after the constructor has added the object to the scene, so the scene lists every
// object placed here in creation order.
GameObject Place(string name, float x, float y, float z, string tag = "Untagged")
{
    var placed = new GameObject(name) { tag = tag };
    placed.transform.position = new Vector3(x, y, z);
    return placed;
}

// Tagged MainCamera, so Camera.main returns this Camera; its backgroundColor is printed after
// every command.
var mainCamera = Place("Main Camera", 0, 0, -10, "MainCamera");
var background = mainCamera.AddComponent<Camera>();
var colours = mainCamera.AddComponent<bg_camera>();
colours.color1 = new Color(0.2f, 0.6f, 1f);
colours.color2 = new Color(1f, 0.5f, 0.2f);

var fish = Place("fish", 3, 2, 0);
fish.AddComponent<fish_animation>();
var followCamera = Place("follow camera", 0, 0, -10);
followCamera.AddComponent<Camera>();
followCamera.AddComponent<camFolow>().target = fish.transform;
var downCamera = Place("down camera", 0, 0, -10);
downCamera.AddComponent<Camera>();
downCamera.AddComponent<cam_down_foll>();
var trailerCamera = Place("trailer camera", 0, 1, -10);
trailerCamera.AddComponent<Camera>();
trailerCamera.AddComponent<cam_trailer_new>();
var risingCamera = Place("rising camera", 0, 0, -10);
risingCamera.AddComponent<Camera>();
risingCamera.AddComponent<camera_trailer>();

var cloud = Place("cloud", 0, 12, 5);
cloud.AddComponent<cloud_running>().cloud_run = cloud;

for (int i = 0; i < 3; i++)
{
    // Each box and base starts with a material named plain. The status line prints the material of
    // the first visible object of each tag, here box 0 and base 0.
    Place("box " + i, i, 0, 0, "boxs").AddComponent<Renderer>().material = new Material("plain");
    Place("base " + i, i, -1, 0, "base").AddComponent<Renderer>().material = new Material("plain");
}
Place("box climate", 0, 0, 0).AddComponent<chang_ma>().materials = new[] { new Material("snow"), new Material("grass") };
Place("base climate", 0, 0, 0).AddComponent<chang_ma1>().materials = new[] { new Material("ice"), new Material("rock") };

var store = Place("store", 0, 0, 0);
var purchaser = store.AddComponent<Purchaser>();
// Assigned before any frame runs, since Start is only called in the first Engine.Frame.
purchaser.audiopur = store.AddComponent<AudioSource>();

string line;
// Runs until the end of input, when ReadLine returns null.
while ((line = Console.ReadLine()) != null)
{
    string command = line.Trim();
    if (command == "")
        continue;
    // A number runs that many frames of 1/60 s each at the default time scale, so 60 is one
    // second. Zero or a negative number runs none but still prints the status.
    if (int.TryParse(command, out int frames))
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }
    else if (command == "click")
    {
        // Only marks the tap; it takes effect in the next frame that runs, so a click needs a
        // following number such as 1 to show.
        Engine.Tap();
    }
    else
    {
        // Only public, parameterless instance methods declared on Purchaser itself are found, by
        // exact, case-sensitive name. For example, rat calls purchaser.rat(), while an inherited
        // method or one taking arguments gives the message below.
        var button = typeof(Purchaser).GetMethod(command, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        if (button == null)
            Console.WriteLine($"No store button named '{command}'.");
        else
            button.Invoke(purchaser, null);
    }

    // The names of Purchaser's static int fields that equal 1. The query is evaluated again each
    // time Any or Join reads it.
    var owned = typeof(Purchaser).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == 1).Select(f => f.Name);
    Console.WriteLine($"[{command}] time {Time.time:F2} s, background {background.backgroundColor}, sound {(purchaser.audiopur.isPlaying ? "played" : "silent")}");
    Console.WriteLine($"  cameras: main {mainCamera.transform.position}, follow {followCamera.transform.position}, down {downCamera.transform.position}, " +
        $"trailer {trailerCamera.transform.position} tilt x {trailerCamera.transform.eulerAngles.x:F1}, rising {risingCamera.transform.position}");
    // FindGameObjectsWithTag skips hidden objects, and [0] is the first object of that tag in
    // scene order.
    Console.WriteLine($"  cloud {cloud.transform.position} {(cloud.activeSelf ? "active" : "hidden")}, " +
        $"boxs {GameObject.FindGameObjectsWithTag("boxs")[0].GetComponent<Renderer>().material.name}, " +
        $"base {GameObject.FindGameObjectsWithTag("base")[0].GetComponent<Renderer>().material.name}, hello {fish_animation.hello}, " +
        $"owned: {(owned.Any() ? string.Join(" ", owned) : "none")}");
}
