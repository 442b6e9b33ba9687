/*
 * Plays sound effects and music, each gated by the PlayerPrefs key "Sound", which counts as on
 * when it is unset because of the default 1. One-shot effects use AudioSource.PlayClipAtPoint at
 * the main camera's position. Lose, win and menu clips replace the clip on this object's own audio
 * source, and win and menu music also need "Music" to be 1. Play_MatchCardSound picks a clip by
 * matching a card texture's name.
 */
using UnityEngine;

// SOUND PLAYER CLASS
public class Sounds : MonoBehaviour {
 
    public AudioClip Hit,GunReady,Bullet,ShotGunBullet,EnemyBullet,MachineGun,TankGun,Button,HeliCopter,Dome,LevelLose,Win,Tank,MainMenu;
    /// <summary>
    /// Parallel to MatchCard: the clip at index i goes with the texture at index i. The loop runs
    /// over this array's length, so MatchCard needs at least as many entries.
    /// </summary>
    public AudioClip[] MatchCardSound;

    public Texture2D[] MatchCard;
	
	// Use this for initialization
    void Start()
    {
       
        
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Play_Hit()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(Hit, Camera.main.transform.position);
        }
    }
    public void Play_GunReady()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(GunReady, Camera.main.transform.position);
        }
    }
    public void Play_Bullet(string ShotGun="")
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            // Any non-empty argument selects the shotgun clip; the text itself is not used.
            if (ShotGun == string.Empty)
            {
                AudioSource.PlayClipAtPoint(Bullet, Camera.main.transform.position);
            }
            else
        {
                AudioSource.PlayClipAtPoint(ShotGunBullet, Camera.main.transform.position);
        }
        }
    }
    public void Play_EnemyBullet()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(EnemyBullet, Camera.main.transform.position);
        }
    }
    public void Play_MachineGun()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(MachineGun, Camera.main.transform.position);
        }
    }
    public void Play_TankGun()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(TankGun, Camera.main.transform.position);
        }
    }

    public void Play_Button()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(Button, Camera.main.transform.position);
        }
    }

    public void Play_HeliCopter()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(HeliCopter, Camera.main.transform.position);
        }
    }

    public void Play_Dome()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(Dome, Camera.main.transform.position);
        }
    }
    public void Play_LevelLose()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            // Stops whatever the source is playing, such as menu music, before switching to the
            // lose clip. This path checks only "Sound", not "Music".
            audio.Stop();
            audio.clip = LevelLose;
            audio.Play();
        }
    }

    public void Play_GameWin()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1 && PlayerPrefs.GetInt("Music", 1) == 1)
        {
            audio.clip = Win;
            audio.Play();
        }
    }
   
    public void Play_Tank()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(Tank, Camera.main.transform.position);
        }
    }
  
    public void Play_MainMenu()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1 && PlayerPrefs.GetInt("Music", 1) == 1)
        {
            audio.clip = MainMenu;
            audio.Play();
        }
    }
    public void Stop_MainMenu()
    {
        // Stops whichever clip the source holds, including Win or LevelLose, and checks no
        // PlayerPrefs setting.
        audio.Stop();
    }
    public void Play_MatchCardSound(Texture Card)
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1 )
        {
            Debug.Log("Play :: "+Card.name );
            for (int i = 0; i < MatchCardSound.Length; i++)
            {
                // The first texture whose name matches plays and the search ends; if nothing
                // matches, no sound plays.
                if (Card.name == MatchCard[i].name)
                {
                    AudioSource.PlayClipAtPoint(MatchCardSound[i], Camera.main.transform.position);

                    break;
                }
            }
        }
    }
}
