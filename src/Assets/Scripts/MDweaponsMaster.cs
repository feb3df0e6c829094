/*
 * Keeps one weapon object active at a time. Start hides every entry in weapons and shows
 * basicWeapon. setWeapon swaps the active entry by index, and resetWeapons restores basicWeapon.
 */
using UnityEngine;

/*
	MDweaponsMaster
*/
[System.Serializable]
public class MDweaponsMaster : MonoBehaviour {
	
	public static MDweaponsMaster Instance;
	
	public GameObject basicWeapon;
	public GameObject[] weapons;
	
	private int currentWeaponID = 0;

	void Start()
	{
		Instance = this;
		
		foreach(GameObject weapon in weapons)
		{
			weapon.SetActiveRecursively(false);
		}
		
		basicWeapon.SetActiveRecursively(true);
	}
	
	public void setWeapon(int weaponID)
	{
		// currentWeaponID starts at 0, so setWeapon(0) does nothing until another weapon has been
		// selected.
		if(currentWeaponID != weaponID)
		{
			foreach(GameObject weapon in weapons)
			{
				weapon.SetActiveRecursively(false);
			}
			
			weapons[weaponID].SetActiveRecursively(true);
			
			currentWeaponID = weaponID;
		}
	}
	
	public void resetWeapons()
	{
		foreach(GameObject weapon in weapons)
		{
			weapon.SetActiveRecursively(false);
		}
		
		basicWeapon.SetActiveRecursively(true);
		
		currentWeaponID = 0;
	}
}
