// The host's part, which Unity plays in the game: builds the scene in code, then runs one frame for
// each line typed on standard input and prints what is left in the scene when the input ends.
using System;
using System.Linq;
using UnityEngine;

public static class Example
{
    static void Main()
    {
        Build();
        string line;
        while ((line = Console.ReadLine()) != null) Play(line);
        foreach (GameObject g in Host.scene) Console.WriteLine(Describe(g));
    }

    // The objects the scripts look up, with the names, tags, layers and components they use.
    public static void Build()
    {
        Host.Clear();
        GameObject player = Make("Player", -4.8f, 40, "Player", 11);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();
        Player control = player.AddComponent<Player>();
        // Disabled while the opening runs: BeginGame enables it when the opening ends.
        control.enabled = false;
        player.AddComponent<BeginGame>();

        Make("Main Camera", -4.8f, 40).AddComponent<CameraFollow>().player = player;
        GameObject music = Make("Music", 0, 0);
        music.AddComponent<BGMusic>();
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioSource>();

        GameObject boy = Make("Boy", 14, 0);
        boy.AddComponent<Boy>();
        boy.AddComponent<SpriteRenderer>();
        boy.AddComponent<Animator>();

        // The girl sits on the Bobby car, held by her joint.
        GameObject girl = Make("Girl", 8.3f, 0);
        girl.AddComponent<Girl>();
        girl.AddComponent<SpriteRenderer>();
        girl.AddComponent<FixedJoint2D>();
        girl.AddComponent<Animator>().behaviours.AddRange(new StateMachineBehaviour[] {
            new GirlGetUpScript(), new GirlArguingScript(), new GirlWalking(), new Pushover(), new arguingStop() });
        GameObject bobbyCar = Body(Make("BobbyCar", 8, 0, "Interactable"));
        control.littleGirl = girl;
        control.bobbyCar = bobbyCar;

        GameObject cookie = Body(Make("COOKIE", 9.5f, 3));
        Body(Make("CookieJar", 9.5f, 3, "Interactable")).AddComponent<CookieFall>().cookie = cookie;

        Body(Make("LeiterLeiter", 2, 0)).AddComponent<ladder>();
        GameObject teddy = Body(Make("Teddy", 2, 3, "Teddy"));
        teddy.AddComponent<throwTeddy>();
        teddy.AddComponent<Animator>().behaviours.Add(new TeddyRiseScript());
        // The teddy collides only once the ladder knocks it down.
        teddy.GetComponent<BoxCollider2D>().enabled = false;

        // The end trigger is switched on once the teddy has risen.
        GameObject end = Make("TriggerEnd1", 4, 0);
        end.AddComponent<end1>();
        end.AddComponent<BoxCollider2D>().enabled = false;

        Make("Floor", 0, -1, "Floor", 0).AddComponent<BoxCollider2D>();
        Make("Platform", 5, 2, "Untagged", 9).AddComponent<BoxCollider2D>();
    }

    // Runs one frame from a typed line: keys held, and what the physics, animator and scene report.
    public static void Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode[] keys = new KeyCode[0];
        for (int i = 0; i < words.Length; i++)
        {
            switch (words[i])
            {
                case "hit":
                    Host.Touch(Find(words[++i]).GetComponent<Collider2D>(), Find(words[++i]).GetComponent<Collider2D>());
                    break;
                case "enter":
                case "exit":
                    Animator animator = Find(words[i + 1]).GetComponent<Animator>();
                    StateMachineBehaviour state = animator.behaviours.First(b => b.GetType().Name == words[i + 2]);
                    if (words[i] == "enter") state.OnStateEnter(animator, new AnimatorStateInfo(), 0);
                    else state.OnStateExit(animator, new AnimatorStateInfo(), 0);
                    i += 2;
                    break;
                case "at":
                    Transform moved = Find(words[++i]).transform;
                    moved.position = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]), moved.position.z);
                    break;
                case "music":
                    Find("Music").GetComponent<BGMusic>().transition(int.Parse(words[++i]), float.Parse(words[++i]), float.Parse(words[++i]));
                    break;
                default:
                    keys = keys.Append(Enum.Parse<KeyCode>(words[i])).ToArray();
                    break;
            }
        }
        Host.Frame(keys);
    }

    static string Describe(GameObject g)
    {
        string text = g.name + " " + g.transform.position;
        if (g.transform.localRotation.eulerAngles.magnitude != 0) text += " rotation " + g.transform.localRotation.eulerAngles;
        Rigidbody2D body = g.GetComponent<Rigidbody2D>();
        if (body != null) text += $" velocity {body.velocity} gravityScale {body.gravityScale} constraints {body.constraints}";
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        if (sprite != null) text += " flipX " + sprite.flipX;
        Animator triggered = g.GetComponent<Animator>();
        if (triggered != null) text += " triggers [" + string.Join(" ", triggered.triggers) + "]";
        string[] disabled = g.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name).ToArray();
        if (disabled.Length > 0) text += " disabled [" + string.Join(" ", disabled) + "]";
        AudioSource[] tracks = g.GetComponents<AudioSource>();
        if (tracks.Length > 0) text += " volumes [" + string.Join(" ", tracks.Select(t => t.volume.ToString("0.###"))) + "]";
        return text;
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

    static GameObject Make(string name, float x, float y, string tag = "Untagged", int layer = 0)
    {
        GameObject g = new GameObject(name) { tag = tag, layer = layer };
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    // A body with a box collider.
    static GameObject Body(GameObject g)
    {
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<BoxCollider2D>();
        return g;
    }
}
