// The console host: it plays Unity's part for a player. It holds the level list, builds each level's
// objects as the inspector would, and reads one command a line from standard input, running the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Runs before Main or Run first touches Host, so the level names and scene builder are set
    /// before any load reaches Application.LoadLevel.
    /// </summary>
    static Host()
    {
        // These indices are what load takes, so load 3 gives Level3_practice; an index past the
        // end throws, and the command answers with cannot.
        Application.levels = new[] { "MainMenu", "Level1", "Level2_practice", "Level3_practice" };
        Application.buildScene = Build;
    }

    public static void Main()
    {
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(Run(line));
        }
    }

    // Runs one command and the frames of 0.1 s that follow it (one, or as many as wait asks for), and
    // returns what the last frame drew.
    public static string Run(string line)
    {
        // Runs of spaces are ignored; a blank line or a missing argument makes the indexing throw,
        // which gives a cannot reply.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            switch (w[0])
            {
                case "load": Application.LoadLevel(int.Parse(w[1])); break;
                // The wait replaces the single frame rather than adding to it: wait 1.8 gives 1.8
                // / 0.1 = 18 frames.
                case "wait": frames = (int)Math.Round(Number(w[1]) / 0.1f); break;
                // Step clears Input.down after one frame, so the key counts as pressed only in the
                // frame this command runs.
                case "key": Input.down = Enum.Parse<KeyCode>(w[1]); break;
                case "click":
                    // Buttons are drawn as their style name in brackets, so click pause looks for
                    // [pause] among the last frame's entries, and the latest match wins; with
                    // none, Last throws.
                    var r = GUI.drawn.Last(d => d.what == "[" + w[1] + "]").rect;
                    // The click lands on the button's centre, so a rect at (10, 20) sized 100 by
                    // 40 is clicked at (60, 40).
                    GUI.click = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
                    break;
                case "prefs": Prefs(w[1], w[2]); break;
                case "move": Named(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
                case "destroy": UnityEngine.Object.Destroy(Named(w[1])); break;
                case "play": Named(w[1]).GetComponent<Animation>().Play(w[2]); break;
                case "hit": Named(w[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Named(w[2]) }); break;
                case "blood": StaticEnemyAI.isDrawBloodTexture = true; break;
                default: return "unknown command: " + line;
            }
        }
        catch (Exception e) { return "cannot " + line + ": " + e.Message; }
        // A freshly loaded level gets its Start, Update and OnGUI in this same call.
        for (int i = 0; i < frames; i++) Application.Step(0.1f);
        return Drawn();
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    /// <summary>
    /// Find skips inactive objects, so the disabled enemy prefabs can't be named.
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    // A whole number is an int, a number with a point a float, anything else a string.
    static void Prefs(string key, string value)
    {
        // The order decides the type: 1 gives an int, 0.0 fails int parsing and gives a float, and
        // False gives a string.
        if (int.TryParse(value, out var i)) PlayerPrefs.SetInt(key, i);
        else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) PlayerPrefs.SetFloat(key, f);
        else PlayerPrefs.SetString(key, value);
    }

    // The frame's GUI list on one line, a run of the same entry as "entry xN".
    static string Drawn()
    {
        var parts = new List<string>();
        // n is the length of the run that starts at i, so i jumps to the next different entry;
        // only adjacent equal entries merge.
        for (int i = 0, n; i < GUI.drawn.Count; i += n)
        {
            for (n = 1; i + n < GUI.drawn.Count && GUI.drawn[i + n].what == GUI.drawn[i].what; n++) { }
            parts.Add(GUI.drawn[i].what + (n > 1 ? " x" + n : ""));
        }
        return "drawn: " + string.Join(" ", parts);
    }

    static Texture Tex(string name) => new Texture { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject Place(string name, float x)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, 0);
        return g;
    }

    // Levels 1-3 hold the same objects; level 0, the menu, has no script among these files.
    static void Build(int level)
    {
        if (level == 0) return;
        var player = Place("Player", 0);
        player.tag = "Player";
        var controls = new GameObject("Controls");

        var game = new GameObject("GameController");
        // AddComponent calls Awake at once, so this AudioSource is already present when
        // GameController is added on the next line.
        game.AddComponent<AudioSource>();
        var gc = game.AddComponent<GameController>();
        (gc.playerdeactivate, gc.Disable_Control, gc.music, gc.playerdeathsound, gc.buttonclick) = (player, controls, Clip("music"), Clip("playerdeath"), Clip("buttonclick"));
        (gc.scoretexture, gc.bestscoretexture, gc.texBG, gc.pause, gc.gameOver, gc.Blood, gc.ammo) = (Tex("score"), Tex("bestscore"), Tex("bg"), Tex("pause"), Tex("gameover"), Tex("blood"), Tex("ammo"));
        (gc.clockBG, gc.clockFG, gc.clockFG1, gc.clockFG2, gc.levelCleared, gc.caution) = (Tex("clockBG"), Tex("clockFG"), Tex("clockFG1"), Tex("clockFG2"), Tex("levelcleared"), Tex("caution"));
        // 28 styles: 0 ammo, 11 pause, 12 restart, 13 resume, 14 menu, 26 next, 27 score.
        var styles = "ammo,,,,,,,,,,,pause,restart,resume,menu,,,,,,,,,,,,next,score".Split(',');
        // A style's name is what its button draws and what click matches; the blank entries only
        // hold the listed indices in place.
        gc.guiSkin = new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };

        var spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        var prefabs = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Markers e1 to e5 sit at x 100, 120, 140, 160 and 180.
            Place("e" + (i + 1), 100 + 20 * i);
            prefabs[i] = new GameObject("Enemy" + (i + 1));
            // Inactive, so frames, Find and FindWithTag all pass over them.
            prefabs[i].SetActive(false);
        }
        (spawner.enemy1, spawner.enemy2, spawner.enemy3, spawner.enemy4, spawner.enemy5) = (prefabs[0], prefabs[1], prefabs[2], prefabs[3], prefabs[4]);

        var soldier = Place("Soldier", 30);
        var s = soldier.AddComponent<EnemyScriptActiveDeactive>();
        (s.patrolScript, s.AIscript, s.player, s.enemy) = (soldier.AddComponent<PatrolBehavior>(), soldier.AddComponent<StaticEnemyAI>(), player.transform, soldier.transform);
        soldier.AddComponent<Animation>();

        var zombie = Place("Zombie", 50);
        var z = zombie.AddComponent<CodeActivation>();
        (z.patrolScript, z.AIscript, z.player, z.enemy, z.music) = (zombie.AddComponent<PatrolBehavior>(), zombie.AddComponent<StaticEnemyAI>(), player.transform, zombie.transform, Clip("zombie"));
        // The zombie starts with its AI off and its patrol script on, and the tower below is built
        // the same way.
        z.AIscript.enabled = false;

        var tower = Place("Tower", 70);
        var t = tower.AddComponent<TowerActivation>();
        (t.patrolScript, t.AIscript, t.enemy) = (tower.AddComponent<PatrolBehavior>(), tower.AddComponent<SniperEnemyAI>(), tower.transform);
        t.AIscript.enabled = false;

        new GameObject("MiniTankBullet").AddComponent<MIniTanksBulletCollision>();
        new GameObject("Ads").AddComponent<AdmobIntestritial_JavaScript>();
    }
}
