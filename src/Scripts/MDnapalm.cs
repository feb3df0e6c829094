/*
 * Napalm projectile that plays its own animation on Start and turnOn. Its first trigger contact
 * with a Ground- or Enemy-tagged collider plays the explosion sound, replays the listed animations
 * and particles, hides the pawn renderer and enables the damage trigger for half a second. touched
 * blocks further explosions until turnOn rearms it.
 */
using UnityEngine;
using System.Collections;

public class MDnapalm : MonoBehaviour {

	public GameObject explosionProjectile;
	private bool touched;
	public GameObject[] animationsToPlay;
	public ParticleSystem[] particlesToPlay;
	
	public Renderer pawn;
	public Collider damageTrigger;
	
	public AudioClip SFXthrow;
	public AudioClip SFXexplosion;
	
	void Start () {
		animation.Play();
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag=="Ground" && !touched){
			MDsoundPlayer.Instance.playSound(SFXexplosion, -1f, null, false, false, 1f);
			reset();
			touched = true;
			pawn.enabled = false;
			StartCoroutine(damageCountDown());
		} else if(other.tag=="Enemy" && !touched){
			MDsoundPlayer.Instance.playSound(SFXexplosion, -1f, null, false, false, 1f);
			reset();
			touched = true;
			pawn.enabled = false;
			StartCoroutine(damageCountDown());
		}
	}
	
	IEnumerator damageCountDown(){
		damageTrigger.enabled = true;
		yield return new WaitForSeconds(0.5f);
		damageTrigger.enabled = false;
	}
	
	public void reset(){
		
		if(animationsToPlay.Length >= 1){
			foreach(GameObject animToPlay in animationsToPlay){
				animToPlay.animation.Play();
			}
		}
		
		if(particlesToPlay.Length>=1){
			foreach(ParticleSystem particle in particlesToPlay){
				if(!particle.isPlaying){
					particle.Play();
				} else {
					// A particle system that is already running gets a burst of 50 extra particles
					// instead of being restarted.
					particle.Emit(50);
				}
			}
		}
	}
	
	public void turnOn(){
		animation.Play();
		pawn.enabled=true;
		touched=false;
	}
}
