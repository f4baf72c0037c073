/*
 * The tests drive the real scenes through Program.Build and Program.Press, one frame per
 * character, and check positions, score, scene changes and spawning. Engine and Application keep
 * their state in static fields shared by every test. For that reason each test rebuilds the scenes
 * and loads one first, Build resets Time.deltaTime to 0.1, and the button test clears
 * Application.quit itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static GameObject Lvl ()
    {
        Program.Build();
        Engine.Load("Lvl");
        // The Wave is created first in the Lvl builder, so it is index 0 of the freshly loaded
        // list.
        return Engine.objects[0];
    }

    /// <summary>
    /// A '.' is a plain frame with no key, and a space is a frame with Space pressed.
    /// </summary>
    static void Run (string keys)
    {
        foreach (var k in keys)
            Program.Press(k);
    }

    static T Find<T> () => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    static Transform Predio (float x, float y) => Object.Instantiate(Find<PredioGen>().Predio2, new Vector3(x, y), Quaternion.identity);

    [Fact]
    public void Buttons ()
    {
        Program.Build();
        Engine.Load("Menu");
        Run("b");
        Assert.Equal("Lvl", Engine.scene);
        Engine.Load("Game Over");
        Run("r");
        Assert.Equal("Lvl", Engine.scene);
        Engine.Load("Game Over");
        Run("m");
        Assert.Equal("Menu", Engine.scene);
        Run("q");
        Assert.True(Application.quit);
        Application.quit = false;
    }

    [Fact]
    public void SpaceLiftsOncePerPress ()
    {
        var w = Lvl().transform;
        Run(" .");
        Assert.Equal(-6f + 0.5f - 0.4f, w.position.y, 4);
    }

    [Fact]
    public void WaveSinksThenGameOver ()
    {
        var w = Lvl();
        w.transform.position = new Vector3(-5f, 0f);
        Run(" ");
        Assert.Equal(0f, w.transform.position.y);
        Assert.True(w.GetComponent<AudioSource>().isPlaying);
        Run(new string('.', 60));
        Assert.Equal("Game Over", Engine.scene);
    }

    [Fact]
    public void BuildingMovesLeftUntilPastMinus20 ()
    {
        Lvl();
        // At y 50 the copy is far from the Wave box (centre y -6, height 8), so no collision
        // interferes.
        var b = Predio(-19f, 50f);
        Run(".");
        Assert.Equal(-20f, b.position.x);
        Assert.Contains(b.gameObject, Engine.objects);
        Run(".");
        Assert.DoesNotContain(b.gameObject, Engine.objects);
    }

    [Fact]
    public void BuildingCrashesOnlyIntoTheWaveOnce ()
    {
        var w = Lvl();
        var b = Predio(-4f, -6f);
        // b at (-4, -6) overlaps the Wave at (-5, -6), since 1 × 2 < 2 + 2 in x. The two copies at
        // (0, 50) overlap each other exactly, and the test expects no effect between them.
        var other = Predio(0f, 50f);
        Predio(0f, 50f);
        Run("..");
        Assert.Equal(20, w.GetComponent<WaveLife>().getScore());
        Assert.Equal(-6f - 0.4f - 1f, w.transform.position.y, 4);
        Assert.Equal(-4f, b.position.y);
        Assert.Equal(10f, b.angle);
        Assert.Equal(50f, other.position.y);
    }

    [Fact]
    public void TextShowsScore ()
    {
        Lvl().GetComponent<WaveLife>().addScore(7);
        Run(".");
        Assert.Equal("Score: 7", Find<Text>().text);
    }

    [Fact]
    public void BackgroundPlacesOneFollower ()
    {
        Lvl();
        var p = Find<Paralax>().transform;
        p.position = new Vector3(0.5f, 0f);
        Run("..");
        var all = Engine.objects.Where(o => o.GetComponent<Paralax>() != null).ToList();
        Assert.Equal(2, all.Count);
        Assert.Equal(19.5f, all[1].transform.position.x);
        p.position = new Vector3(-19.5f, 0f);
        Run(".");
        Assert.DoesNotContain(p.gameObject, Engine.objects);
    }

    [Fact]
    public void GeneratorSpawnsAllPrediosFaster ()
    {
        var w = Lvl();
        // Stopping the Wave and taking it out of collisions leaves the generator as the only thing
        // that changes the scene.
        w.GetComponent<WaveLife>().speed = 0f;
        w.GetComponent<Rigidbody2D>().simulated = false;
        var g = Find<PredioGen>();
        Time.deltaTime = 0.5f;
        Run("..");
        // Wave, Score, PredioGen and the background copy make 4, so no building has appeared yet.
        // The next frame adds one at the generator's position.
        Assert.Equal(4, Engine.objects.Count);
        Run(".");
        Assert.Equal(g.transform.position, Engine.objects.Last().transform.position);
        Time.deltaTime = 2f;
        Run(new string('.', 19));
        Assert.Equal(1.48f, g.countdown, 4);
        var names = new HashSet<string>();
        // Buildings are picked at random, so 100 frames are run to see every template's name,
        // which the clones keep.
        for (int i = 0; i < 100; i++)
        {
            Run(".");
            names.UnionWith(Engine.objects.Select(o => o.name));
        }
        Assert.Superset(new HashSet<string> { "Predio1", "Predio2", "Predio3", "Predio4" }, names);
    }
}
