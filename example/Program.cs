/*
 * Plays one scripted session against the save file opened first, so every later HelperScript and
 * PlayerPrefs read sees those saves. Loading runs until the Menu scene exists. The daily gift is
 * opened if its panel shows. GamePlay then runs for 1200 frames with the player and its edge
 * points pushed forward by hand. The run is ended through the save-me panel, and the game-over
 * texts are read. State passes only through the Scenes statics, GameManager.Instance and the saved
 * values.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays one session: Loading, the menu's daily gift, one run to game over. Saves are kept in a
/// file outside the repository (or the path given), so a second start is a returning player.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no arguments the same temp-folder file is reused on every start, so the saved
        // balance and streak carry over.
        string saves = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "runner-saves.json");
        PlayerPrefs.Open(saves);
        Console.WriteLine("Saves: " + saves);
        Console.WriteLine("Balance at start: " + HelperScript.getMoneyGame() + ", best: " + HelperScript.getHighScore());

        Scenes.Load("Loading");
        // uiDailyGift is assigned only when Scenes builds Menu, which happens at the end of a
        // frame in which a Loading script requested it. Steps of 0.1 s move Time.time ahead faster
        // than 60 fps would.
        while (Scenes.uiDailyGift == null)
            Scenes.Frames(1, 0.1f);
        Console.WriteLine("Loading done after " + Time.time.ToString("F1") + " s; scene Menu");

        // Gives the newly built Menu scripts two frames before PanelDailyGift's state is read.
        Scenes.Frames(2);
        if (Scenes.uiDailyGift.PanelDailyGift.activeSelf)
        {
            Console.WriteLine("Daily gift shown: day " + GameManager.Instance.numberJoinGameConsecutive + " of the streak");
            Scenes.uiDailyGift.OpenBoxGift();
            // One frame lets the opened box run before the closed box is hidden.
            Scenes.Frames(1);
            Scenes.box.HideBoxGiftClose();
            // Which reward came out is judged by whether the coin box is active; otherwise a
            // power-up is reported.
            Console.WriteLine("Daily gift opened: " + (Scenes.box.ObjBoxOpenCoin.activeSelf ? Scenes.box.txtNumberCoin.text + " coins" : "a power-up"));
            Scenes.uiDailyGift.ClosePanelDailyGift();
        }
        else
        {
            Console.WriteLine("No daily gift today");
        }
        Console.WriteLine("Balance: " + GameManager.Instance.MoneyGame);

        // The menu's play button.
        UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlay");
        // LoadScene only records a request; Frames builds GamePlay after this frame's step, so its
        // objects exist before Run uses them.
        Scenes.Frames(1);
        Run();
    }

    static void Run()
    {
        // What the player controller and the level generator would set.
        PandaController.stage = PandaController.StagePanda.Start;
        LevelManager.levelWave = LevelManager.LevelWave.EASY;
        LevelManager.wave = LevelManager.Wave.WAVE1;
        // 60 * 20 = 1200 frames, which is 20 simulated seconds at 1/60 s each.
        for (int frame = 0; frame < 60 * 20; frame++)
        {
            // Per-frame advance is gameSpeed / 60, so a speed of 6 moves 0.1 units a frame, 120
            // units over the run. The three points move by the same step, which keeps their
            // offsets from the player.
            Vector3 step = new Vector3(GameManager.Instance.gameSpeed / 60f, 0f, 0f);
            Scenes.player.transform.position += step;
            foreach (Transform point in new[] { TransformController.pointLtransform, TransformController.pointRtransform, TransformController.pointDtransform })
                point.position += step;
            // Keeps the package end 10 units past the right point. With the right point at 10,
            // that gives 20.
            Scenes.level.end_posPackage = TransformController.pointRtransform.position.x + 10f;
            Scenes.Frames(1);
            // Prints on frames 299, 599, 899 and 1199: four lines, one every 5 simulated seconds.
            if (frame % 300 == 299)
                Console.WriteLine("Running: score " + Scenes.score.txtScore.text + ", coins placed " + Scenes.coins.numberCoinSpawnLevelEasy);
        }
        // The coin pickup: every coin placed is taken.
        GameManager.Instance.numberCoinReviceWhenPlay = Scenes.coins.numberCoinSpawnLevelEasy;
        // The balance is written back through HelperScript here, so the saved balance printed at
        // the end includes the run's coins.
        GameManager.Instance.MoneyGame += GameManager.Instance.numberCoinReviceWhenPlay;
        HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);

        // The stage is set to Die before the panel opens. The 60 frames that follow are one second
        // of the save-me countdown.
        PandaController.stage = PandaController.StagePanda.Die;
        Scenes.saveMe.gameObject.SetActive(true);
        Scenes.Frames(60);
        Console.WriteLine("Save me: " + Scenes.saveMe.textTime.text + " s left, continue for " + Scenes.saveMe.txtGold.text + " gold");
        // EndRun closes save-me; the 60 frames after it run before the game-over texts are read.
        Scenes.saveMe.EndRun();
        Scenes.Frames(60);
        MenuGameOver over = Scenes.gameOver;
        Console.WriteLine("Game over: score " + over.txtScore.text + ", best " + over.txtBestScore.text + ", coins " + over.txtCoinRecive.text + ", video bonus " + over.txtShowInfoReciveCoin.text);
        Console.WriteLine("Saved balance: " + HelperScript.getMoneyGame() + ", saved best: " + HelperScript.getHighScore());
    }
}
