using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean state: no objects, empty PlayerPrefs, fresh singletons, and a
/// scene built as the example builds it.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        foreach (Type type in new[] { typeof(GameManager), typeof(EventManager), typeof(GooglePlayServicesManager), typeof(ALLATRO.Sdk.Services.Manager.SdkManager) })
            type.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        ScoreScripts.Score = 0;
        SaveMeScript.indexSaveMe = 0;
        PandaController.stage = PandaController.StagePanda.NoStart;
        PandaController.SubCoinPool = new Pool<EventSubCoin>();
        LevelManager.levelWave = LevelManager.LevelWave.EASY;
        LevelManager.wave = LevelManager.Wave.WAVE1;
        AdNetwork.RewardedVideo.noFill = false;
        Store.ForgetPayments();
        UnityEngine.Random.InitState(1);
    }

    /// <summary>
    /// Builds Loading (its scripts wake, but only a Loading test starts them), then the scene
    /// asked for, and runs one frame.
    /// </summary>
    protected static void Open(string scene)
    {
        Scenes.Load("Loading");
        if (scene != "Loading")
            Scenes.Load(scene);
        Scenes.Frames(1);
    }

    /// <summary>
    /// Runs frames for the given seconds of game time.
    /// </summary>
    protected static void Wait(float seconds, float delta = 0.1f)
    {
        for (float t = 0; t < seconds; t += delta)
            Scenes.Frames(1, delta);
    }

    /// <summary>
    /// The events of type T triggered from now on.
    /// </summary>
    protected static List<T> Heard<T>() where T : GameEvent
    {
        var heard = new List<T>();
        EventManager.Instance.AddListener<T>(e => heard.Add(e));
        return heard;
    }
}
