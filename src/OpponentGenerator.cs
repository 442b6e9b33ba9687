/*
 * Spawns a mission's citizens and enemies and tracks the outcome. Start calls ThisMission, which
 * uses the static MISSION to pick the prefab arrays, star thresholds and player placement. Start
 * then reports the counts to the player's energy bars and spawns. Below mission 9 each citizen is
 * spawned followed by its share of enemies, each aimed at that citizen; missions 9 and up spawn
 * only enemies. EnemyDied and CitizenDied count deaths and call GameManager to win or lose, and a
 * win first scores stars from lost life and keeps the best score in PlayerPrefs.
 */
using UnityEngine;

// HANDLES ALL GENERATION AND DECLARATIONS OF ENEMIES, CITIZENS

public class OpponentGenerator : MonoBehaviour
{
    //***** SCRIPT ******//
    public static bool PAUSED = false;
    /// <summary>
    /// Read by ThisMission to choose one of cases 1 to 10, and by StarCalculation to build the
    /// PlayerPrefs key, for example "StarM3" for mission 3.
    /// </summary>
    public static int MISSION = 0;
    //**** BODY POSITION ****//
    private GameObject targetForEnemies;
    //***** CITIZEN GENERATION *****//
    public GameObject[] CitizenMission1;
    public GameObject[] CitizenMission2;
    public GameObject[] CitizenMission3;
    public GameObject[] CitizenMission4;
    public GameObject[] CitizenMission5;
    public GameObject[] CitizenMission6;
    public GameObject[] CitizenMission7;
    public GameObject[] CitizenMission8;

    //***** ENEMY GENERATION *****//
    public GameObject[] EnemyMission1;
    public GameObject[] EnemyMission2;
    public GameObject[] EnemyMission3;
    public GameObject[] EnemyMission4;
    public GameObject[] EnemyMission5;
    public GameObject[] EnemyMission6;
    public GameObject[] EnemyMission7;
    public GameObject[] EnemyMission8;
    /// <summary>
    /// Missions 9 and 10 have enemy arrays but no citizen arrays; Start sends them to GenerateTank,
    /// which spawns every entry here directly.
    /// </summary>
    public GameObject[] EnemyMission9;
    public GameObject[] EnemyMission10;
    /// <summary>
    /// Death counters, each compared for exact equality with its mission total, so the win or loss
    /// call happens when the count first reaches that total.
    /// </summary>
    int EnemyKilled = 0;
    int CitizenKilled = 0;
    public GameObject Player;
    /// <summary>
    /// ThisMission indexes entries 0 to 3, so missions 9 and 10 need at least four entries.
    /// </summary>
    public Vector3[] PlayerPosition;
    
 
    /// <summary>
    /// Running index into Ems shared by all citizens. The MyEnemies values of the citizen prefabs
    /// must add up to no more than Ems.Length, or Ems[EnemyIndex++] goes out of range.
    /// </summary>
    private int EnemyIndex = 0;
    /// <summary>
    /// Sum of MyLife read from the citizen prefabs as they are spawned, so it is full starting
    /// life; StarCalculation subtracts the life still held by surviving citizens.
    /// </summary>
    int TotalLife;
    int CitizenForThisMission = 0;
    /// <summary>
    /// Set from the enemy array's length; EnemyDied must count up to exactly this number to win.
    /// </summary>
    int EnemiesForThisMission = 0;
    GameObject[] CMs ;
    GameObject[] Ems ;
    /// <summary>
    /// Largest total life loss still worth 3 stars; StarStandard2 is the same for 2 stars.
    /// </summary>
    int StarStandard3;
    int StarStandard2;
    // Use this for initialization
    void Start()
    {
        // Must run first: the energy bars and both spawn paths read the counts and arrays it sets.
        ThisMission();
        Player.GetComponent<MyPlayerCustom>().SetEnergyBars(CitizenForThisMission, EnemiesForThisMission);
        if (MISSION < 9)
        {
            GenerateCitizens();
        }
        else
        {
            GenerateTank();
        }
    }
    void FixedUpdate()
    {
        if (PAUSED == true) return;
    }

