using UnityEngine;


// ALL SORTS OF FORMULAS
public class Utilities : MonoBehaviour {

	// Use this for initialization
    void Start()
    {

	
	}
	
	// Update is called once per frame
	void Update () {

	}

    
     
    //*** Citizen For This Mission ***//
    public static int CitizenForThisMission(int Mission)
    {
        // Linear per-mission formulas. For mission 3: 3 citizens, 6 enemies, radii 60 and 150,
        // attack timer 9, citizen life 15.
        return Mission;
    }
    //** Enemy For This Mission 
    public static int EnemyForThisMission(int Mission)
    {
        return Mission*2;
    }



    // *** CHANGE NUMBER FLUID *** //
  

    //***** CITIZEN MOVEMENT METHOD ***//
    public static float CitizenGT(int Mission)
    {
        return Mission;
    }
    //*** ENEMY MOVEMENT METHOD ***//
    public static float EnemyGT(int Mission)
    {
        return Mission;
    }
  // *** CURRENT WAY POINT TRIGGERS ENEMY ***//
    // LOWEST RADIUS OF AIM
    public static float LowestRadius(int Mission)
    {
        // For any positive mission, the follow radius is always 2.5 times the aim radius.
        return Mission * 20;
    }
    // HIGHEST RADIUS OF FOLLOW
    public static float HighestRadius(int Mission)
    {
        return  Mission*50;
    }

    // ****** CITIZEN BEING ATTACKED ********//
    public static int Attacktimer(int Mission)
    {
        return Mission*3;
    }

    //** COMPLETE CHANGE FORMULA ****************************************************************//
    public static int CitizenLife(int Mission)
    {
        return Mission * 5;
    }
    
}
