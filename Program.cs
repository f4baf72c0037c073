// The start, the host's part: builds the three scenes and runs one frame for each key read.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each character other than a line break runs one frame until input ends or Application.quit is
/// set; then every remaining object prints its name, x and y to at most two decimals, and its
/// angle.
/// </summary>
public static class Program
{
    public static void Main ()
    {
        // Build fills Engine.scenes, which Load looks up by name, so it must run first.
        Build();
        Engine.Load("Menu");
        int c;
        while (!Application.quit && (c = Console.Read()) >= 0)
            if (c != '\n' && c != '\r')
                Press((char)c);
        foreach (var o in Engine.objects)
            Console.WriteLine($"{o.name} {o.transform.position.x:0.##} {o.transform.position.y:0.##} {o.transform.angle}");
    }

    public static void Build ()
    {
        // This is a fixed step: every key advances game time by 0.1, and calling Build again
        // resets it to that value.
        Time.deltaTime = 0.1f;
        Engine.scenes["Menu"] = Engine.scenes["Game Over"] = () => new GameObject("Buttons").AddComponent<Buttons>();
        Engine.scenes["Lvl"] = () =>
        {
            var wave = Body("Wave", -5f, -6f, 2f, 8f);
            wave.tag = "Wave";
            wave.AddComponent<ClickCounter>().force = 5f;
            wave.AddComponent<WaveLife>().speed = 2f;
            wave.AddComponent<AudioSource>();
            var score = new GameObject("Score");
            score.AddComponent<Text>();
            score.AddComponent<WaveInfo>().wave = wave;
            var gen = new GameObject("PredioGen").AddComponent<PredioGen>();
            gen.transform.position = new Vector3(12f, -5f);
            gen.Predio1 = Predio(1);
            gen.Predio2 = Predio(2);
            gen.Predio3 = Predio(3);
            gen.Predio4 = Predio(4);
            var bg = Body("Background", 10f, 0f, 20f, 10f);
            // The original background is kept out of the frame loop, so only the copy made below
            // runs. Because the clone is shallow, its Paralax.rep still points at this original's
            // Transform.
            Engine.objects.Remove(bg);
            var p = bg.AddComponent<Paralax>();
            p.vel = 0.5f;
            p.rep = bg.transform;
            UnityEngine.Object.Instantiate(bg.transform, bg.transform.position, Quaternion.identity);
        };
    }

    public static void Press (char c)
    {
        // Only the Menu and Game Over scenes hold a Buttons. In Lvl, the letters b, r, m and q
        // therefore just run a plain frame.
        var b = Engine.objects.Select(o => o.GetComponent<Buttons>()).FirstOrDefault(x => x != null);
        if (c == 'b') b?.Begin();
        if (c == 'r') b?.Restart();
        if (c == 'm') b?.Menu();
        if (c == 'q') b?.Exit();
        // The key counts as pressed only in this frame, and any other character clears it.
        Input.down = c == ' ' ? KeyCode.Space : KeyCode.None;
        Engine.Frame();
    }

    static GameObject Body (string name, float x, float y, float w, float h)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        o.AddComponent<SpriteRenderer>().bounds.size = new Vector3(w, h);
        o.AddComponent<Rigidbody2D>();
        return o;
    }

    static Transform Predio (int n)
    {
        var o = Body("Predio" + n, 0f, 0f, 2f, 4f);
        // The building is kept out of the scene as a template, so it neither updates nor collides
        // until cloned. Predio2 is worth 20 points.
        Engine.objects.Remove(o);
        o.AddComponent<MoveLeft>().vel = 1f;
        o.AddComponent<CollideWithWave>().pontos = 10 * n;
        return o.transform;
    }
}
