/*
 * Drives a volume slider by touch once MDobjectTap sends adjustingVolume with a nonzero mode. In
 * each frame with exactly one touch, it compares the finger's x with the last seen x, moves
 * musicVolume and/or sfxVolume by 4, and calls clampVolumes, updateVolume and
 * refreshOptionsWindow. Any frame without exactly one touch, or with mode 0, ends the drag and
 * hides activeRenderer.
 */
using UnityEngine;

[System.Serializable]
public class MDoptionThumb : MonoBehaviour
{
    private int volumeMode = 0;

    private bool touched = false;
    public bool SFX = false;
    public bool MUSIC = false;

    private Vector2 latestTouchPosition;
    public Renderer activeRenderer;

    void Update()
    {
        if (Input.touchCount == 1 && volumeMode != 0) // catch multiple input and detect with higher priority whether any button pressed
        {
            activeRenderer.enabled = true;
            Vector2 currTouchPosition = Input.touches[0].position;
            
            if (!touched)
            {
                touched = true;
                latestTouchPosition = currTouchPosition;
            }
            // The step is per frame, not per pixel: a finger moving right for 10 frames adds 40
            // whether it moved 5 pixels or 500. A frame without horizontal movement changes
            // nothing.
            if (currTouchPosition.x > latestTouchPosition.x)
            { 
                if (MUSIC)
                    MDdata.Instance.musicVolume += 4;
                if (SFX)
                    MDdata.Instance.sfxVolume += 4;
                MDdata.Instance.clampVolumes();
                MDmusicPlayer.Instance.updateVolume();
                MDoptionsPanel.Instance.refreshOptionsWindow();
                latestTouchPosition = currTouchPosition;
            }
            else if (currTouchPosition.x < latestTouchPosition.x)
            {
                if (MUSIC)
                    MDdata.Instance.musicVolume -= 4;
                if (SFX)
                    MDdata.Instance.sfxVolume -= 4;
                MDdata.Instance.clampVolumes();
                MDmusicPlayer.Instance.updateVolume();
                MDoptionsPanel.Instance.refreshOptionsWindow();
                latestTouchPosition = currTouchPosition;
            }
        }
        else // reset modes of audio controll for every start of the frame
        {
            volumeMode = 0;
            touched = false;
            activeRenderer.enabled = false;
        }
    }

    public void adjustingVolume(int mode)
    {
        volumeMode = mode;
    }
}
