using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders around the minigames: progress (AccessData), the wallets (CoinSystem), the gem cash
/// shop, the free-gems dialog and the ad test screen, and creating a duck (DuckCreation). The
/// duck creation's string tables are in Assets/DuckCreation/, its item lists in
/// Assets/Resources/shop/XML/.
/// </summary>
public static class ShopScenes
{
    /// <summary>
    /// Progress: the minigame HUD keeps the game paused until Return; then the minigame's score and
    /// coins show (score × the town's multiplier), its game over pays run exp, and the slot's energy
    /// is read (a new slot is filled to the maximum) and 10 of it spent.
    /// </summary>
    [Scene("AccessData")]
    static void Progress(Play play)
    {
        Kit.Camera();
        Kit.Hud(play, 1f);
        string paused = null;
        play.At(0.5f, () => paused = "timeScale " + Time.timeScale + ", tutorial " + (GameObject.Find("UI/protect touch") != null ? "shown" : "hidden"));
        play.At(1.5f, () => paused += "; after Return: timeScale " + Time.timeScale + ", tutorial " + (GameObject.Find("UI/protect touch") != null ? "shown" : "hidden"));
        // The minigame's part: it counts score and coins into the HUD, and its game over pays the exp.
        play.At(1.5f, () => { MinigameInformationUI.score = 150; MinigameInformationUI.coin = 3; });
        play.At(2f, () => AccessData.addExp(AccessData.typeEXP.expRun, MinigameInformationUI.score));
        string energy = null;
        play.At(2f, () => { energy = "new slot " + AccessData.getEn(); AccessData.AddEn(-10); energy += ", after spending 10: " + AccessData.getEn() + " of " + AccessData.getMaxEn(); });
        play.Show("pause", () => paused);
        play.Show("run exp", () => "" + AccessData.getExp(AccessData.typeEXP.expRun));
        play.Show("run level", () => "" + AccessData.ExptoLevel(AccessData.getExp(AccessData.typeEXP.expRun)));
        play.Show("run attribute", () => "" + AccessData.getAttVal(AccessData.typeEXP.expRun));
        play.Show("energy", () => energy);
    }

    /// <summary>
    /// Wallets: the duck runs through a reusable coin (CoinReuse, 2) and a coin made by
    /// CoinSystem.createCoin (5); the game over banks the pocket; the shop label shows the balance;
    /// then a purchase of 5 is withdrawn and one of 1000 refused.
    /// </summary>
    [Scene("CoinSystem")]
    static void Wallets(Play play)
    {
        Kit.Camera();
        var duck = Kit.Box("duck", -4, 0, 0.8f, 0.8f);
        Kit.Body(duck, 0f, true).velocity = new Vector2(3, 0);
        var coin = Kit.Obj("coin reuse", null, -2, 0);
        coin.AddComponent<CircleCollider2D>().isTrigger = true;
        var reuse = coin.AddComponent<CoinReuse>();
        reuse.collectorObject = "duck";
        reuse.coinvalmin = reuse.coinvalmax = 2;
        // A minigame's coin: made from its prefab, placed ahead of the duck.
        var template = Engine.MakePrefab(Kit.Obj("coin"));
        play.At(0.1f, () => CoinSystem.createCoin(duck, template, 5, false).transform.position = new Vector3(1, 0, 0));
        var label = Kit.Text("coin balance", Kit.Obj("Canvas"));
        label.gameObject.AddComponent<ShopShowCoinBalance>();
        string pocket = null, withdrawals = null;
        play.At(2.5f, () => { pocket = "" + CoinSystem.coinInPocket; CoinSystem.deposit(); });
        play.At(3f, () => withdrawals = "5: " + CoinSystem.withdraw(5) + ", 1000: " + CoinSystem.withdraw(1000) + ", pocket " + CoinSystem.coinInPocket);
        play.Show("pocket at game over", () => pocket);
        play.Show("coin label", () => label.text);
        play.Show("withdraw", () => withdrawals);
    }