    public void NextMission()
    {
        MISSION++;
        // Reloading resets every instance field (kills, EnemyIndex, TotalLife), but the static
        // MISSION keeps the new value.
        Application.LoadLevel(Application.loadedLevel);
    }
    //***** CREATE CITIZEN ***//
    void GenerateCitizens()
    {
        for (int i = 0; i < CMs.Length; i++)
        {
            // Stored in the field because GenerateEnemies reads the target from it, not from a
            // parameter.
            targetForEnemies = ObjectGeneration(CMs[i]);
            
            TotalLife += CMs[i].GetComponent<Citizen>().MyLife;
            GenerateEnemies();
        }
    }
    void GenerateEnemies()
    {
        
        // The loop count comes from the spawned citizen. With two citizens whose MyEnemies are 2
        // and 3, the first gets Ems[0] and Ems[1], and the second gets Ems[2] to Ems[4].
        for (int i = 0; i < targetForEnemies.GetComponent<Citizen>().MyEnemies; i++)
        {
            //***** GENERATE ENEMY ******//
            
            GameObject GO = ObjectGeneration(Ems[EnemyIndex++]);
            // Each enemy is told which citizen to go after.
            GO.GetComponent<EnemySoldier>().MyTarget(targetForEnemies);
        }
    }
    void GenerateTank()
    {
        for (int i = 0; i < Ems.Length; i++)
        {
            ObjectGeneration(Ems[i]);
        }
    }
    GameObject ObjectGeneration(GameObject OBJ)
    {
        // Every spawn appears at this generator's own position with no rotation, so placing this
        // object places the whole wave.
        return (GameObject)Instantiate(OBJ, transform.position, Quaternion.identity);
    }

    public void EnemyDied()
    {
        EnemyKilled++;
        if (EnemyKilled == EnemiesForThisMission)
        {
            // Stars are worked out before WinGame so the stored result is current when the win
            // runs.
            StarCalculation();
            gameObject.GetComponent<GameManager>().WinGame();
        }
    }

    public void CitizenDied()
    {
        CitizenKilled++;
        // In missions 9 and 10 the total is 0 and the counter is at least 1 after incrementing, so
        // LoseGame is never called from here.
        if (CitizenKilled == CitizenForThisMission)
        {
            gameObject.GetComponent<GameManager>().LoseGame();
        }
    }

    //***** STAR CALCULATION *****//
   
    void StarCalculation()
    {
        int ResultedLife = 0;
        string PlayerStarPrefs = "StarM" + MISSION; 
        int star= 0;
        // Surviving citizens are found by the "Citizen" tag, so only citizens still in the scene
        // add to ResultedLife.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Citizen");
        
        for (int i = 0; i < gos.Length; i++)
        {
            ResultedLife += gos[i].GetComponent<Citizen>().MyLife;
        }

       
        // With TotalLife 20 and survivors holding 17, the loss is 3. Mission 1's thresholds are 2
        // and 3, so this test fails, the next one passes, and the result is 2 stars.
        if (TotalLife - ResultedLife <= StarStandard3)
        {
            star = 3;
            // Three stars is the top score and is always written; the lower branches write only
            // when the stored value is lower, so the best result is kept.
            PlayerPrefs.SetInt(PlayerStarPrefs, 3);
        }
        else if (TotalLife - ResultedLife <= StarStandard2)
        {
            star = 2;
            if (PlayerPrefs.GetInt(PlayerStarPrefs, 0) < 3)
            {
                PlayerPrefs.SetInt(PlayerStarPrefs, 2);
            }
        }
        else
        {
            star = 1;
            if (PlayerPrefs.GetInt(PlayerStarPrefs, 0) < 2)
            {
                PlayerPrefs.SetInt(PlayerStarPrefs, 1);
            }

        }
        // Passes the survivors, the citizens lost (mission count minus survivors) and the stars
        // for this run.
        transform.GetComponent<GameManager>().StarsSetup(gos.Length, CitizenForThisMission - gos.Length, star);
    }

