using System;
using System.IO;
using UnityEngine;
using Xunit;

// MISSION AND PLAYERPREFS ARE STATIC
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// ONE TEST A JOB OF ../shared/jobs.md, THROUGH THE SCENE THAT THE EXAMPLE BUILDS
public class JobTests
{
    /// <summary>
    /// Console.WriteLine ends each printed line with Environment.NewLine, so exact expected output
    /// is built with it.
    /// </summary>
    static readonly string NL = Environment.NewLine;

    public JobTests()
    {
        // xUnit builds a new instance for every test, so this undoes the Sound and Music 0 that
        // the sound tests set.
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Music", 1);
    }

    static OpponentGenerator Start(int Mission)
    {
        OpponentGenerator Generator = Example.BuildScene(Mission);
        // This is the same start as Example.Main, without its printing.
        Generator.gameObject.SendMessage("Start");
        return Generator;
    }

    // What the stand-in printed while it ran: the sounds that a player would hear.
    static string Printed(Action Run)
    {
        TextWriter Out = Console.Out;
        StringWriter Lines = new StringWriter();
        Console.SetOut(Lines);
        try
        {
            Run();
        }
        finally
        {
            // This runs even when Run throws, so later output still reaches the console. An empty
            // result means nothing was printed.
            Console.SetOut(Out);
        }
        return Lines.ToString();
    }

    //***** START *****//
    [Fact]
    public void CitizenMissionSpawnsEachCitizenWithItsEnemiesAimedAtIt()
    {
        OpponentGenerator Generator = Start(3);
        GameObject[] Citizens = GameObject.FindGameObjectsWithTag("Citizen");
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        // Mission 3 expects 3 citizens and 6 enemies, which is 2 hunters per citizen.
        Assert.Equal((3, 6), (Citizens.Length, Enemies.Length));
        foreach (GameObject C in Citizens)
        {
            Assert.Equal(Generator.transform.position, C.transform.position);
            Assert.Equal(2, Array.FindAll(Enemies, E => E.GetComponent<EnemySoldier>().Target == C).Length);
        }
        MyPlayerCustom Bars = Generator.Player.GetComponent<MyPlayerCustom>();
        Assert.Equal((3, 6), (Bars.CitizenBar, Bars.EnemyBar));
    }

    // The example's player stands at (0, 2, 0) turned 90 degrees; position N is (N + 1, 0, N + 1).
    [Theory]
    [InlineData(1, 1, 2, 180)]
    [InlineData(2, 1, 2, 180)]
    [InlineData(3, 1, 2, 180)]
    [InlineData(4, 2, 0, 0)]
    [InlineData(5, 2, 0, 0)]
    [InlineData(6, 2, 0, 90)]
    [InlineData(7, 3, 0, 90)]
    [InlineData(8, 3, 0, 90)]
    public void PlayerIsPlacedByTheMissionsRule(int Mission, float XZ, float Height, float Turn)
    {
        // The rows expect missions 1 to 3 at position 0's x and z, keeping the example's height 2,
        // turned 180. Missions 4 to 6 stand at position 1 at height 0, turned 0 for 4 and 5 and 90
        // for 6. Missions 7 and 8 stand at position 2, turned 90.
        Transform Player = Start(Mission).Player.transform;
        Assert.Equal(new Vector3(XZ, Height, XZ), Player.position);
        Assert.Equal(new Vector3(0, Turn, 0), Player.eulerAngles);
    }

