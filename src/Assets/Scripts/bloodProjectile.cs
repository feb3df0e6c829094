/*
 * Fades particle emission: while emissionRate is positive it drops by rateFactor each frame, so
 * the fade speed depends on frame rate. resetProjectile sets the rate back to 25.
 */
using UnityEngine;

/*
	bloodProjectile
*/

[System.Serializable]
public class bloodProjectile : MonoBehaviour 
{
	public ParticleSystem particles;
	private float currentRate;
	public float rateFactor = 0.1f;
	
	void Update()
	{
		if(particles.emissionRate > 0)
		{
			currentRate = particles.emissionRate - rateFactor;
			particles.emissionRate = currentRate;
		}
	}
	
	public void resetProjectile()
	{
		particles.emissionRate = 25;
	}
}