    //******** INIT FOR EACH MISSION ***//
    void ThisMission()
    {
        // There is no default case, so any other MISSION value leaves the counts, arrays and
        // thresholds at their defaults.
        switch (MISSION)
        {
            case 1:
                CitizenForThisMission = CitizenMission1.Length;
                EnemiesForThisMission = EnemyMission1.Length;
                CMs = CitizenMission1; Ems = EnemyMission1;
                StarStandard3 = 2; StarStandard2 = 3;
                // Missions 1 to 3 move the player only in x and z, keep its height, and turn it
                // 180 degrees about the vertical axis.
                Player.transform.position = new Vector3(PlayerPosition[0].x, Player.transform.position.y, PlayerPosition[0].z);
                Player.transform.eulerAngles = new Vector3(0, 180, 0);
                break;
            case 2:
                CitizenForThisMission = CitizenMission2.Length;
                EnemiesForThisMission = EnemyMission2.Length;
                CMs = CitizenMission2; Ems = EnemyMission2;
                StarStandard3 = 3; StarStandard2 = 4;
                Player.transform.position = new Vector3(PlayerPosition[0].x, Player.transform.position.y, PlayerPosition[0].z);
                Player.transform.eulerAngles = new Vector3(0, 180, 0);
                break;
            case 3:
                CitizenForThisMission = CitizenMission3.Length;
                EnemiesForThisMission = EnemyMission3.Length;
                CMs = CitizenMission3; Ems = EnemyMission3;
                StarStandard3 = 4; StarStandard2 = 5;
                Player.transform.position = new Vector3(PlayerPosition[0].x, Player.transform.position.y, PlayerPosition[0].z);
                Player.transform.eulerAngles = new Vector3(0, 180, 0);
                break;
            case 4:
                CitizenForThisMission = CitizenMission4.Length;
                EnemiesForThisMission = EnemyMission4.Length;
                CMs = CitizenMission4; Ems = EnemyMission4;
                StarStandard3 = 5; StarStandard2 = 6;
                // Missions 4 and 5 set the full position and reset rotation; missions 6 to 8 set
                // only position and keep the current rotation.
                Player.transform.position = PlayerPosition[1];
                Player.transform.eulerAngles = Vector3.zero;
                break;
            case 5:
                CitizenForThisMission = CitizenMission5.Length;
                EnemiesForThisMission = EnemyMission5.Length;
                CMs = CitizenMission5; Ems = EnemyMission5;
                StarStandard3 = 6; StarStandard2 = 7;
                Player.transform.position = PlayerPosition[1];
                Player.transform.eulerAngles = Vector3.zero;
                break;
            case 6:
                CitizenForThisMission = CitizenMission6.Length;
                EnemiesForThisMission = EnemyMission6.Length;
                CMs = CitizenMission6; Ems = EnemyMission6;
                StarStandard3 = 7; StarStandard2 = 8;
                Player.transform.position = PlayerPosition[1];
                break;
            case 7:
                CitizenForThisMission = CitizenMission7.Length;
                EnemiesForThisMission = EnemyMission7.Length;
                CMs = CitizenMission7; Ems = EnemyMission7;
                StarStandard3 = 9;  StarStandard2 = 10;
                Player.transform.position = PlayerPosition[2];
                break;
            case 8:
                CitizenForThisMission = CitizenMission8.Length;
                EnemiesForThisMission = EnemyMission8.Length;
                CMs = CitizenMission8; Ems = EnemyMission8;
                StarStandard3 = 9;  StarStandard2 = 10;
                Player.transform.position = PlayerPosition[2];
                break;
            case 9:
                 // CMs is left unset here; Start sends missions 9 and up to GenerateTank, which
                 // does not read it.
                 CitizenForThisMission = 0;
                 EnemiesForThisMission = EnemyMission9.Length;
                Ems = EnemyMission9;
                StarStandard3 = 9; StarStandard2 = 10;
                Player.transform.position = PlayerPosition[3];
                break;
            case 10:
                CitizenForThisMission = 0;
                EnemiesForThisMission = EnemyMission10.Length;
                Ems = EnemyMission10;
                StarStandard3 = 9; StarStandard2 = 10;
                Player.transform.position = PlayerPosition[3];
                break;
          
        }



    }
}
