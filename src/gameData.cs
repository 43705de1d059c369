/*
 * Per-level settings that GameManager reads by the Selectedlevel index, with Count stepping
 * through spawnPoints, ParkingPoints and Objectives together.
 */
using UnityEngine;
[System.Serializable]
public class gameData
{
    public Transform[] spawnPoints;
    public GameObject[] ParkingPoints;
    [TextArea]
    public string[] Objectives;
    public bool FightingLevel;
    public bool ShipLevel;
    public bool ShipAndFightLevel;
    public int time;
    public int NumberOfEnemies;
}