    /// <summary>
    /// The free edition's gem cash shop: buys the gem pack and the unlimited gems (the billing
    /// stand-in answers unpaid), opens the free-gems dialog and asks for a video, then goes back.
    /// </summary>
    [Scene("Free Ver Cash Shop")]
    static void CashShop(Play play)
    {
        var cam = Kit.Camera();
        cam.AddComponent<GoogleMobileAdsDemoScript>();
        // The town that opens the shop names the way back (questdetector). On its own: town 5, which
        // has no builder here, so the play ends there (town 1 would send the player back to the shop).
        if (string.IsNullOrEmpty(InAppShop.backScene)) InAppShop.backScene = "town5";
        var canvas = Kit.Obj("Canvas");
        Kit.Obj("B Gem Pack", canvas).AddComponent<Button>();
        Kit.Obj("B Infinity Gem", canvas).AddComponent<Button>();
        Kit.Obj("Shop_B Get It", canvas).AddComponent<Button>();
        Kit.Text("shop_moneytext", canvas);
        Kit.Text("Text Description", canvas);
        var dialog = FreeGemDialog(canvas, -2000);
        var shop = Kit.Obj("Shop", canvas).AddComponent<InAppShop>();
        shop.showdelay = Kit.Text("showdelay", canvas);
        shop.reportText = Kit.Text("report", canvas);
        play.At(0.5f, () => shop.selectItem("gem_pack"));
        play.At(1f, () => shop.selectItem("infinity_gem"));
        play.At(1.5f, () => shop.selectItem("adslook"));
        play.At(2f, dialog.getAdsgemTrain);
        play.At(3f, shop.back);
        play.Show("report", In("Free Ver Cash Shop", () => string.Join(" | ", shop.reportText.text.Split('\n').Select(l => l.TrimStart(' ', '.')).Where(l => l != ""))));
        play.Show("gems shown", In("Free Ver Cash Shop", () => Kit.TextOf("shop_moneytext")));
        play.Show("watch ads", In("Free Ver Cash Shop", () => shop.showdelay.text));
        play.Show("purchase buttons", In("Free Ver Cash Shop", () => Shown("B Gem Pack") && Shown("B Infinity Gem") ? "shown" : "hidden"));
        ShowDialog(play, "Free Ver Cash Shop");
    }

    /// <summary>The free-gems dialog on screen: the player asks for a video, then closes it.</summary>
    [Scene("GetFreeGemDlg")]
    static void FreeGems(Play play)
    {
        Kit.Camera().AddComponent<GoogleMobileAdsDemoScript>();
        var dialog = FreeGemDialog(Kit.Obj("Canvas"), 0);
        play.At(0.5f, dialog.getAdsgemTrain);
        play.At(2f, dialog.getAdsgemTrainClose);
        ShowDialog(play, "GetFreeGemDlg");
    }

    /// <summary>The rewarded-video test screen: request, show and collect.</summary>
    [Scene("Talvenor_testcode")]
    static void AdTest(Play play)
    {
        Kit.Camera();
        var screen = Kit.Obj("Ads Test");
        screen.AddComponent<GoogleMobileAdsDemoScript>();
        var test = screen.AddComponent<Talvenor_testcode>();
        test.text = Kit.Text("text", screen).gameObject;
        test.text2 = Kit.Text("text2", screen).gameObject;
        test.buttonShow = Kit.Obj("button show", screen);
        string button = null;
        play.At(0.5f, () => { button = test.buttonShow.activeSelf ? "shown" : "hidden"; test.Clicked("show"); });
        play.At(1f, () => test.Clicked("get"));
        play.At(1.5f, () => test.Clicked("request"));
        play.Show("show button after the request", () => button);
        play.Show("reward", In("Talvenor_testcode", () => Kit.TextOf("Ads Test/text2")));
    }

