// Does the engine's part for the game's scripts: builds the scenes in code, runs frames, takes
// typed commands from standard input and prints the screen as text.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    const float Step = 0.02f;

    static void Main()
    {
        Engine.BuildScene = Build;
        Build("GameStart");
        Engine.Frame(Step);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string path = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (command)
            {
                case "":
                    break;
                case "quit":
                    return;
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(path, System.Globalization.CultureInfo.InvariantCulture) / Step); i > 0 && !Engine.QuitRequested; i--) Engine.Frame(Step);
                    break;
                case "tap":
                    Engine.Press();
                    Engine.Frame(Step);
                    break;
                case "back":
                    Engine.Press(KeyCode.Escape);
                    Engine.Frame(Step);
                    break;
                case "click":
                case "collide":
                case "trigger":
                    GameObject target = Find(path);
                    if (target == null) Console.WriteLine("no active object at " + path);
                    else if (command == "click") Click(target);
                    else Touch(target, command == "trigger");
                    Engine.Frame(Step);
                    break;
                case "show":
                    GameObject top = path == "" ? null : Find(path);
                    if (path != "" && top == null) Console.WriteLine("no active object at " + path);
                    else foreach (GameObject g in top != null ? new[] { top } : Engine.Roots.Where(r => r.activeSelf).ToArray()) Show(g.transform, 0, false);
                    break;
                default:
                    Console.WriteLine("commands: wait S, tap, click PATH, collide PATH, trigger PATH, back, show [PATH], quit");
                    break;
            }
        }
    }

    /// <summary>A path from a scene root through active objects; NAME[k] is the k-th of that name, from 0.</summary>
    static GameObject Find(string path)
    {
        Transform[] level = Engine.Roots.Select(r => r.transform).ToArray();
        Transform found = null;
        foreach (string part in path.Split('/'))
        {
            Match m = Regex.Match(part, @"^(.*)\[(\d+)\]$");
            string name = m.Success ? m.Groups[1].Value : part;
            found = level.Where(t => t.gameObject.activeSelf && t.name == name).Skip(m.Success ? int.Parse(m.Groups[2].Value) : 0).FirstOrDefault();
            if (found == null) return null;
            level = Enumerable.Range(0, found.childCount).Select(found.GetChild).ToArray();
        }
        return found == null ? null : found.gameObject;
    }

    /// <summary>A press and click go to the nearest object, from the target up, that handles each.</summary>
    static void Click(GameObject target)
    {
        Image image = target.GetComponent<Image>();
        if (image != null && !image.raycastTarget)
        {
            Console.WriteLine(target.name + " takes no clicks");
            return;
        }
        try
        {
            Handler<IPointerDownHandler>(target.transform)?.ToList().ForEach(h => h.OnPointerDown(new PointerEventData()));
            Handler<IPointerClickHandler>(target.transform)?.ToList().ForEach(h => h.OnPointerClick(new PointerEventData()));
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    static T[] Handler<T>(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            T[] handlers = t.GetComponentsInChildren<T>().Where(h => ((Component)(object)h).gameObject == t.gameObject).ToArray();
            if (handlers.Length > 0) return handlers;
        }
        return null;
    }

    /// <summary>The player touches the target's collider.</summary>
    static void Touch(GameObject target, bool trigger)
    {
        GameObject player = Engine.Roots.SelectMany(r => r.transform.GetComponentsInChildren<MonoBehaviour>())
            .First(m => m is PlayerManager || m is LevelPlayer).gameObject;
        Collider2D collider = target.GetComponent<Collider2D>();
        if (!trigger)
        {
            player.SendMessage("OnCollisionEnter2D", new Collision2D { collider = collider });
            return;
        }
        player.SendMessage("OnTriggerEnter2D", collider);
        player.SendMessage("OnTriggerExit2D", collider);
    }

    static void Show(Transform t, int depth, bool inCanvas)
    {
        string line = new string(' ', depth * 2) + t.name;
        Text text = t.GetComponent<Text>();
        if (text != null) line += " \"" + text.text + "\"";
        Toggle toggle = t.GetComponent<Toggle>();
        if (toggle != null) line += toggle.isOn ? " [on]" : " [off]";
        if (t.GetComponent<Button>() != null) line += " [button]";
        SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
        if (sprite != null && sprite.sprite) line += " sprite " + sprite.sprite.name;
        if (sprite != null && sprite.color.ToString() != Color.white.ToString()) line += " colour " + sprite.color;
        if (sprite != null && sprite.sortingLayerName != "Default") line += " layer " + sprite.sortingLayerName + " " + sprite.sortingOrder;
        if (!inCanvas && t.position.ToString() != Vector3.zero.ToString()) line += " at " + t.position;
        if (t.angle != 0) line += " turned " + t.angle.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), depth + 1, inCanvas || t.name == "Canvas");
        }
    }

    static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    /// <summary>What the engine's scene files would hold, made in code.</summary>
    static void Build(string scene)
    {
        GameObject ui = Make("UI");
        Make("Canvas", ui.transform);
        Make("UICamera", ui.transform).AddComponent<Camera>();
        if (scene != "SelectLevel")
        {
            GameObject mainCamera = Make("Main Camera");
            mainCamera.tag = "MainCamera";
            mainCamera.AddComponent<Camera>();
        }
        if (scene == "GameStart")
        {
            GameObject panel = Make("Panel");
            Make("Panel", panel.transform).AddComponent<SpriteRenderer>();
            Make("LineTrs", panel.transform);
            GameObject player = Player();
            player.AddComponent<Animation>();
            player.AddComponent<PlayerManager>().sprs = Sprites(player);
        }
        if (scene == "LevelBattle")
        {
            Make("LineTrs");
            GameObject player = Player();
            player.transform.position = new Vector3(0, -2, 0);
            player.AddComponent<LevelPlayer>().sprs = Sprites(player);
        }
        Audio();
        if (scene == "GameStart")
        {
            Make("GameManager").AddComponent<GameManager>();
            Make("LineManager").AddComponent<LineManager>();
            if (WacthAD1.instance == null) Make("WacthAD1").AddComponent<WacthAD1>();
        }
        if (scene == "SelectLevel") Make("LevelManager").AddComponent<LevelManager>();
        if (scene == "LevelBattle") Make("BattleManager").AddComponent<BattleManager>();
    }

    static GameObject Player()
    {
        GameObject player = Make("Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        return player;
    }

    static GameObject[] Sprites(GameObject player)
    {
        return new[] { "L", "R" }.Select((side, i) =>
        {
            GameObject spr = Make("Spr_" + side, player.transform);
            spr.AddComponent<SpriteRenderer>();
            SetRenderingLayer layer = spr.AddComponent<SetRenderingLayer>();
            layer.sortingLayer = "Player";
            layer.sortingOrder = i + 1;
            return spr;
        }).ToArray();
    }

    static void Audio()
    {
        GameObject go = Make("AudioManager");
        AudioManager audio = go.AddComponent<AudioManager>();
        audio.musicPlayer = go.AddComponent<AudioSource>();
        audio.effectPlayer = go.AddComponent<AudioSource>();
        audio.menuClickClip = new AudioClip { name = "menuClick" };
        audio.playJumpClip = new AudioClip { name = "playJump" };
        audio.dieClip = new AudioClip { name = "die" };
        audio.buyClip = new AudioClip { name = "buy" };
        audio.diamondClip = new AudioClip { name = "diamond" };
        audio.notBuyClip = new AudioClip { name = "notBuy" };
        audio.completeClip = new AudioClip { name = "complete" };
        audio.MainMusic = new AudioClip { name = "MainMusic" };
        audio.musicPlayer.clip = audio.MainMusic;
    }
}
