/*
 * Drives a skin-selection screen: Start shows the skin saved in MDdata, updateSkin applies a
 * chosen index to the preview pawn and name text and writes it back to
 * MDdata.Instance.currentSkin, and Update keeps a marker over the matching button.
 */
using UnityEngine;

public class MDdragonCustomize : MonoBehaviour {
	public static MDdragonCustomize Instance;
	public Material[] skins;
	public Renderer[] examplePawn;
	public string[] skinName;
	public Transform[] buttons;
	public TextMesh nameTXT;
	public Transform selected;
	private int currentSkin;
	public GameObject objectPawn;
	
	public AudioClip sfx;
	
	void Start(){
		Instance=this;
		currentSkin = MDdata.Instance.currentSkin;
		updateSkin(currentSkin);
	}
	
	void Update(){
		Vector3 pos=buttons[currentSkin].position;
		pos.z+=0.05f;
		selected.position=pos;
	}
	
	/// <summary>
	/// The index must be valid for skins, skinName and buttons.
	/// </summary>
	public void updateSkin(int i){
		MDsoundPlayer.Instance.playSound(sfx,-1);
	
		objectPawn.animation.Play("jump");
		currentSkin=i;
		foreach(Renderer mesh in examplePawn ) mesh.material = skins[i];
		nameTXT.text=skinName[i];
		
		MDdata.Instance.currentSkin=i;
		objectPawn.animation.CrossFade("idle",1f);
	}
}
