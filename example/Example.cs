/*
 * Runs one mission from the command line. BuildScene lays out the scene and sets the static
 * mission, and the generator's components then get Start, as Unity would send it. The run prints
 * what is tagged Citizen or Enemy and where the player stands. It then takes the given lives
 * through TakeLives, reports one death per enemy found and prints the saved best stars and the
 * next mission. The tests call BuildScene and TakeLives directly.
 */
using System;
using UnityEngine;

// THE HOST'S PART: LOADS A MISSION'S SCENE AS UNITY WOULD, CALLS START AND PLAYS THE MISSION TO ITS END
public class Example
{
    public static int Main(string[] args)
    {
        int Mission = 0, LivesLost = 0;
        // The second argument is optional, but if it is given it must parse. For example, "3 4"
        // gives mission 3 with 4 lives lost, while "11" or "3 x" print the usage and return 1.
        if (args.Length == 0 || !int.TryParse(args[0], out Mission) || Mission < 1 || Mission > 10
            || (args.Length > 1 && !int.TryParse(args[1], out LivesLost)))
        {
            Console.WriteLine("usage: dotnet run --project example -- <mission 1-10> [lives lost, default 0]");
            return 1;
        }
        // BuildScene sets OpponentGenerator.MISSION and fills the prefab fields, so it must come
        // before Start is sent.
        OpponentGenerator Generator = BuildScene(Mission);
        Generator.gameObject.SendMessage("Start");

        //***** WHAT START SPAWNED *****//
        GameObject[] Citizens = GameObject.FindGameObjectsWithTag("Citizen");
        for (int i = 0; i < Citizens.Length; i++)
        {
            // Names are given only here, numbering citizens in scene-list order, and TakeLives
            // prints them when a citizen dies.
            Citizens[i].name = "Citizen " + (i + 1);
            Console.WriteLine(Citizens[i].name + " with life " + Citizens[i].GetComponent<Citizen>().MyLife);
        }
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject GO in Enemies)
        {
            EnemySoldier Soldier = GO.GetComponent<EnemySoldier>();
            // Tank prefabs carry no EnemySoldier, so for them the target part is left out.
            Console.WriteLine(GO.name + (Soldier == null ? "" : " aimed at " + Soldier.Target.name));
        }
        Transform Player = Generator.Player.transform;
        MyPlayerCustom Bars = Generator.Player.GetComponent<MyPlayerCustom>();
        Console.WriteLine("Player at " + Player.position + ", rotation " + Player.eulerAngles + ", energy bars " + Bars.CitizenBar + " and " + Bars.EnemyBar);

        //***** THE MISSION PLAYED *****//
        TakeLives(Generator, LivesLost);
        // Missions 1 to 8 end here once every citizen is gone, without counting enemy deaths. Tank
        // missions spawn no citizen, so the check is skipped for them.
        if (Mission < 9 && GameObject.FindGameObjectsWithTag("Citizen").Length == 0)
        {
            return 0;
        }
        foreach (GameObject GO in Enemies)
        {
            // One call per enemy printed above; the tests expect the last call to decide the win.
            Generator.EnemyDied();
        }
        // The value persists between runs in the PlayerPrefs file, and 0 means no mission end has
        // saved it yet.
        Console.WriteLine("Best stars saved for mission " + Mission + ": " + PlayerPrefs.GetInt("StarM" + Mission, 0));
        Generator.NextMission();
        Console.WriteLine("Next mission: " + OpponentGenerator.MISSION);
        return 0;
    }

    //***** THE MISSION'S SCENE, AS THE INSPECTOR HOLDS IT *****//
    public static OpponentGenerator BuildScene(int Mission)
    {
        // Emptying the scene list lets the tests build one scene after another without leftovers.
        Application.LoadLevel(0);
        OpponentGenerator.MISSION = Mission;
        GameObject GO = new GameObject("Generator");
        GO.transform.position = new Vector3(10, 0, 10);
        OpponentGenerator Generator = GO.AddComponent<OpponentGenerator>();
        // GameManager finds Sounds with GetComponent, so both must sit on this object. Win and
        // LevelLose are the only clips set here.
        GO.AddComponent<GameManager>();
        GO.AddComponent<AudioSource>();
        Sounds Sound = GO.AddComponent<Sounds>();
        Sound.Win = new AudioClip { name = "Win" };
        Sound.LevelLose = new AudioClip { name = "LevelLose" };
        Generator.Player = new GameObject("Player");
        Generator.Player.transform.position = new Vector3(0, 2, 0);
        Generator.Player.transform.eulerAngles = new Vector3(0, 90, 0);
        Generator.Player.AddComponent<MyPlayerCustom>();
        // Index N holds (N + 1, 0, N + 1).
        Generator.PlayerPosition = new Vector3[] { new Vector3(1, 0, 1), new Vector3(2, 0, 2), new Vector3(3, 0, 3), new Vector3(4, 0, 4) };
        // This fills CitizenMission1 to 8 and EnemyMission1 to 10 by name, so OpponentGenerator
        // needs public fields with exactly these names.
        for (int m = 1; m <= 10; m++)
        {
            if (m < 9)
            {
                GameObject CitizenPrefab = new GameObject("Citizen") { tag = "Citizen" };
                Citizen C = CitizenPrefab.AddComponent<Citizen>();
                C.MyLife = Utilities.CitizenLife(m);
                // This is integer division. For mission 3 it gives 6 / 3 = 2 enemies per citizen.
                C.MyEnemies = Utilities.EnemyForThisMission(m) / Utilities.CitizenForThisMission(m);
                typeof(OpponentGenerator).GetField("CitizenMission" + m).SetValue(Generator, Prefabs(CitizenPrefab, Utilities.CitizenForThisMission(m)));
            }
            // Missions 9 and 10 get a plain "Tank" object with no EnemySoldier.
            GameObject EnemyPrefab = new GameObject(m < 9 ? "Enemy" : "Tank") { tag = "Enemy" };
            if (m < 9)
            {
                EnemyPrefab.AddComponent<EnemySoldier>();
            }
            typeof(OpponentGenerator).GetField("EnemyMission" + m).SetValue(Generator, Prefabs(EnemyPrefab, Utilities.EnemyForThisMission(m)));
        }
        return Generator;
    }

    static GameObject[] Prefabs(GameObject Prefab, int Count)
    {
        GameObject[] List = new GameObject[Count];
        // Every entry is the same prefab object, and a count of 0 gives an empty array.
        Array.Fill(List, Prefab);
        return List;
    }

    // Lives go from the first citizen until it has none, then from the next. A citizen at 0 dies as
    // the game's citizen does: it leaves the scene and the generator counts it.
    public static void TakeLives(OpponentGenerator Generator, int Lives)
    {
        foreach (GameObject GO in GameObject.FindGameObjectsWithTag("Citizen"))
        {
            Citizen C = GO.GetComponent<Citizen>();
            // Once Lives reaches 0, Taken is 0 and the remaining citizens keep their life. For
            // example, in mission 3 (three citizens of life 15), 30 lives kill the first two and
            // leave the third whole.
            int Taken = Math.Min(Lives, C.MyLife);
            C.MyLife -= Taken;
            Lives -= Taken;
            if (C.MyLife == 0)
            {
                Console.WriteLine(GO.name + " died");
                GameObject.Destroy(GO);
                Generator.CitizenDied();
            }
        }
    }
}
