/*
 * Inspector-serialized records: one pairs a PlayerName with its vehicle GameObject, the other
 * holds only a PlayerName.
 */
using UnityEngine;

[System.Serializable]
public class LevelCharacters
{
    public PlayerName m_playerName;

    

}

[System.Serializable]
public class VehicleProperties
{
    public PlayerName m_playerName;
    public GameObject VehicleObject;
    [HideInInspector]
    public bool isPressureBrake;

}
