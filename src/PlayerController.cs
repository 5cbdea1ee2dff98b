/*
 * Keeps a fixed list of vehicles and shows only the one picked by currentVehicleNo. Lookups by
 * player name resolve to array indexes, and -1 means no match. SetVehicle stores the index,
 * activates just that vehicle and copies its pressure-brake flag to the sound manager. Awake hides
 * every vehicle first, so none is visible until SetVehicle or SetCharacters turns one on.
 * SetPlayerStartingPoint moves whichever vehicle the current index selects.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public VehicleProperties[] Vehicles;
	public VehicleProperties[] VehiclePrefabs;
	[HideInInspector]
	public int currentVehicleNo;
	[HideInInspector]
	public int bumpsCrossed;
	[HideInInspector]
	public float startingPoint = 5000f;

	Transform newTransform;
	void Awake()
	{

		for(int i=0;i<Vehicles.Length;i++)
		{
			Vehicles[i].VehicleObject.SetActive(false);
		}

	}

	//Used to Lock All Vehicle In Array Except The Current Vehicle
	void LockVehicles()
	{
		int i;
		for(i=0;i<Vehicles.Length;i++)
		{
			GameObject o=Vehicles[i].VehicleObject;
			// If currentVehicleNo is -1 (no name matched), no index equals it, so every vehicle is
			// hidden and the sound manager's brake flag is left as it was.
			if(i==currentVehicleNo)
			{
				o.SetActive(true);
				SoundManager.instance.isPressureBrake=Vehicles[i].isPressureBrake;
			}
			else
				o.SetActive(false);
		}
	}

	public bool isPlayerEqualTo(PlayerName playerName)
	{
		return (Vehicles[currentVehicleNo].m_playerName==playerName);
	}

	public GameObject m_player
	{
		get
		{
			// A -1 index from a failed name lookup yields null here instead of an out-of-range
			// index.
			if(currentVehicleNo>=0)
				return Vehicles[currentVehicleNo].VehicleObject;
			else
				return null;
		}
		
		set
		{
			if(currentVehicleNo>=0)
				Vehicles[currentVehicleNo].VehicleObject=value;
		}
	}

	public GameObject getVehicle(LevelCharacters player)
	{
		PlayerName m_playerName=player.m_playerName;
		for(int i=0;i<Vehicles.Length;i++){
			if(Vehicles[i].m_playerName==m_playerName)
				return Vehicles[i].VehicleObject;
		}
		return null;
	}

	public GameObject getVehicle(PlayerName playerName)
	{
		for(int i=0;i<Vehicles.Length;i++){
			if(Vehicles[i].m_playerName==playerName)
				return Vehicles[i].VehicleObject;
		}
		return null;
	}

	public int getVehicleIndex(LevelCharacters player)
	{
		PlayerName m_playerName=player.m_playerName;
		for(int i=0;i<Vehicles.Length;i++){
			if(Vehicles[i].m_playerName==m_playerName)
				return i;
		}
		return -1;
	}

	public int getVehicleIndex(PlayerName playerName)
	{
		for(int i=0;i<Vehicles.Length;i++){
			if(Vehicles[i].m_playerName==playerName)
				return i;
		}
		return -1;
	}

	public void SetPlayerStartingPoint(Transform newPlayerTransform)
	{
		newTransform=newPlayerTransform;
		Debug.Log("currentVehicleNo:"+currentVehicleNo);
		if(currentVehicleNo>=0)
		{
			Vehicles[currentVehicleNo].VehicleObject.transform.position=newTransform.position;
			Vehicles[currentVehicleNo].VehicleObject.transform.rotation=newPlayerTransform.rotation;
		}
	}

	public void SetPlayer(PlayerName _playerName)
	{
		// Unlike SetVehicle, this changes only the index and leaves visibility alone, so m_player
		// can point at a vehicle that is still hidden.
		currentVehicleNo=getVehicleIndex(_playerName);
	}

	public void SetVehicle(PlayerName _playerName)
	{
		currentVehicleNo=getVehicleIndex(_playerName);
		LockVehicles();
	}

	public void SetCharacters(LevelCharacters[] characters)
	{
		for(int i=0;i<characters.Length;i++)
		{
			// Every character's name must match a vehicle, because a -1 index cannot be used here;
			// vehicles are only turned on in this loop, never off.
			Vehicles[getVehicleIndex(characters[i])].VehicleObject.SetActive(true);
		}
	}
}
