using UnityEngine;

// A CITIZEN: ITS LIFE AND HOW MANY ENEMIES HUNT IT, SET ON THE PREFAB
public class Citizen : MonoBehaviour
{
    public int MyLife;
    public int MyEnemies;
}
