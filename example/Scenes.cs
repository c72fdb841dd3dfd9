// The two scenes, built as the Unity editor would have laid them out: objects are wired while
// inactive, then activated.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Ties each scene name to the method that builds its objects.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("MainMenu", BuildMainMenu);
        Host.RegisterScene("Play", BuildPlay);
    }

    static void BuildMainMenu()
    {
        GameObject sdk = new GameObject("CytarenSdk");
        // The object is kept inactive while it is wired. AddComponent runs Awake at once only on
        // an object active in the hierarchy, so Awake waits for SetActive(true) and sees the
        // fields set below.
        sdk.SetActive(false);
        sdk.AddComponent<CytarenSdk>().iapItemOriginId = new List<string> { "coins_100", "coins_500", "unlock_all" };
        sdk.SetActive(true);

        GameObject moreGames = new GameObject("MoreGames");
        moreGames.SetActive(false);
        MoreGames more = moreGames.AddComponent<MoreGames>();
        PanelMask mask = moreGames.AddComponent<PanelMask>();
        QuitGameNormal quit = moreGames.AddComponent<QuitGameNormal>();
        // One child object fills the fields of several components. quitGame and popAd below do the
        // same.
        more.moreGameObj = mask.moreGame = Child(moreGames, "moreGame");
        more.quitGameObj = mask.quitGame = quit.quitgameObj = Child(moreGames, "quitGame");
        more.quitGameObj.AddComponent<RateMoreGame>();
        more.popAdObj = mask.popad = Child(moreGames, "popAd");
        ScrollViewController scroll = more.popAdObj.AddComponent<ScrollViewController>();
        scroll.content = Child(more.popAdObj, "content").transform;
        scroll.dot1 = Child(more.popAdObj, "dot1").AddComponent<Image>();
        scroll.dot2 = Child(more.popAdObj, "dot2").AddComponent<Image>();
        scroll.dot3 = Child(more.popAdObj, "dot3").AddComponent<Image>();
        mask.mask = Child(moreGames, "mask");
        more.gameInfo = Resources.Load("MoreGames") as TextAsset;
        more.icon_sprite = new Texture[] { new Texture(), new Texture(), new Texture() };
        more.big_sprite = new Texture[] { new Texture(), new Texture(), new Texture() };
        moreGames.SetActive(true);

        GameObject root = new GameObject("UIRoot");
        root.SetActive(false);
        root.AddComponent<UIControlInMainMenu>();
        root.AddComponent<MainMenuGameControl>();
        root.AddComponent<TurtorialManager>();
        // AudioController.play indexes clips by AudioType, so Button_Press, which has the value 0,
        // needs its clip first.
        root.AddComponent<AudioController>().clips = new AudioClip[] { new AudioClip { name = "Button_Press" } };
        root.AddComponent<AudioSource>();
        root.SetActive(true);
    }

    static void BuildPlay()
    {
        GameObject root = new GameObject("UIRoot");
        root.SetActive(false);
        root.AddComponent<UIControlInPlay>();
        root.AddComponent<GameController>();
        root.AddComponent<TurtorialManager>();
        root.AddComponent<AudioController>();
        // The HUD is parented under the inactive root, so UIPlay and UIButton wake together with
        // it when the root is activated.
        GameObject hud = Child(root, "UIPlay");
        hud.AddComponent<UIPlay>();
        hud.AddComponent<UIButton>();
        root.SetActive(true);
    }

    static GameObject Child(GameObject parent, string name)
    {
        // The constructor makes the object a scene root. Setting parent then takes it out of the
        // roots and puts it under the parent, and it doesn't wake while the parent is inactive.
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
