/*
 * Drives the game through Program.Play and Engine.Frame, then checks the scene objects, positions
 * and velocities that result. xUnit builds a new GameTests for each test, so the constructor
 * reloads the menu and clears the engine's static object list before every test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        // Registering by indexer overwrites the earlier entries, so repeating it for each test
        // does not throw.
        Program.RegisterScenes();
        SceneManager.LoadScene("Menu");
    }

    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    [Fact]
    public void StartLoadsTheTutorial()
    {
        Program.Play("start");
        Assert.Equal("Player", GameObject.FindGameObjectWithTag("Player").tag);
        Assert.Null(Find("Menu"));
    }

    [Fact]
    public void ExitQuits()
    {
        bool quitting = false;
        Application.quitting += () => quitting = true;
        Program.Play("exit");
        Assert.True(quitting);
    }

    [Fact]
    public void PlanetsAreScaledByTheirMass()
    {
        Program.Play("start");
        Assert.Equal("(1.00, 1.00, 1.00)", Find("Planet 1").transform.localScale.ToString());
        Assert.Equal("(2.00, 2.00, 2.00)", Find("Planet 2").transform.localScale.ToString());
    }

    [Theory]
    [InlineData(3, 4, 0.072, 0.096)]
    [InlineData(-3, 4, -0.072, 0.096)]
    [InlineData(-3, -4, -0.072, -0.096)]
    [InlineData(3, -4, 0.072, -0.096)]
    [InlineData(3, 0, 0, 0)]
    [InlineData(1, 1, -0.072, -0.096, 4, 5)]
    public void GravityMovesTheBallTowardsThePlanet(float x, float y, double dx, double dy, float ballX = 0, float ballY = 0)
    {
        // These objects are added on top of the loaded menu. With the ball and the planet 5 apart,
        // one frame moves the ball 0.12 towards the planet. For example, a planet at (3, 4) gives
        // the direction (0.6, 0.8), and (0.6, 0.8) x 0.12 = (0.072, 0.096).
        var planet = new GameObject("Planet");
        planet.transform.position = new Vector3(x, y, 0);
        planet.AddComponent<StaticSphereScript>().Mass = 1;
        var manager = new GameObject("Level Manager").AddComponent<LevelManagerScript>();
        manager.PlayerSphere = new GameObject("Ball");
        manager.PlayerSphere.transform.position = new Vector3(ballX, ballY, 0);
        manager.StaticSpheres = new[] { planet };
        Engine.Frame();
        Assert.Equal(ballX + dx, manager.PlayerSphere.transform.position.x, 4);
        Assert.Equal(ballY + dy, manager.PlayerSphere.transform.position.y, 4);
    }

    [Fact]
    public void AClickPicksUpAPlanetWhichFollowsTheMouseUntilTheNextClick()
    {
        Program.Play("start");
        var drag = Find("Level Manager").GetComponent<MouseDragScript>();
        // The ball at the origin lies under this point, yet the test expects nothing to be picked
        // up.
        Program.Play("click 0 0");
        Assert.False(drag.isDragging);
        Assert.Null(drag.DraggedObj);
        // The click hits Planet 1 (radius 0.5 at (3, 4)) 0.1 right of its centre. That offset is
        // kept, so the mouse at (3.3, 4.2) puts the planet at (3.2, 4.2).
        Program.Play("click 3.1 4");
        Program.Play("move 3.3 4.2");
        Assert.Equal("(3.20, 4.20, 0.00)", Find("Planet 1").transform.position.ToString());
        Program.Play("click 3.3 4.2");
        Program.Play("move 3.5 4.4");
        Assert.False(drag.isDragging);
        Assert.Equal("(3.20, 4.20, 0.00)", Find("Planet 1").transform.position.ToString());
    }

    [Fact]
    public void EachPressOfSpacePushesTheBallUpOnce()
    {
        Program.Play("start");
        var ball = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("Static Planet", ball.GetComponent<ComputeDistance>().staticPlanet.tag);
        Program.Play("space");
        // A blank line still runs a frame, with no press, which shows the push is not applied a
        // second time.
        Program.Play("");
        Assert.Equal("(0.00, 2.00, 0.00)", ball.GetComponent<Rigidbody>().velocity.ToString());
    }
}
