/*
 * Records a mission's result and plays its ending sound. StarsSetup stores and logs saved and lost
 * citizens and stars. WinGame and LoseGame log the static mission number and call the Sounds
 * component beside this one.
 */
using UnityEngine;

// ENDS THE MISSION: RESULT, WIN SCREEN AND ITS SOUND
public class GameManager : MonoBehaviour
{
    //***** WIN SCREEN *****//
    public int CitizenSaved;
    public int CitizenLost;
    public int Stars;

    public void StarsSetup(int Saved, int Lost, int Star)
    {
        CitizenSaved = Saved;
        CitizenLost = Lost;
        Stars = Star;
        Debug.Log("Citizens saved: " + Saved + ", citizens lost: " + Lost + ", stars: " + Star);
    }

    public void WinGame()
    {
        Debug.Log("Mission " + OpponentGenerator.MISSION + " won");
        GetComponent<Sounds>().Play_GameWin();
    }

    public void LoseGame()
    {
        Debug.Log("Mission " + OpponentGenerator.MISSION + " lost");
        GetComponent<Sounds>().Play_LevelLose();
    }
}
