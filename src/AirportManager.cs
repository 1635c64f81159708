/*
 * Sets up an airport level from the player's current level and declares the win once enough points
 * are scored. On start it reads LevelCurrent from the shared GameManager and turns on aircraft
 * point groups, gates and one tutorial object. Level 1 gets a single point, levels 2 and 4 the
 * first group, levels 3, 5 and 6 the first two groups, and level 7 and above all three. Each frame
 * it compares WinPoints with the level's target and calls GM.Win when the target is met.
 */
using UnityEngine;

public class AirportManager : MonoBehaviour {
    public GameObject[] Aircraftpoints1;
    public GameObject[] Aircraftpoints2;
    public GameObject[] Aircraftpoints3;
    public GameObject[] CarsBTN1;
    public GameObject Gate1;
    public GameObject Gate2;
    public GameObject Gate3;
    /// <summary>
    /// Count of completed targets, raised by Strelka when a car comes to rest inside its target.
    /// </summary>
    public int WinPoints=0;
    public GameObject Tut1;
    public GameObject Tut2;
    public GameObject Tut3;
    public GameManager GM;
	// Use this for initialization
	void Start () {
        // A LevelCurrent below 1 matches no branch here or in Update, so nothing is shown and Win
        // is never reached.
        if (GM.playerInfo.LevelCurrent == 1)
        {
            // Level 1 uses only element 1 of the first point group and car button 1, so
            // Aircraftpoints1 needs at least two entries and CarsBTN1 at least three.
            Aircraftpoints1[1].SetActive(true);
            CarsBTN1[1].SetActive(true);
            CarsBTN1[0].SetActive(false);
            CarsBTN1[2].SetActive(false);
            Gate1.SetActive(true);
            Tut1.SetActive(true);
        }
        else
        if (GM.playerInfo.LevelCurrent == 2 || GM.playerInfo.LevelCurrent == 4)
        {
            for (int i = 0; i < Aircraftpoints1.Length; i++)
            {
                Aircraftpoints1[i].SetActive(true);
            }
            Gate1.SetActive(true);
            Tut2.SetActive(true);
        }
        else
        if (GM.playerInfo.LevelCurrent == 3 || GM.playerInfo.LevelCurrent == 5 || GM.playerInfo.LevelCurrent == 6)
        {
            for (int i = 0; i < Aircraftpoints1.Length; i++)
            {
                Aircraftpoints1[i].SetActive(true);
            }
            for (int i = 0; i < Aircraftpoints2.Length; i++)
            {
                Aircraftpoints2[i].SetActive(true);
            }
            Gate1.SetActive(true);
            Gate2.SetActive(true);
            Tut3.SetActive(true);
        }
        else
        if (GM.playerInfo.LevelCurrent >= 7)
        {
            for (int i = 0; i < Aircraftpoints1.Length; i++)
            {
                Aircraftpoints1[i].SetActive(true);
            }
            for (int i = 0; i < Aircraftpoints2.Length; i++)
            {
                Aircraftpoints2[i].SetActive(true);
            }
            for (int i = 0; i < Aircraftpoints3.Length; i++)
            {
                Aircraftpoints3[i].SetActive(true);
            }
            Gate1.SetActive(true);
            Gate2.SetActive(true);
            Gate3.SetActive(true);
            Tut3.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Targets are 1 point on level 1, 3 on levels 2 and 4, 8 on levels 3, 5 and 6, and 13 from
        // level 7 up.
        if (GM.playerInfo.LevelCurrent == 1)
        {
            // Unused gates are forced off every frame, so turning them on from elsewhere lasts at
            // most until the next Update.
            Gate2.SetActive(false);
            Gate3.SetActive(false);
            if (WinPoints >= 1)
            {
                GM.Win();
            }
        }
        else
        if (GM.playerInfo.LevelCurrent == 2 || GM.playerInfo.LevelCurrent == 4)
        {
            Gate2.SetActive(false);
            Gate3.SetActive(false);
            if (WinPoints >= 3)
            {
                GM.Win();
            }
        }
        else
        if (GM.playerInfo.LevelCurrent == 3 || GM.playerInfo.LevelCurrent == 5 || GM.playerInfo.LevelCurrent == 6)
        {
            Gate3.SetActive(false);
            if (WinPoints >= 8)
            {
                GM.Win();
            }
        }
        else
        if (GM.playerInfo.LevelCurrent >= 7)
        {
            if (WinPoints >= 13)
            {
                GM.Win();
            }
        }
	}
}
