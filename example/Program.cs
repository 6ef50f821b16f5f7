// The start: does the engine's part, as the README tells.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
  public static void Main()
  {
    // Pointing Application.load at Load lets the game's LoadLevel calls rebuild the whole scene
    // through this same method.
    Application.load = Load;
    Load();
    // Each input line is either a touch, as "Began 100 40" or "Ended 700 40 1" with an optional
    // finger id, or a number of seconds to run, as "0.5"; the screen summary is printed after each
    // line.
    for (string line; (line = Console.ReadLine()) != null; Console.WriteLine(Screen()))
    {
      var words = line.Split(' ');
      if (words.Length > 1) Touch(Enum.Parse<TouchPhase>(words[0]), float.Parse(words[1]), float.Parse(words[2]), words.Length > 3 ? int.Parse(words[3]) : 0);
      else Run(float.Parse(line));
    }
  }

  public static void Load()
  {
    var tube = Make("tube", null, 0, 0);
    tube.AddComponent<destroytubes>();
    Make("startSea", tube, 0, -2.2f);
    // Each tube stacks three parts on its centre: a killband at 1.6, a scoring gap at 0 and a
    // killband at -1.6. Each is 1.6 high, so they meet edge to edge.
    foreach (var y in new[] { 1.6f, 0, -1.6f })
    {
      var part = Make(y == 0 ? "gap" : "killband", tube, 0, y);
      part.AddComponent<Collider>().size = new(0.3f, 1.6f, 1);
      if (y == 0) part.AddComponent<scoreAdder>();
      else
      {
        part.AddComponent<killbandrotate>();
        part.AddComponent<killbandtrigger>();
      }
    }

    // The tube is a prefab, kept out of the scene.
    GameObject.scene.Clear();
    // The clear above also drops every object from an earlier load, so a reload starts with none
    // of the old bird or tubes.
    var cam = Make("Main Camera", null, 0, 0, -10);
    cam.tag = "MainCamera";
    cam.AddComponent<Camera>();
    var bird = Make("bird", null, 0, 0);
    bird.AddComponent<Rigidbody>();
    bird.AddComponent<Collider>().size = new(0.5f, 0.5f, 1);
    bird.AddComponent<Animation>();
    bird.AddComponent<ninja>();
    cam.AddComponent<camJS>().bird = bird;
    cam.AddComponent<createTubeJS>().theTube = tube;
    var game = Make("control", null, 0, 0).AddComponent<control>();
    game.bird = bird;
    // The buttons hang off the camera at local z 5, so they move with it. A touch at pixel (100,
    // 40) maps through ScreenPointToRay to the offset (-3, -2), which is ButtonLeft's.
    game.buttonLeft = Make("ButtonLeft", cam, -3, -2, 5).AddComponent<Collider>().gameObject;
    game.buttonRight = Make("ButtonRight", cam, 3, -2, 5).AddComponent<Collider>().gameObject;
    Make("ButtonPlay", cam, 0, 0, 5).AddComponent<Collider>();
    game.helpSignL = Make("helpSignL", cam, -3, -1, 5);
    game.helpSignR = Make("helpSignR", cam, 3, -1, 5);
    Make("thisGameScore", cam, -3, 2, 5).AddComponent<TextMesh>();
    Make("bestScore", cam, 3, 2, 5).AddComponent<TextMesh>();
  }

  public static void Touch(TouchPhase phase, float x, float y, int finger = 0)
  {
    // The touch is seen for exactly one frame and cleared afterwards, so every call advances the
    // game one step.
    Input.touches = new[] { new Touch(new Vector3(x, y, 0), phase, finger) };
    Engine.Step();
    Input.touches = new Touch[0];
  }

  public static void Run(float seconds)
  {
    // At 60 frames a second, 0.2 seconds rounds to 12 steps and 0.02 seconds to 1.
    for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Step();
  }

  public static string Screen()
  {
    var bird = GameObject.Find("bird").transform.position;
    string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
    // Find skips inactive objects, so a hidden button or sign reads "off".
    string Shown(string name) => GameObject.Find(name) != null ? "on" : "off";
    return $"bird {bird.x:F2} {bird.y:F2} camera {Camera.main.transform.position.x:F2} score {Text("thisGameScore")} best {Text("bestScore")} play {Shown("ButtonPlay")} signs {Shown("helpSignL")} {Shown("helpSignR")} time {Time.timeScale} tubes {GameObject.scene.Count(g => g.GetComponent<destroytubes>() != null)}";
  }

  static GameObject Make(string name, GameObject parent, float x, float y, float z = 0)
  {
    var g = new GameObject(name);
    g.transform.SetParent(parent?.transform);
    g.transform.localPosition = new Vector3(x, y, z);
    return g;
  }
}
