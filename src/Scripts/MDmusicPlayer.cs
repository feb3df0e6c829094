/*
 * Crossfades music between two audio players. playMusicTheme loads the requested idle or battle
 * clip into whichever player is currently silent, flips isPrimaryPlaying and starts interpolation.
 * Update then keeps both sources playing, eases the active one toward maxMusic and the other
 * toward zero, and eases both pitches toward targetPitch.
 */
using UnityEngine;
using GALRARIX;

[System.Serializable]
public class MDmusicPlayer : MonoBehaviour {
	
	public static MDmusicPlayer Instance;
	
	public AudioClip[] idleThemes;
	public AudioClip[] battleThemes;
	
	public GameObject primaryPlayer;
	public GameObject secondaryPlayer;
	
	private bool isPrimaryPlaying;
	private bool shouldInterpolate;
	
	/// <summary>
	/// Stored volume setting scaled by 0.01, so a setting of 80 gives a volume of 0.8.
	/// </summary>
	private float maxMusic;
	
	private float interpolateTime = 0.5f;
	private float targetPitch = 1f;
	
	// Use this for initialization
	void Start () {
		Instance = this;
		updateVolume();
	}
	
	// Update is called once per frame
	void Update () {
		if(shouldInterpolate){
			if(!primaryPlayer.audio.isPlaying){
				primaryPlayer.audio.Play();
			}
			if(!secondaryPlayer.audio.isPlaying){
				secondaryPlayer.audio.Play();
			}
			if(isPrimaryPlaying){
				// The fade rate is deltaTime times the time passed to playMusicTheme, so larger
				// values fade faster.
				primaryPlayer.audio.volume = Mathf.Lerp(primaryPlayer.audio.volume, maxMusic, Time.deltaTime * interpolateTime);
				secondaryPlayer.audio.volume = Mathf.Lerp(secondaryPlayer.audio.volume, 0f, Time.deltaTime * interpolateTime);
			} else {
				primaryPlayer.audio.volume = Mathf.Lerp(primaryPlayer.audio.volume, 0f, Time.deltaTime * interpolateTime);
				secondaryPlayer.audio.volume = Mathf.Lerp(secondaryPlayer.audio.volume, maxMusic, Time.deltaTime * interpolateTime);
			}
			primaryPlayer.audio.pitch = Mathf.Lerp(primaryPlayer.audio.pitch, targetPitch, Time.deltaTime * interpolateTime);
			secondaryPlayer.audio.pitch = Mathf.Lerp(secondaryPlayer.audio.pitch, targetPitch, Time.deltaTime * interpolateTime);
		}
	}
	public void playMusicTheme(string mode, int id, float time){
		
		// A mode other than "idle" or "battle" leaves the clip unchanged but still swaps which
		// player fades in.
		if(isPrimaryPlaying){
			if(mode == "idle"){
				secondaryPlayer.audio.clip = idleThemes[id];
			} else if(mode == "battle"){
				secondaryPlayer.audio.clip = battleThemes[id];
			}
			interpolateTime = time;
			shouldInterpolate = true;
			isPrimaryPlaying = false;
			return;
		} else {
			if(mode == "idle"){
				primaryPlayer.audio.clip = idleThemes[id];
			} else if(mode == "battle"){
				primaryPlayer.audio.clip = battleThemes[id];
			}
			interpolateTime = time;
			shouldInterpolate = true;
			isPrimaryPlaying = true;
		}
		
	}
	
	public void updateVolume(){
		maxMusic = MDdata.Instance.musicVolume * 0.01f;
	}
	
	public void setPitch(float pitch){
		targetPitch = pitch;
	}
	
	public void resetPitch(){
		targetPitch = 1f;
	}
}
