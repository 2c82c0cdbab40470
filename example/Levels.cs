using UnityEngine;

/// <summary>
/// One builder a level, in place of its scene: the objects the level's scripts look up by name, with
/// their tags, components, parents and start positions, taken from the scripts' own numbers. No art:
/// a sprite is a list of sprite names.
/// </summary>
public static class Levels
{
    /// <summary>
    /// The scale of what grows in from nothing.
    /// </summary>
    static readonly Vector3 flat = new Vector3(0f, 0f, 1f);

    public static void Register()
    {
        EngineHost.Register(1, HenHouse);
        EngineHost.Register(2, Hens);
        EngineHost.Register(3, Eggs);
        EngineHost.Register(4, Minigame);
        EngineHost.Register(5, Transport);
        EngineHost.Register(6, Washeggs);
        EngineHost.Register(7, Drying);
        EngineHost.Register(8, Packing);
        EngineHost.Register(9, Unload);
    }

    /// <summary>
    /// Level 1: the door, then the grain bowl twice; the hens eat.
    /// </summary>
    static void HenHouse()
    {
        GameObject script = Common<s1_HenHouse>(0f);
        Sprite("arrw", -3.5f, 1.6f);
        Arrow("arrw1");
        Button("door1", -3.5f, 0.6f, script, "doorBtn");
        Hide(Sprite("door2", -3.9f, 0.6f));
        Hide(Sprite("door3", -3.1f, 0.6f));
        GameObject bowl = Button("bowl", -6.3f, 0.08f, script, "bowlBtn");
        Sprite("grains", 0f, 0.1f, bowl);
        for (int i = 1; i <= 8; i++)
        {
            GameObject hen = Sprite("hen" + i, -4.3f + 0.2f * i, 0.4f, null, "hen", "hens");
            hen.AddComponent<tk2dSpriteAnimator>();
            hen.transform.localScale = flat;
        }
        Sprite("grain1", -2.8f, -1.8f).transform.localScale = flat;
        Sprite("grain2", 2.3f, -1.8f).transform.localScale = flat;
        Particles("grainsp", "task");
        Sounds("entersound");
        Voices("voice");
        Finish(script, 3.83f);
    }

    /// <summary>
    /// Level 2: the eight hens into the house before the bar's 8 seconds run out.
    /// </summary>
    static void Hens()
    {
        GameObject script = Common<s2_Hen>(0f);
        GameObject gameover = Sprite("gameover", 0f, 8f);
        Button("gameoverbtn", 0f, -0.8f, script, "gameOverBtn", gameover);
        GameObject bar = Sprite("bar", -8f, 0.64f);
        Make("DepthMask", 0f, 0f, bar);
        Sprite("msg", 0f, 8f);
        Make("allhen", 3.6f, 0.9f);
        for (int i = 1; i <= 8; i++)
        {
            GameObject hen = Sprite("hen" + i, -5.4f + 1.2f * i, -2f, null, "hen");
            hen.tag = "hen";
            hen.AddComponent<tk2dSpriteAnimator>().defaultClip = "walk";
        }
        Arrow("arrw");
        Sounds("entersound");
        Voices("random");
        Voices("voice");
        Particles("task");
        Finish(script, 3.62f);
    }

    /// <summary>
    /// Level 3: house door, light switch, then five times hen to nest, egg to basket, hen back; or,
    /// after level 4, the four baskets onto the truck.
    /// </summary>
    static void Eggs()
    {
        GameObject script = Common<s3_Eggs>(0f);
        Button("henhouse", -3f, 1.2f, script, "houseBtn");
        Button("off", 4.2f, 1.2f, script, "switchBtn", null, "off button", "on button");
        Sprite("bg2", 0f, 0f).transform.localScale = flat;
        for (int i = 1; i <= 3; i++)
        {
            Sprite("light" + i, -2f + 2f * i, 2.4f, null, "lightoff", "lighton");
        }
        GameObject basket = Sprite("basket", 1.51f, -6f);
        for (int i = 1; i <= 5; i++)
        {
            Sprite("hen" + i, -5.5f + i, -3f, null, "hens", "hen");
            Sprite("egg" + i, 1.85f, -0.6f);
            Arrow("arrw" + i);
        }
        foreach (string arrow in new[] { "arrw", "arrw11", "arrw22", "arrw23", "arrw24" })
        {
            Arrow(arrow);
        }
        GameObject truck = Sprite("truck", -9f, 0.41f);
        Make("tire1", -1f, -0.6f, truck);
        Make("tire2", 1f, -0.6f, truck);
        for (int i = 1; i <= 4; i++)
        {
            GameObject load = Sprite("basket" + i, -5.5f + i, -2.3f);
            load.tag = "basket";
            load.transform.localScale = flat;
        }
        Sounds("entersound", "entersound2", "entersound3", "entersound4");
        Voices("random");
        Voices("voice");
        Particles("task");
        Finish(script, 3.52f);
    }

