/*
 * Plays sound effects through a fixed pool of audio channels, taken in turn. The static Instance
 * is assigned in Start, so playSound and stopSound are only reachable from other scripts after
 * this component has started. A channel marked locked keeps its clip until stopSound names that
 * clip, and it is skipped when the pool picks a channel.
 */
using UnityEngine;

/*
	MDsoundPlayer
*/

[System.Serializable]
public class MDsoundPlayer : MonoBehaviour 
{
	public static MDsoundPlayer Instance;
	
	public audioChannel[] channels;
	private int currentChannel = 0;
	
	void Start()
	{
		//create instance
		Instance = this;
	}
	/// <summary>
	/// A volume of -1 means "use the settings level": an sfxVolume of 80 gives 0.8 here.
	/// </summary>
	public void playSound(AudioClip clip, float volume, Transform source = null, bool locked = false, bool loop = false, float pitch = 1.0f)
	{
		if(currentChannel >= channels.Length)
		{
			currentChannel = 0;
		}
		
		audioChannel channel = channels[currentChannel];
		
		// Skips a locked channel and retries on the next one, but only while some channel is
		// unlocked. If every channel is locked, the sound is dropped.
		if(channel.locked)
		{
			currentChannel++;
			if(System.Array.Exists(channels, c => !c.locked))
				playSound(clip, volume, source, locked, loop, pitch);
		}
		else
		{
			//play sound on selected channel
			channel.source.pitch = pitch;
			channel.source.clip = clip;
			channel.source.loop = loop;
			channel.locked = locked;
			
			if(volume != -1)
			{
				channel.source.volume = volume;
			}
			else
			{
				channel.source.volume = MDdata.Instance.sfxVolume * 0.01f;
			}
			
			if(source != null)
			{
				channel.source.gameObject.transform.position = source.position;
			}
			
			//turn channel on and play sound
			channel.source.Play();
			
			currentChannel ++;
		}
	}
	public void stopSound(AudioClip clip)
	{
		foreach(audioChannel channel in channels)
		{
			
				if(channel != null)
				{
					if(channel.source.clip == clip)
					{
						channel.source.audio.Stop();
						channel.locked = false;
						channel.loop = false;
					}
				}
			
		}
	}
}
