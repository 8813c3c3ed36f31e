/*
 * Builds the menu and the tutorial scene as code, loads the menu, then turns each console line
 * into one engine frame. After each frame it prints the name and position of every object that has
 * a sphere collider. Play sets the mouse and the presses before calling Engine.Frame, which clears
 * the presses afterwards, so each press lasts exactly one frame. The loop ends at the end of
 * input, or after the frame in which Application.quitting fires.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the engine's host: registers the scenes, loads the menu, then runs a frame for each line
// of input and prints where the spheres are.
public static class Program
{
    public static void RegisterScenes()
    {
        SceneManager.scenesInBuild["Menu"] = () => new GameObject("Menu").AddComponent<LoadingScene>();
        SceneManager.scenesInBuild["Tutorial"] = () =>
        {
            var ball = Sphere("Ball", "Player", 0, 0);
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<ComputeDistance>();
            var level = new GameObject("Level Manager");
            var manager = level.AddComponent<LevelManagerScript>();
            manager.PlayerSphere = ball;
            // Both planets sit 5 units from the ball at the origin, since 3²+4² = 4²+3² = 25;
            // Planet also gives each one its Mass.
            manager.StaticSpheres = new[] { Planet("Planet 1", 1, 3, 4), Planet("Planet 2", 2, -4, -3) };
            level.AddComponent<MouseDragScript>();
        };
    }

    static GameObject Sphere(string name, string tag, float x, float y)
    {
        var sphere = new GameObject(name) { tag = tag };
        sphere.transform.position = new Vector3(x, y, 0);
        // The collider makes the object a target for Physics.Raycast and puts it in Main's
        // printout.
        sphere.AddComponent<SphereCollider>();
        return sphere;
    }

    static GameObject Planet(string name, float mass, float x, float y)
    {
        var planet = Sphere(name, "Static Planet", x, y);
        planet.AddComponent<StaticSphereScript>().Mass = mass;
        return planet;
    }

    // One line of input, one frame: the buttons' OnClick, the mouse and Space.
    public static void Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Looked up before the frame. Once a start has loaded the tutorial, the Menu object is
        // gone, menu converts to false, and start or exit then do nothing.
        var menu = Engine.objects.Find(o => o.name == "Menu")?.GetComponent<LoadingScene>();
        // Any three-word line moves the mouse, so "move x y" only moves it, while "click x y" also
        // clicks at that point.
        if (words.Length == 3) Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
        if (words.Length == 0) { }
        else if (words[0] == "start" && menu) menu.StartBtn();
        else if (words[0] == "exit" && menu) menu.ExitBtn();
        else if (words[0] == "click") Input.mouseButtonsDown.Add(0);
        else if (words[0] == "space") Input.keysDown.Add(KeyCode.Space);
        Engine.Frame();
    }

    static void Main()
    {
        RegisterScenes();
        SceneManager.LoadScene("Menu");
        bool quit = false;
        Application.quitting += () => quit = true;
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Play(line);
            foreach (var o in Engine.objects)
                if (o.GetComponent<SphereCollider>()) Console.WriteLine(o.name + " " + o.transform.position);
        }
    }
}