    /// <summary>
    /// Level 4: the basket catches golden eggs, not black ones, till the bar is full.
    /// </summary>
    static void Minigame()
    {
        GameObject script = Common<s4_Minigame>(0f);
        var minigame = script.GetComponent<s4_Minigame>();
        minigame.goldenEgg = Egg("goldegg", "golden", "golden broken");
        minigame.blackEgg = Egg("blackegg", "black", "black broken");
        Sprite("msg", 0f, 8f);
        GameObject basket = Sprite("basket", 0f, -6f);
        Edge(Make("front", 0f, 0.4f, basket), 0.6f);
        Edge(Make("shelfcol", 0f, -2.9f), 6f);
        Make("DepthMask", -4.03f, 0.2f);
        for (int i = 1; i <= 8; i++)
        {
            Hide(Sprite("eggs" + i, -4f + 0.4f * i, 3.3f));
        }
        Hide(Sprite("eggs", 0f, 3.3f));
        Voices("voice");
        Sounds("entersound4", "tryagain");
        Finish(script, 3.52f);
    }

    /// <summary>
    /// Level 5: the truck rides while the camera follows.
    /// </summary>
    static void Transport()
    {
        GameObject script = Common<s5_Transport>(0f);
        for (int i = 1; i <= 5; i++)
        {
            Make("tire" + i, -3f + i, -1.8f);
        }
        Finish(script, 8.64f);
    }

    /// <summary>
    /// Level 6: five eggs into the washer, then into the second basket.
    /// </summary>
    static void Washeggs()
    {
        GameObject script = Common<s6_Washeggs>(0f);
        Make("container", 0f, -0.9f).transform.localScale = flat;
        Make("basket1", -4.5f, -1f).transform.localScale = flat;
        Make("basket2", 3.5f, -1.7f).transform.localScale = flat;
        for (int i = 1; i <= 5; i++)
        {
            GameObject egg = Sprite("egg" + i, -4.5f, 2.2f - 0.8f * i);
            egg.tag = "eggs";
            Sprite("wet" + i, 0f, 0f, egg);
        }
        Arrow("arrw1");
        Arrow("arrw2");
        Sounds("entersound3");
        Voices("voice");
        Voices("random");
        Particles("task");
        Finish(script, 3.52f);
    }

