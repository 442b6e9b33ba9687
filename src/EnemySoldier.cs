using UnityEngine;

// AN ENEMY: KEEPS THE CITIZEN THAT IT HUNTS
public class EnemySoldier : MonoBehaviour
{
    public GameObject Target;

    public void MyTarget(GameObject GO)
    {
        Target = GO;
    }
}
