/*
 * Shows the current camera mode, difficulty and both volume thumbs. Start and refreshOptionsWindow
 * do the same work, and Start also sets Instance, which stays null until Start runs.
 */
using UnityEngine;

[System.Serializable]
public class MDoptionsPanel : MonoBehaviour
{
    public static MDoptionsPanel Instance;

    public TextMesh currCamera;
    public TextMesh currDifficulty;
    public Transform thumbMusic;
    public Transform thumbSFX;
    public float thumbMinPosition = -0.15f;
    public float thumbMaxPosition = 0.28f;

    void Start()
    {
        Instance = this;
        currCamera.text = MDdata.Instance.cameraMode;
        currDifficulty.text = MDdata.Instance.difficulty;

        Vector3 pos = thumbMusic.localPosition;
        // Volume is scaled by 0.01 into the Lerp factor. For example, a volume of 50 gives t = 0.5
        // and x = -0.15 + 0.5 × 0.43 = 0.065. Mathf.Lerp clamps t, so values above 100 pin the
        // thumb at thumbMaxPosition.
        pos.x = Mathf.Lerp(thumbMinPosition, thumbMaxPosition, MDdata.Instance.musicVolume * 0.01f);
        thumbMusic.localPosition = pos;

        pos = thumbSFX.localPosition;
        pos.x = Mathf.Lerp(thumbMinPosition, thumbMaxPosition, MDdata.Instance.sfxVolume * 0.01f);
        thumbSFX.localPosition = pos;
    }

    public void refreshOptionsWindow()
    {
        currCamera.text = MDdata.Instance.cameraMode;
        currDifficulty.text = MDdata.Instance.difficulty;

        Vector3 pos = thumbMusic.localPosition;
        pos.x = Mathf.Lerp(thumbMinPosition, thumbMaxPosition, MDdata.Instance.musicVolume * 0.01f);
        thumbMusic.localPosition = pos;

        pos = thumbSFX.localPosition;
        pos.x = Mathf.Lerp(thumbMinPosition, thumbMaxPosition, MDdata.Instance.sfxVolume * 0.01f);
        thumbSFX.localPosition = pos;
    }
}