    /// <summary>
    /// Level 7: the dryer pressed twice, then the broken eggs sorted off the conveyor into the bin.
    /// </summary>
    static void Drying()
    {
        GameObject script = Common<s7_Drying>(0f);
        Button("btn", -3.5f, -1f, script, "mcBtn", null, "off", "on");
        Sprite("front1", -0.57f, -6f);
        Make("machine", -1.55f, 1.91f);
        for (int i = 1; i <= 14; i++)
        {
            Make("wheel" + i, -4f + 0.6f * i, -2.6f);
        }
        for (int i = 1; i <= 13; i++)
        {
            Sprite("wet" + i, -1f + 0.5f * i, -0.63f);
        }
        GameObject conveyor = Make("eggs", -1.5f, -0.63f);
        foreach (int i in new[] { 2, 3, 5, 8, 9, 11, 12 })
        {
            GameObject egg = Sprite("egg" + i, 0.5f * (i - 1), 0f, conveyor, "egg", "broken");
            egg.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.5f, 1f);
            egg.tag = i == 12 ? "eggs" : "broken";
        }
        Trigger(Make("eggcol1", 4.8f, -0.63f));
        Trigger(Make("eggcol2", -0.8f, -0.5f));
        GameObject minigame = Make("minigame", 4.3f, -6.36f);
        Make("DepthMask", -2.8f, 1.41f, minigame);
        Sprite("msg", 4.59f, 6f);
        GameObject basket = Sprite("basket", 4.62f, 6f);
        for (int i = 1; i <= 6; i++)
        {
            Make("b" + i, -1f + 0.8f * i, -1.3f);
            Hide(Sprite("brokenegg" + i, -0.75f + 0.25f * i, 0.1f, basket));
        }
        foreach (string arrow in new[] { "arrw", "arrw1", "arrw2" })
        {
            Arrow(arrow);
        }
        Particles("smoke", "task");
        Voices("voice");
        Finish(script, 8.62f);
    }

    /// <summary>
    /// Level 8: eight eggs into the crate, the cover, the crate into the box, the box onto the truck;
    /// it is played twice, once a box.
    /// </summary>
    static void Packing()
    {
        GameObject script = Common<s8_Packing>(-4.8f);
        GameObject truck = Sprite("truck", -16f, -0.88f);
        for (int i = 1; i <= 5; i++)
        {
            Make("tire" + i, -4f + 1.5f * i, -0.9f, truck);
        }
        Button("maindoor", -1.3f, 0.8f, script, "doorBtn", truck);
        Hide(Sprite("door1", -1.8f, 0.8f, truck));
        Hide(Sprite("door2", -0.8f, 0.8f, truck));
        Hide(Sprite("box1", -4.39f, 0.39f, truck));
        Hide(Sprite("box2", -3.2f, 0.39f, truck));
        GameObject basket = Sprite("basket", -14f, -1.09f);
        for (int i = 1; i <= 8; i++)
        {
            Sprite("egg" + i, -0.8f + 0.2f * i, 0.3f, basket).tag = "eggs";
        }
        GameObject crate = Sprite("crate", -5.2f, -6f);
        Sprite("front", 0f, 0f, crate);
        Sprite("sep", 0f, 0f, crate);
        Button("cover", -5.2f, 0.6f, script, "coverBtn");
        Hide(Sprite("fillcrate", -5.2f, -1f));
        GameObject box = Sprite("box", -1.4f, 0.3f, null, "large box", "large box close");
        box.transform.localScale = flat;
        Sprite("boxfront", 0f, 0f, box);
        foreach (string arrow in new[] { "arrw", "arrw1", "arrw2", "arrw3" })
        {
            Arrow(arrow);
        }
        Sounds("entersound", "entersound2", "entersound3", "downsound", "collect");
        Voices("voice");
        Particles("task");
        Finish(script, 5.47f);
    }

    /// <summary>
    /// Level 9: the door, two boxes off the truck, six crates into the cabin; home, replay or rate.
    /// </summary>
    static void Unload()
    {
        GameObject script = Common<s9_Unload>(0f);
        GameObject truck = Sprite("truck", 0f, -0.88f);
        for (int i = 1; i <= 5; i++)
        {
            Make("tire" + i, -4f + 1.5f * i, -0.9f, truck);
        }
        Button("maindoor", -1.3f, 0.79f, script, "doorBtn", truck);
        Hide(Sprite("door1", -1.8f, 0.8f, truck));
        Hide(Sprite("door2", -0.8f, 0.8f, truck));
        for (int i = 1; i <= 2; i++)
        {
            Sprite("box" + i, -6.59f + 2.2f * i, 0.39f, truck, "box", "large box").tag = "boxes";
            Hide(Sprite("box" + i + "front", -9.55f + 3.11f * i, -2.08f));
        }
        Make("boxes", 0f, 0f);
        Make("cabin", 0f, 0f);
        for (int i = 1; i <= 6; i++)
        {
            GameObject crate = Sprite("crate" + i, (i <= 3 ? -7.37f : -5.73f) + 0.47f * i, -1.9f);
            crate.tag = "crates";
            Hide(crate);
        }
        foreach (string arrow in new[] { "arrw1", "arrw2", "arrw3" })
        {
            Arrow(arrow);
        }
        Sounds("downsound", "entersound2");
        Voices("random");
        Voices("voice");
        Particles("task");
        Button("home", -0.72f, -6f, script, "home");
        Button("replay", -2.23f, -6f, script, "replay");
        Button("rate", 0.88f, -6f, script, "rate");
        Sounds("endtask").AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// What every level has: the camera tk2dCamera tagged MainCamera, and the level's script on an
    /// object named after it.
    /// </summary>
    static GameObject Common<T>(float cameraX) where T : MonoBehaviour
    {
        GameObject camera = Make("tk2dCamera", cameraX, 0f);
        camera.transform.localPosition = new Vector3(cameraX, 0f, -10f);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var script = new GameObject(typeof(T).Name);
        script.AddComponent<T>();
        return script;
    }

    /// <summary>
    /// The end of a level: its next button, below the screen until it comes in, and endtask.
    /// </summary>
    static void Finish(GameObject script, float nextX)
    {
        Button("next", nextX, -6f, script, "next");
        Sounds("endtask").AddComponent<ParticleSystem>();
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var made = new GameObject(name);
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    /// <summary>
    /// A sprite whose collection holds the given sprite names, the first one shown; with none given,
    /// its own name.
    /// </summary>
    static GameObject Sprite(string name, float x, float y, GameObject parent = null, params string[] spriteNames)
    {
        GameObject made = Make(name, x, y, parent);
        made.AddComponent<tk2dSprite>().Collection = new tk2dSpriteCollection(spriteNames.Length > 0 ? spriteNames : new[] { name });
        return made;
    }

    static void Hide(GameObject sprite)
    {
        sprite.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
    }

    /// <summary>
    /// A hint arrow, hidden until a script shows it.
    /// </summary>
    static void Arrow(string name)
    {
        Hide(Sprite(name, 0f, 0f));
    }

    /// <summary>
    /// A sprite with a collider whose tap sends message to the level's script.
    /// </summary>
    static GameObject Button(string name, float x, float y, GameObject script, string message, GameObject parent = null, params string[] spriteNames)
    {
        GameObject made = Sprite(name, x, y, parent, spriteNames);
        made.AddComponent<BoxCollider>();
        var button = made.AddComponent<tk2dButton>();
        button.targetObject = script;
        button.messageName = message;
        return made;
    }

    static GameObject Sounds(params string[] names)
    {
        GameObject made = null;
        foreach (string name in names)
        {
            made = Make(name, 0f, 0f);
            made.AddComponent<AudioSource>();
        }
        return made;
    }

    /// <summary>
    /// The six sounds prefix1 to prefix6 that Random.Range(1, 7) picks from.
    /// </summary>
    static void Voices(string prefix)
    {
        for (int i = 1; i <= 6; i++)
        {
            Sounds(prefix + i);
        }
    }

    static void Particles(params string[] names)
    {
        foreach (string name in names)
        {
            Make(name, 0f, 0f).AddComponent<ParticleSystem>();
        }
    }

    /// <summary>
    /// A falling egg kept out of the level until s4_Minigame instantiates it.
    /// </summary>
    static GameObject Egg(string tag, params string[] spriteNames)
    {
        GameObject egg = Sprite(spriteNames[0] + "Egg", 0f, 0f, null, spriteNames);
        egg.tag = tag;
        egg.AddComponent<Rigidbody2D>();
        egg.AddComponent<CircleCollider2D>().radius = 0.25f;
        return EngineHost.Prefab(egg);
    }

    /// <summary>
    /// A still catch line of the given half width.
    /// </summary>
    static void Edge(GameObject line, float halfWidth)
    {
        line.AddComponent<EdgeCollider2D>().points = new[] { new Vector2(-halfWidth, 0f), new Vector2(halfWidth, 0f) };
        line.AddComponent<Rigidbody2D>().isKinematic = true;
    }

    /// <summary>
    /// A trigger area on the conveyor.
    /// </summary>
    static void Trigger(GameObject area)
    {
        area.AddComponent<BoxCollider>().size = new Vector3(0.4f, 1f, 1f);
        area.AddComponent<Rigidbody>();
    }
}
