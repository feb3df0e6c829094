/*
 * Spawns an effect object at the impact point when an enemy dies and plays the matching death
 * sound. New instances fill a fixed array of maxProjectiles slots. Once every slot is occupied, it
 * switches for good to reusing them in turn, sending each one "resetProjectile" and moving it.
 */
using UnityEngine;

[System.Serializable]
public class MDprojectileManager : MonoBehaviour {

	public static MDprojectileManager Instance;
	public GameObject projectilePrefab;
	
	private GameObject[] currentProjectiles;

	private bool reusageCoroutine = false;
	private int currentProjectile = 0;
	public int maxProjectiles = 10;

	public AudioClip SFXzombieDeath;
	public AudioClip SFXplantDeath;

	//------------------------------
	void Start() 
	{
		Instance = this;
		// The array size is fixed here, so changing maxProjectiles later does not resize it.
		currentProjectiles = new GameObject[maxProjectiles];
	}
	
	//----------------------------------------------------------
	public void spawnProjectile(Vector3 impactPoint, enemyType type) 
	{
		if (!reusageCoroutine)
		{
			for (int a = 0; a <= maxProjectiles - 1; a++)
			{
				if (currentProjectiles[a] == null)
				{
					GameObject newProjectile = Instantiate(projectilePrefab, impactPoint, Quaternion.identity) as GameObject;
					currentProjectiles[a] = newProjectile;

					if (type == enemyType.Plant)
					{
						MDsoundPlayer.Instance.playSound(SFXplantDeath, -1, null, false, false, 1.0f);
					}
					if (type == enemyType.Zombie)
					{
						MDsoundPlayer.Instance.playSound(SFXzombieDeath, -1, null, false, false, 1.0f);
					}
					break;
				}
				
				// When the last slot is found occupied, the flag flips and the recursive call goes
				// straight to the reuse branch; with 10 slots, the 11th call reuses slot 0.
				if (currentProjectiles[a] != null && a == maxProjectiles - 1)
				{
					reusageCoroutine = true;
					spawnProjectile(impactPoint, type);
					break;
				}
			}
		}
		else
		{
			currentProjectiles[currentProjectile].SendMessage("resetProjectile", SendMessageOptions.DontRequireReceiver);
			currentProjectiles[currentProjectile].transform.position = impactPoint;
			currentProjectile += 1;
			
			// Wraps the reuse index, so slots are reused in the order 0, 1 ... maxProjectiles-1,
			// then 0 again.
			if (currentProjectile >= maxProjectiles)
			{
				currentProjectile = 0;
			}
			
			if (type == enemyType.Plant)
			{
				MDsoundPlayer.Instance.playSound(SFXplantDeath, -1, null, false, false, 1.0f);
			}
			if (type == enemyType.Zombie)
			{
				MDsoundPlayer.Instance.playSound(SFXzombieDeath, -1, null, false, false, 1.0f);
			}
		}
	}//end spawnProjectile

}//end MDprojectileManager