    [Theory]
    [InlineData(9)]
    [InlineData(10)]
    public void TankMissionSpawnsEveryTankAndNoCitizen(int Mission)
    {
        OpponentGenerator Generator = Start(Mission);
        MyPlayerCustom Bars = Generator.Player.GetComponent<MyPlayerCustom>();
        // The tests expect 18 tanks for mission 9 and 20 for mission 10, with the player at
        // PlayerPosition[3], (4, 0, 4).
        Assert.Equal(Mission * 2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Citizen"));
        Assert.Equal((0, Mission * 2), (Bars.CitizenBar, Bars.EnemyBar));
        Assert.Equal(Generator.PlayerPosition[3], Generator.Player.transform.position);
    }

    //***** WIN AND STARS *****//
    [Fact]
    public void WinComesAtTheLastEnemyWithTheWinScreenAndMusic()
    {
        OpponentGenerator Generator = Start(3);
        GameManager Manager = Generator.GetComponent<GameManager>();
        // In mission 3 each citizen has life 15, so 15 lives kill only the first. That leaves 2
        // saved and 1 lost, worth 1 star.
        Example.TakeLives(Generator, 15);
        // Five of the six enemy deaths print nothing, not even a log line; only the sixth ends the
        // mission.
        Assert.Equal("", Printed(() =>
        {
            for (int i = 0; i < 5; i++)
            {
                Generator.EnemyDied();
            }
        }));
        Assert.Contains("AudioSource plays Win", Printed(Generator.EnemyDied));
        Assert.Equal((2, 1, 1), (Manager.CitizenSaved, Manager.CitizenLost, Manager.Stars));
    }

    // Mission 1: one citizen of life 5, star limits 2 and 3.
    [Fact]
    public void StarsFollowTheLimitsAndTheSavedBestOnlyGoesUp()
    {
        PlayerPrefs.SetInt("StarM1", 0);
        // Each row is lives lost, stars and saved best. Life 5 minus 4 leaves 1 life and gives 1
        // star. Minus 3 leaves 2 and gives 2 stars. The third row earns 1 star but keeps the best
        // at 2, and losing only 2 gives 3.
        foreach ((int Lost, int Stars, int Saved) in new[] { (4, 1, 1), (3, 2, 2), (4, 1, 2), (2, 3, 3), (3, 2, 3) })
        {
            OpponentGenerator Generator = Start(1);
            Example.TakeLives(Generator, Lost);
            Generator.EnemyDied();
            Generator.EnemyDied();
            Assert.Equal(Stars, Generator.GetComponent<GameManager>().Stars);
            Assert.Equal(Saved, PlayerPrefs.GetInt("StarM1", 0));
        }
    }

    //***** LOSE *****//
    [Fact]
    public void MissionIsLostOnlyAtTheLastCitizenAndNeverInATankMission()
    {
        OpponentGenerator Generator = Start(3);
        // Thirty lives kill two of mission 3's three citizens without a loss. The next 15 kill the
        // last one and bring the lose sound.
        Assert.DoesNotContain("LevelLose", Printed(() => Example.TakeLives(Generator, 30)));
        Assert.Contains("AudioSource plays LevelLose", Printed(() => Example.TakeLives(Generator, 15)));
        // Start(9) runs when the delegate is made, before Printed captures output, so only
        // CitizenDied's output is checked. A tank mission is expected to print nothing.
        Assert.Equal("", Printed(Start(9).CitizenDied));
    }

    //***** NEXT MISSION *****//
    [Fact]
    public void NextMissionRaisesMissionAndReloadsTheLevel()
    {
        Start(1).NextMission();
        Assert.Equal(2, OpponentGenerator.MISSION);
        // The reload has emptied the scene list, so no citizen is left.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Citizen"));
    }

    //***** SOUNDS *****//
    static Sounds SoundPlayer()
    {
        // This player stands outside the scene list, and all of its clips and both match cards are
        // set.
        GameObject GO = new GameObject("Sounds");
        GO.AddComponent<AudioSource>();
        Sounds S = GO.AddComponent<Sounds>();
        S.Hit = new AudioClip { name = "Hit" };
        S.ShotGunBullet = new AudioClip { name = "ShotGunBullet" };
        S.Win = new AudioClip { name = "Win" };
        S.MainMenu = new AudioClip { name = "MainMenu" };
        S.LevelLose = new AudioClip { name = "LevelLose" };
        S.MatchCard = new Texture2D[] { new Texture2D { name = "Cat" }, new Texture2D { name = "Owl" } };
        S.MatchCardSound = new AudioClip[] { new AudioClip { name = "CatSound" }, new AudioClip { name = "OwlSound" } };
        return S;
    }

    [Fact]
    public void EffectsPlayAtTheCameraOnlyWhileSoundIsOn()
    {
        Sounds S = SoundPlayer();
        Assert.Equal("Plays Hit at " + Camera.main.transform.position + NL, Printed(S.Play_Hit));
        Assert.Contains("Plays ShotGunBullet", Printed(() => S.Play_Bullet("ShotGun")));
        PlayerPrefs.SetInt("Sound", 0);
        Assert.Equal("", Printed(S.Play_Hit));
    }

    [Fact]
    public void MusicNeedsMusicOnAndTheLoseSoundStopsItFirst()
    {
        Sounds S = SoundPlayer();
        PlayerPrefs.SetInt("Music", 0);
        Assert.Equal("", Printed(S.Play_GameWin));
        PlayerPrefs.SetInt("Music", 1);
        // The lose sound stops the playing menu music before it starts.
        Assert.Equal("AudioSource plays MainMenu" + NL + "AudioSource stops" + NL + "AudioSource plays LevelLose" + NL, Printed(() =>
        {
            S.Play_MainMenu();
            S.Play_LevelLose();
        }));
    }

    [Fact]
    public void MatchCardSoundPlaysTheClipOfTheCardWithTheSameName()
    {
        Sounds S = SoundPlayer();
        // The card clip is chosen by texture name, so Owl, the second card, plays OwlSound. An
        // unknown name such as Dog plays nothing.
        Assert.Contains("Plays OwlSound", Printed(() => S.Play_MatchCardSound(new Texture2D { name = "Owl" })));
        Assert.DoesNotContain("Plays", Printed(() => S.Play_MatchCardSound(new Texture2D { name = "Dog" })));
    }

    //***** UTILITIES *****//
    [Fact]
    public void UtilitiesGiveMissionThreesFigures()
    {
        // These are mission 3's expected values in the order of the calls in the second array.
        Assert.Equal(new float[] { 3, 6, 3, 3, 60, 150, 9, 15 }, new float[] { Utilities.CitizenForThisMission(3), Utilities.EnemyForThisMission(3),
            Utilities.CitizenGT(3), Utilities.EnemyGT(3), Utilities.LowestRadius(3), Utilities.HighestRadius(3), Utilities.Attacktimer(3), Utilities.CitizenLife(3) });
    }
}
