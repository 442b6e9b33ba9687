using UnityEngine;

// THE PLAYER: KEEPS THE FULL VALUES OF ITS TWO ENERGY BARS
public class MyPlayerCustom : MonoBehaviour
{
    //***** ENERGY BARS *****//
    public int CitizenBar;
    public int EnemyBar;

    public void SetEnergyBars(int Citizens, int Enemies)
    {
        CitizenBar = Citizens;
        EnemyBar = Enemies;
    }
}
