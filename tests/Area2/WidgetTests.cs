/*
 * Checks small UI and device components: screen-orientation locks, background music that stops on
 * focus loss, buttons that swap sprites, animate or toggle objects, and groups where only the
 * clicked button is highlighted. Each test builds objects with the Area2Test helpers and lets them
 * start with one or two Steps. It then clicks or sends messages and reads orientation, sprites,
 * colours, scales and active flags. Orientation checks a lock in one call, and ImageButtons builds
 * the labelled image buttons the group managers work on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area2WidgetTests : Area2Test
{
    /// <summary>
    /// Compares the autorotate flags in the order left, right, portrait, upside-down, so a single
    /// lock leaves exactly one true.
    /// </summary>
    static void Orientation(ScreenOrientation o, bool left, bool right, bool portrait, bool upsideDown)
    {
        Assert.Equal(o, Screen.orientation);
        Assert.Equal(new[] { left, right, portrait, upsideDown },
            new[] { Screen.autorotateToLandscapeLeft, Screen.autorotateToLandscapeRight, Screen.autorotateToPortrait, Screen.autorotateToPortraitUpsideDown });
    }

    [Fact]
    public void A2_25_ScreenLocksToLandscapeOrPortrait()
    {
        // Starting in portrait makes the switch visible. AutoRotationLeft sets LandscapeLeft as
        // soon as it is added, and its flags are checked after the first Step.
        Screen.orientation = ScreenOrientation.Portrait;
        Add<AutoRotationLeft>(Go("Left"));
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        StandInEngine.Step();
        Orientation(ScreenOrientation.LandscapeLeft, true, false, false, false);

        // Each later component overrides the lock set by the one before it.
        Add<AutoRotationPortrait>(Go("Portrait"));
        StandInEngine.Step();
        Orientation(ScreenOrientation.Portrait, false, false, true, false);

        // CameraAutoRotationCtrl picks the lock from m_IsPortrait, and the orientation changes
        // when the component is created, before any Step.
        Wired<CameraAutoRotationCtrl>(Go("CamLeft"), c => c.m_IsPortrait = false);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        StandInEngine.Step();
        Orientation(ScreenOrientation.LandscapeLeft, true, false, false, false);
        Wired<CameraAutoRotationCtrl>(Go("CamPortrait"), c => c.m_IsPortrait = true);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        StandInEngine.Step();
        Orientation(ScreenOrientation.Portrait, false, false, true, false);

        // For BookShelf_ScreenControl, HorizontallyOrNot false gives the landscape lock and true
        // gives portrait.
        Wired<BookShelf_ScreenControl>(Go("ShelfLandscape"), c => c.HorizontallyOrNot = false);
        StandInEngine.Step();
        Orientation(ScreenOrientation.LandscapeLeft, true, false, false, false);
        Wired<BookShelf_ScreenControl>(Go("ShelfPortrait"), c => c.HorizontallyOrNot = true);
        StandInEngine.Step();
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
    }

    [Fact]
    public void A2_26_FocusChangeStopsOrRestartsTheBackgroundMusicOnAndroid()
    {
        var go = Go("BgMusic");
        var music = Add<BgMusicPause>(go);
        music.bgAudio = Add<AudioSource>(go);
        // A 60-second mono clip at 44100 Hz keeps the source playing for the whole test.
        music.bgAudio.clip = AudioClip.Create("bg", 44100 * 60, 1, 44100, false);
        music.bgAudio.Play();
        // Gaining focus keeps the music playing, losing focus stops it, and regaining focus
        // restarts it.
        go.SendMessage("OnApplicationFocus", true);
        Assert.True(music.bgAudio.isPlaying);
        go.SendMessage("OnApplicationFocus", false);
        Assert.False(music.bgAudio.isPlaying);
        go.SendMessage("OnApplicationFocus", true);
        Assert.True(music.bgAudio.isPlaying);

        // On IPhonePlayer losing focus leaves the music playing; the platform is then set back to
        // Android.
        Application.platform = RuntimePlatform.IPhonePlayer;
        go.SendMessage("OnApplicationFocus", false);
        Assert.True(music.bgAudio.isPlaying);
        Application.platform = RuntimePlatform.Android;
        // With bgAudio null, losing focus must not throw. Nothing is asserted afterwards, so only
        // an exception would fail the test.
        music.bgAudio = null;
        go.SendMessage("OnApplicationFocus", false);
    }

    [Fact]
    public void A2_27_PressedButtonsSwapSpritePlayAndShowTheirObjects()
    {
        // BtnAnimatorHelper acts on its parent: the frame's Image takes the up or down sprite, and
        // the frame's Animator takes the Pressed state.
        var frame = Go("BtnFrame");
        var frameImage = Add<Image>(frame);
        var frameAni = Add<Animator>(frame);
        var btn = Button("Btn", frame.transform);
        var sound = Add<AudioSource>(btn.gameObject);
        sound.clip = AudioClip.Create("click", 44100, 1, 44100, false);
        var helper = Add<BtnAnimatorHelper>(btn.gameObject);
        helper.m_Up = Sprite("up");
        helper.m_Down = Sprite("down");
        helper.m_ObjClose = new[] { Go("Closed") };
        helper.m_ObjOpen = new[] { Go("Opened", null, false) };
        var tframe = Go("ToggleFrame");
        var tImage = Add<Image>(tframe);
        var toggle = Add<Toggle>(Go("Toggle", tframe.transform));
        var thelper = Add<BtnAnimatorHelper>(toggle.gameObject);
        thelper.m_Up = helper.m_Up;
        thelper.m_Down = helper.m_Down;
        thelper.m_ObjClose = new[] { Go("TClosed") };
        thelper.m_ObjOpen = new[] { Go("TOpened", null, false) };
        StandInEngine.Step();

        // The first click shows down, hides m_ObjClose, shows m_ObjOpen, enters Pressed and plays
        // the button's clip. The second click shows up again.
        StandInEngine.Click(btn.gameObject);
        Assert.Equal("down", frameImage.sprite.name);
        Assert.False(helper.m_ObjClose[0].activeSelf);
        Assert.True(helper.m_ObjOpen[0].activeSelf);
        Assert.True(frameAni.GetCurrentAnimatorStateInfo(0).IsName("Pressed"));
        Assert.True(sound.isPlaying);
        StandInEngine.Click(btn.gameObject);
        Assert.Equal("up", frameImage.sprite.name);
        // Deactivating the button takes the frame's animator out of Pressed.
        btn.gameObject.SetActive(false);
        Assert.False(frameAni.GetCurrentAnimatorStateInfo(0).IsName("Pressed"));

        // On a Toggle the sprites run the other way: the first click shows up and the second shows
        // down.
        StandInEngine.Click(toggle.gameObject);
        Assert.Equal("up", tImage.sprite.name);
        Assert.True(thelper.m_ObjOpen[0].activeSelf);
        Assert.False(thelper.m_ObjClose[0].activeSelf);
        StandInEngine.Click(toggle.gameObject);
        Assert.Equal("down", tImage.sprite.name);

        // A click shrinks animatorObj to 0.8 by 0.1 s and restores it to 1 by 0.22 s. A second
        // click shrinks it below 0.95 within 0.06 s.
        var bounce = Add<BtnAnimatorOnClick>(Go("Bounce"));
        bounce.animatorObj = Go("Icon", bounce.transform);
        var bbtn = Button("BounceBtn", bounce.transform);
        StandInEngine.Step();
        StandInEngine.Click(bbtn.gameObject);
        StandInEngine.Run(0.1f);
        Near(new Vector3(0.8f, 0.8f, 0.8f), bounce.animatorObj.transform.localScale);
        StandInEngine.Run(0.12f);
        Near(Vector3.one, bounce.animatorObj.transform.localScale);
        StandInEngine.Click(bbtn.gameObject);
        StandInEngine.Run(0.06f);
        Assert.True(bounce.animatorObj.transform.localScale.x < 0.95f);

        // A click copies BtnSprite's Click sprite into the button's pressed sprite state.
        var sprite = Add<BtnSprite>(Go("SpriteBtn"));
        sprite.button = Button("B", sprite.transform);
        sprite.Click = Sprite("click");
        StandInEngine.Step();
        StandInEngine.Click(sprite.button.gameObject);
        Assert.Equal("click", sprite.button.spriteState.pressedSprite.name);
    }

    /// <summary>
    /// Makes n buttons named btn0, btn1 and so on under parent, each with an Image and a child Text
    /// named Text.
    /// </summary>
    static Button[] ImageButtons(Transform parent, int n)
    {
        var list = new Button[n];
        for (int i = 0; i < n; i++)
        {
            list[i] = Button("btn" + i, parent);
            Add<Image>(list[i].gameObject);
            Text("Text", list[i].transform);
        }
        return list;
    }

    [Fact]
    public void A2_28_OnlyTheClickedButtonOfAGroupIsHighlighted()
    {
        // With m_IsUseForeach the group works on its own child buttons, swapping between the show
        // and unchecked sprites.
        var group = Add<BtnChangeManager>(Go("Group"));
        group.m_IsUseForeach = true;
        group.m_ImageShow = Sprite("show");
        group.m_ImageUnchecked = Sprite("unchecked");
        var btns = ImageButtons(group.transform, 3);
        // The colour group takes its buttons from m_AllObj, which are not its children, and gives
        // the clicked one alpha 1 and the rest 0.3.
        var colors = Add<BtnChangeManager>(Go("Colors"));
        colors.m_IsUseImageColor = true;
        var cbtns = ImageButtons(Go("Elsewhere").transform, 2);
        colors.m_AllObj = System.Array.ConvertAll(cbtns, b => b.gameObject);
        // Two Steps let both groups finish setting up before the first click.
        StandInEngine.Step();
        StandInEngine.Step();
        StandInEngine.Click(btns[1].gameObject);
        Assert.Equal(new[] { "unchecked", "show", "unchecked" }, System.Array.ConvertAll(btns, b => b.GetComponent<Image>().sprite.name));
        StandInEngine.Click(btns[2].gameObject);
        Assert.Equal("show", btns[2].GetComponent<Image>().sprite.name);
        StandInEngine.Click(cbtns[0].gameObject);
        Assert.Equal(1f, cbtns[0].GetComponent<Image>().color.a);
        Assert.Equal(0.3f, cbtns[1].GetComponent<Image>().color.a);

        // BtnImageShowOneColor finds its buttons under btnParent and applies the same alpha rule
        // of 1 and 0.3.
        var one = Add<BtnImageShowOneColor>(Go("OneColor"));
        one.btnParent = Go("Parent");
        var obtns = ImageButtons(one.btnParent.transform, 3);
        StandInEngine.Step();
        StandInEngine.Step();
        StandInEngine.Click(obtns[2].gameObject);
        Assert.Equal(new[] { 0.3f, 0.3f, 1f }, System.Array.ConvertAll(obtns, b => b.GetComponent<Image>().color.a));

        // BtnManager starts mains on mainDefault and seconds gray. Clicking a main gives it
        // mainChoice and red text, and resets the other main.
        var manager = Add<BtnManager>(Go("BtnManager"));
        var mains = ImageButtons(Go("Main").transform, 2);
        var seconds = ImageButtons(Go("Second").transform, 2);
        manager.allMainBtn = new List<GameObject> { mains[0].gameObject, mains[1].gameObject };
        manager.allSecondBtn = new List<GameObject> { seconds[0].gameObject, seconds[1].gameObject };
        manager.mainDefaultSprite = Sprite("mainDefault");
        manager.mainChoiceSprite = Sprite("mainChoice");
        manager.mainTextColor = Color.black;
        manager.mainTextChangeColor = Color.red;
        manager.secondColor = Color.gray;
        manager.secondTextColor = Color.black;
        manager.secondTextChangeColor = Color.blue;
        StandInEngine.Step();
        StandInEngine.Step();
        Assert.Equal("mainDefault", mains[1].GetComponent<Image>().sprite.name);
        Assert.Equal(Color.gray, seconds[0].GetComponent<Image>().color);
        StandInEngine.Click(mains[1].gameObject);
        Assert.Equal("mainChoice", mains[1].GetComponent<Image>().sprite.name);
        Assert.Equal(Color.red, mains[1].transform.Find("Text").GetComponent<Text>().color);
        Assert.Equal("mainDefault", mains[0].GetComponent<Image>().sprite.name);
        // Clicking a second-level button turns it white without changing the main selection.
        // Clicking a main again returns the seconds to gray and the old main to mainDefault.
        StandInEngine.Click(seconds[0].gameObject);
        Assert.Equal(Color.white, seconds[0].GetComponent<Image>().color);
        Assert.Equal("mainChoice", mains[1].GetComponent<Image>().sprite.name);
        StandInEngine.Click(mains[0].gameObject);
        Assert.Equal(Color.gray, seconds[0].GetComponent<Image>().color);
        Assert.Equal("mainDefault", mains[1].GetComponent<Image>().sprite.name);
        // Second-level sprites assigned after start-up still apply on the next click: the clicked
        // button gets secondChoice and the other gets secondDefault.
        manager.secondDefaultSprite = Sprite("secondDefault");
        manager.secondChoiceSprite = Sprite("secondChoice");
        StandInEngine.Click(seconds[1].gameObject);
        Assert.Equal("secondChoice", seconds[1].GetComponent<Image>().sprite.name);
        Assert.Equal("secondDefault", seconds[0].GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void A2_29_ButtonsShowAndHideTheirObjects()
    {
        // both is in both the open and close lists and ends inactive, so the close list is applied
        // after the open list.
        var both = Go("Both");
        var show = Add<BtnShowAndCloseObj>(Go("ShowClose"));
        var btn = Button("Btn", show.transform);
        show.open = new[] { Go("A", null, false), both };
        show.close = new[] { Go("B"), both };
        StandInEngine.Step();
        StandInEngine.Click(btn.gameObject);
        Assert.True(show.open[0].activeSelf);
        Assert.False(show.close[0].activeSelf);
        Assert.False(both.activeSelf);

        var key = Add<CPShowKey>(Go("Key "));
        key.GQ_PHX_Keys = new[] { Go("Answer", null, false) };
        var label = Go("Label", key.transform);
        // Clicking a child of the CPShowKey object shows its keys, and clicking the object itself
        // hides them.
        StandInEngine.Click(label);
        Assert.True(key.GQ_PHX_Keys[0].activeSelf);
        StandInEngine.Click(key.gameObject);
        Assert.False(key.GQ_PHX_Keys[0].activeSelf);

        var ui = Go("Canvas").transform;
        var side = Add<CeBianLanCtrl>(Go("CeBianLan", ui));
        side.m_Open = Button("Open", ui);
        side.m_Close = Button("Close", ui);
        side.m_CeBianLanBG = Go("BG", ui, false);
        // A CeBianLanCtrl with only m_Open set keeps that button visible when clicked. The full
        // one swaps its open button for the background, and Close reverses that.
        var bare = Add<CeBianLanCtrl>(Go("Bare", ui));
        bare.m_Open = Button("OpenBare", ui);
        StandInEngine.Step();
        StandInEngine.Click(side.m_Open.gameObject);
        Assert.True(side.m_CeBianLanBG.activeSelf);
        Assert.False(side.m_Open.gameObject.activeSelf);
        StandInEngine.Click(side.m_Close.gameObject);
        Assert.False(side.m_CeBianLanBG.activeSelf);
        Assert.True(side.m_Open.gameObject.activeSelf);
        StandInEngine.Click(bare.m_Open.gameObject);
        Assert.True(bare.m_Open.gameObject.activeSelf);
    }
}
