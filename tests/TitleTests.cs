/*
 * Checks the title-scene flow and what it saves and loads: the title press, sign-in and the choice
 * of the next scene, the reset of saved flags, the loading of PlayerPrefs into GameInfo, cut
 * scenes and the title eye. MakeTitle builds the managers that a title scene holds and keeps the
 * music source and the scene changer's animator for the asserts. The object's name, Title_Main or
 * Team_Logo, chooses how the title behaves. Later tests also check that Serializer round trips a
 * value and that the Google plugin types are built into the game's assembly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Scene
{
    /// <summary>
    /// Three tracks: the title press is expected to play index 1, the main menu index 2.
    /// </summary>
    AudioClip[] tracks = Many(3, i => new AudioClip { name = "BGM" + i });
    AudioSource music;
    Animator closer;

    // The title scene's objects, as the example makes them.
    StartSceneManager MakeTitle(string name)
    {
        new GameObject("Login_Manager").AddComponent<GoogleManager>().EventSys = new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        GameObject changer = new GameObject("SceneChanger");
        closer = changer.AddComponent<Animator>();
        SceneChanger sceneChanger = changer.AddComponent<SceneChanger>();
        sceneChanger.anim = closer;
        sceneChanger.LoadingImage = Hidden("Loading");
        GameObject bgm = new GameObject("BGMManager");
        music = bgm.AddComponent<AudioSource>();
        bgm.AddComponent<BGMManager>().BGM = tracks;
        new GameObject("DataManager").AddComponent<DataManager>();
        GameObject title = new GameObject(name);
        StartSceneManager manager = title.AddComponent<StartSceneManager>();
        manager.anim = title.AddComponent<Animator>();
        return manager;
    }

    [Fact]
    public void FirstPressSignsInOnceAndLoadsTutorialThenMainMenuOnTheNextRun()
    {
        GameObject title = MakeTitle("Title_Main").gameObject;
        Host.Step();
        Assert.True(title.GetComponent<Animator>().GetBool("isTitle"));

        Host.Press(KeyCode.Space);
        // The first press is expected to save FirstTutorial as 1, loop tracks[1] and start the
        // scene changer's Close animation.
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTutorial"));
        Assert.Same(tracks[1], music.clip);
        Assert.True(music.isPlaying && music.loop);
        Assert.True(closer.GetBool("Close"));

        // Later presses do nothing once sign-in has started.
        music.clip = null;
        Host.Press(KeyCode.Mouse0);
        Host.Step();
        Assert.Null(music.clip);

        title.SendMessage("ToNextScene");
        // The first run goes to the tutorial; the changer shows its loading image and the sign-in
        // manager lets go of its EventSystem.
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
        Assert.True(GameObject.Find("SceneChanger").GetComponent<SceneChanger>().LoadingImage.activeSelf);
        Assert.Null(GoogleManager.GetInstance().EventSys);

        // The FirstTutorial flag saved on the first run is expected to send this run to MainMenu
        // with tracks[2].
        Host.NewScene();
        title = MakeTitle("Title_Main").gameObject;
        Host.Step();
        Host.Press(KeyCode.Mouse0);
        Host.Step();
        title.SendMessage("ToNextScene");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Same(tracks[2], music.clip);
    }

    [Fact]
    public void LogoIgnoresInputAndResetClearsTheSavedFlags()
    {
        string[] flags = { "FirstPlay", "FirstTutorial", "FirstSetting", "FirstUpgrade", "StageInfoProgress" };
        foreach (string key in flags)
        {
            PlayerPrefs.SetInt(key, 1);
        }
        MakeTitle("Team_Logo").Reset = true;
        Host.Step();
        foreach (string key in flags)
        {
            // The default of 9 tells a stored 0 from a removed key, so Reset must write each flag
            // as 0 rather than delete it.
            Assert.Equal(0, PlayerPrefs.GetInt(key, 9));
        }

        Host.Press(KeyCode.Space);
        Host.Step();
        // The logo screen is expected to ignore a key press: no sign-in and no closing.
        Assert.False(GoogleManager.GetInstance().bLoginSwitch);
        Assert.False(closer.GetBool("Close"));
    }

    [Fact]
    public void SavedDataLoadsIntoGameInfoWithDefaults()
    {
        PlayerPrefs.SetInt("FirstTutorial", 1);
        PlayerPrefs.SetString("HandMode", "LeftHand");
        PlayerPrefs.SetString("Sound", "Off");
        PlayerPrefs.SetInt("3Theme_Lock", 1);
        PlayerPrefs.SetInt("2-5Combo", 7);
        PlayerPrefs.SetInt("5-20-2Achieve", 1);
        new GameObject("DataManager").AddComponent<DataManager>();
        Host.Step();

        GameInfo.SaveData data = GameInfo.savedata;
        // Keys that are set load as saved; CurSuccessStage and Language are unset and come in as
        // their defaults, 1 and English.
        Assert.Equal(1, data.FirstTutorial);
        Assert.Equal(1, data.CurSuccessStage);
        Assert.Equal("LeftHand", data.HandMode);
        Assert.Equal("English", data.Language);
        // "3Theme_Lock" lands at index 1, so theme n goes to index n - 2.
        Assert.Equal(new[] { 0, 1, 0, 0 }, data.Lock);
        // "2-5Combo" lands at [2, 4]: the theme as it is, the stage less one.
        Assert.Equal(7, data.Combo[2, 4]);
        // "5-20-2Achieve" lands at [5, 19, 2]: only the stage is shifted down by one, and the
        // unset neighbour stays 0.
        Assert.Equal(1, data.Achieve[5, 19, 2]);
        Assert.Equal(0, data.Achieve[5, 19, 1]);
        // Sound "Off" is expected to mute the listener, and the screen to be set to 1920 by 1080
        // full screen that never sleeps.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void CutSceneEndPlaysMenuMusicAndGoesOn()
    {
        GameObject bgm = new GameObject("BGMManager");
        music = bgm.AddComponent<AudioSource>();
        bgm.AddComponent<BGMManager>().BGM = tracks;

        // The cut scene's object name picks the next scene: credit_alpha leads to MainMenu with
        // the menu track, intro to StageSelect.
        new GameObject("credit_alpha").AddComponent<CutScene>().ToNextScene();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Same(tracks[2], music.clip);
        new GameObject("intro").AddComponent<CutScene>().ToNextScene();
        Assert.Equal("StageSelect", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TitleEyeShowsTheFrameAndClearsItWhenDisabled()
    {
        GameObject eye = new GameObject("Eye");
        TitleAni ani = eye.AddComponent<TitleAni>();
        ani.imgEye = new GameObject("Image").AddComponent<Image>();
        ani.sprImage = Many(3, i => new Sprite());
        // Frame 2 shows the third sprite; disabling the object is expected to clear the image.
        ani.SetTexture(2);
        Assert.Same(ani.sprImage[2], ani.imgEye.sprite);
        eye.SetActive(false);
        Assert.Null(ani.imgEye.sprite);
    }

    [Serializable]
    class Progress
    {
        public int Stage;
        public List<string> Names;
    }

    [Fact]
    public void SerializerRoundTripsThroughStringAndBytes()
    {
        Progress saved = new Progress { Stage = 4, Names = new List<string> { "a", "b" } };
        Progress fromText = Serializer.Deserialize<Progress>(Serializer.ObjectToStringSerialize(saved));
        Progress fromBytes = Serializer.Deserialize<Progress>(Serializer.ObjectToByteArraySerialize(saved));
        Assert.Equal((4, "b"), (fromText.Stage, fromText.Names[1]));
        Assert.Equal((4, "b"), (fromBytes.Stage, fromBytes.Names[1]));
        // An empty string is expected to give null rather than throw.
        Assert.Null(Serializer.Deserialize<Progress>(""));
    }

    [Fact]
    public void GooglePluginDeclarationsBuildIntoTheGame()
    {
        foreach (string name in new[] { "GooglePlayGames.IClientImpl", "GooglePlayGames.BasicApi.Events.IEventsClient",
            "GoogleMobileAds.Common.IAdLoaderClient", "Com.Google.Android.Gms.Games.Stats.Stats", "GPGSIds" })
        {
            // GetType with true throws when the type is missing, so the test fails both on a
            // missing type and on a type with no members.
            Assert.NotEmpty(typeof(GameInfo).Assembly.GetType(name, true).GetMembers());
        }
    }
}