    /// <summary>
    /// Create a duck: the item buttons come from the first-duck list (no duck saved yet) or the
    /// buy list; the player tries every item, asks for a name, tries the name of a saved duck if
    /// there is one, takes a random name then, and creates the duck.
    /// </summary>
    [Scene("DuckCreation")]
    static void CreateDuck(Play play)
    {
        Kit.Camera();
        // What the scene that opens this one sets (nothing in the scripts does): first duck or not,
        // the egg colour, and the way back (on its own: town 5, which has no builder here).
        DuckCreation.firstCreate = !PlayerPrefs.HasKey("duckData0_name");
        DuckCreation.colorToDuck = new Color(1f, 0.9f, 0.2f, 1f);
        if (DuckCreation.backScene == null) DuckCreation.backScene = "town5";
        foreach (var n in new[] { "1", "2", "3" }) {
            Art("duck_animator/duck_eye/duck_eye" + n + "_back", 120, 120);
            Art("duck_animator/duck_eye/duck_eye" + n + "_front", 120, 120);
            Art("duck_animator/duck_hair/duck_hair" + n, 256, 220);
            Art("duck_animator/duck_hat/duck_hat" + n, 256, 220);
            Art("duck_animator/duck_texture/duck_texture" + n, 148, 132);
            Art("duck_animator/duck_costume/duck_costume" + n, 320, 168);
        }
        var canvas = Kit.Obj("Canvas");
        Kit.Obj("Shop_Button", canvas).AddComponent<Button>();
        Kit.Text("DuplicateName", canvas);
        var namePanel = Kit.Obj("Add Name", canvas);
        var input = Kit.Obj("InputField", namePanel).AddComponent<InputField>();
        input.textComponent = Kit.Text("Text", input.gameObject);
        var confirm = Kit.Obj("Confirm", canvas);
        confirm.SetActive(false);

        var duck = Kit.Obj("Duck");
        GameObject Part(string name) { var p = Kit.Obj(name, duck); p.AddComponent<SpriteRenderer>(); return p; }
        var itemView = Kit.Obj("Items", canvas);
        var display = itemView.AddComponent<CreateItemDisplay>();
        var button = Kit.Obj("item");
        button.AddComponent<Button>();
        button.AddComponent<CreationItemButton>();
        display.itemButton = Engine.MakePrefab(button);

        var system = Kit.Obj("EventSystem");
        var shop = system.AddComponent<ShopManagement>();
        shop.headerText = Kit.Text("Item Header", canvas);
        shop.detailText = Kit.Text("Item Detail", canvas);
        var dc = system.AddComponent<DuckCreation>();
        dc.addNamePanel = namePanel;
        dc.confirmPanel = confirm;
        dc.inPutField = input.gameObject;
        dc.textField = input.textComponent.gameObject;
        dc.textNameforConfirmPage = Kit.Text("Joined", confirm).gameObject;
        dc.xml = Xml("names.xml");
        dc.xmlHeadName = Xml("heads.xml");
        dc.body = Part("body");
        dc.textureBody = Part("texture");
        dc.costume = Part("costume");
        dc.eyeBack = Part("eye back");
        dc.eyeFront = Part("eye front");
        dc.hair = Part("hair");
        dc.hat = Part("hat");
        dc.itemView = itemView;

        CreationItemButton[] Items() { return Enumerable.Range(0, itemView.transform.childCount).Select(i => itemView.transform.GetChild(i).GetComponent<CreationItemButton>()).ToArray(); }
        string offered = null, refused = null;
        play.At(0.5f, () => { foreach (var item in Items()) item.onClick(); });
        play.At(1f, () => { dc.onClick("create"); offered = input.text; });
        play.At(1.5f, () => {
            if (!PlayerPrefs.HasKey("duckData0_name")) return;
            input.text = PlayerPrefs.GetString("duckData0_name").ToLower();
            dc.onClick("add name okay");
            refused = input.text + ": " + Kit.TextOf("DuplicateName");
            dc.onClick("random name");
        });
        play.At(2f, () => dc.onClick("add name okay"));
        play.At(2.5f, () => dc.onClick("okay create"));
        play.Show("item buttons", In("DuckCreation", () => string.Join(", ", Items().Select(i => i.gameObject.name.Substring(5) + " " + i.itemType))));
        play.Show("last item", In("DuckCreation", () => shop.headerText.text + ": " + shop.detailText.text));
        play.Show("duck", In("DuckCreation", () => string.Join(", ", new[] { dc.body, dc.eyeFront, dc.hair, dc.hat, dc.textureBody, dc.costume }.Select(Look))));
        play.Show("offered name", () => offered);
        play.Show("name refused", () => refused);
        play.Show("confirm", In("DuckCreation", () => confirm.activeSelf ? Kit.TextOf("Canvas/Confirm/Joined") : null));
    }

    // ---- helpers of these scenes

    /// <summary>The "Get Free Gems" dialog at x (0 on screen, -2000 off), its four panels hidden, with GetFreeGemDlg.</summary>
    static GetFreeGemDlg FreeGemDialog(GameObject canvas, float x)
    {
        var dialog = Kit.Obj("Get Free Gems", canvas);
        ((RectTransform)dialog.transform).anchoredPosition = new Vector2(x, 0);
        foreach (var n in new[] { "Wait For Ads", "No Fill", "No Internet", "Get Gems" })
            Kit.Obj(n, dialog).transform.localScale = new Vector3(0, 1.000621f, 1);
        return dialog.AddComponent<GetFreeGemDlg>();
    }

    static void ShowDialog(Play play, string scene)
    {
        play.Show("free gems dialog", In(scene, () => ((RectTransform)GameObject.Find("Get Free Gems").transform).anchoredPosition.x == 0 ? "on screen" : "off screen"));
        play.Show("ad panel", In(scene, () => string.Join(", ", new[] { "Wait For Ads", "No Fill", "No Internet", "Get Gems" }.Where(Shown))));
        play.Show("gems in the save", () => "" + GemSystem.balance());
    }

    static bool Shown(string name) { return GameObject.Find(name).transform.localScale.x > 0 && GameObject.Find(name).transform.localScale.y > 0; }

    /// <summary>The value while the scene is the active one (null keeps the last one shown).</summary>
    static Func<string> In(string scene, Func<string> value) { return () => Engine.ActiveScene == scene ? value() : null; }

    static string Look(GameObject part)
    {
        var r = part.GetComponent<SpriteRenderer>();
        var c = r.color;
        return part.name + (part.activeSelf ? "" : " (off)") + (r.sprite == null ? "" : " " + r.sprite.name)
            + (c.Equals(Color.white) ? "" : " " + c.r.ToString("0.##") + "/" + c.g.ToString("0.##") + "/" + c.b.ToString("0.##") + "/" + c.a.ToString("0.##"));
    }

    static void Art(string path, int w, int h)
    {
        Engine.RegisterResource(path, new Texture2D(w, h) { name = path.Substring(path.LastIndexOf('/') + 1) });
    }

    static TextAsset Xml(string file)
    {
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "DuckCreation", file))) { name = file };
    }
}
