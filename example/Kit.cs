using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Pieces that many scenes share: objects, the camera, UI texts, the minigame HUD.</summary>
public static class Kit
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>An object with a box collider of the given size (a trigger when asked).</summary>
    public static GameObject Box(string name, float x, float y, float w, float h, bool trigger = false, GameObject parent = null)
    {
        var go = Obj(name, parent, x, y);
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return go;
    }

    public static Rigidbody2D Body(GameObject go, float gravityScale = 1f, bool kinematic = false)
    {
        var rb = go.AddComponent<Rigidbody2D>();
        rb.gravityScale = gravityScale;
        rb.isKinematic = kinematic;
        return rb;
    }

    /// <summary>The camera tagged MainCamera, with the aspectset that the minigames read their view extents from.</summary>
    public static GameObject Camera(float x = 0, float y = 0)
    {
        var cam = Obj("Main Camera", null, x, y);
        cam.transform.position = new Vector3(x, y, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<aspectset>();
        return cam;
    }

    public static Text Text(string name, GameObject parent = null, string text = "")
    {
        var t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static string TextOf(string path)
    {
        var go = GameObject.Find(path);
        return go == null ? null : go.GetComponent<Text>().text;
    }

    /// <summary>The minigame HUD: score and coin texts and the tutorial overlay that keeps the game paused.</summary>
    public static MinigameInformationUI Hud(Play play, float closeTutorialAt = 0.5f)
    {
        var ui = Obj("UI");
        Obj("protect touch", ui);
        var top = Obj("top group", ui);
        var bottom = Obj("bottom group", ui);
        var hud = ui.AddComponent<MinigameInformationUI>();
        hud.UIPosition = MinigameInformationUI.UItype.UI_top;
        hud.topGroup = top;
        hud.bottomGroup = bottom;
        hud.scoreNumberTop = Text("score top", top).gameObject;
        hud.coinNumberTop = Text("coin top", top).gameObject;
        hud.scoreNumberBottom = Text("score bottom", bottom).gameObject;
        hud.coinNumberBottom = Text("coin bottom", bottom).gameObject;
        play.Key(closeTutorialAt, KeyCode.Return);
        play.Show("score", () => TextOf("UI/top group/score top"));
        play.Show("coins", () => TextOf("UI/top group/coin top"));
        return hud;
    }

    /// <summary>
    /// The engine stand-in does not resolve contacts; this keeps a body out of the given solids
    /// from the left (as a wall blocks a runner) and between a floor and a ceiling.
    /// </summary>
    public static void Block(Play play, GameObject body, Func<GameObject, bool> isSolid, float floorY, float ceilingY)
    {
        play.EachFrame(() =>
        {
            if (body == null) return;
            var rb = body.GetComponent<Rigidbody2D>();
            var me = body.GetComponent<Collider2D>().bounds;
            Vector3 p = body.transform.position;
            Vector2 v = rb.velocity;
            if (me.min.y < floorY) { p.y += floorY - me.min.y; if (v.y < 0) v.y = 0; }
            if (me.max.y > ceilingY) { p.y -= me.max.y - ceilingY; if (v.y > 0) v.y = 0; }
            foreach (var other in UnityEngine.Object.FindObjectsOfType<Collider2D>())
            {
                if (other.gameObject == body || !isSolid(other.gameObject)) continue;
                var b = other.bounds;
                if (me.max.x > b.min.x && me.min.x < b.min.x && me.max.y > b.min.y && me.min.y < b.max.y)
                    p.x = b.min.x - me.size.x / 2;
            }
            body.transform.position = p;
            rb.velocity = v;
        });
    }
}
