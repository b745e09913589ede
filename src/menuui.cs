/*
 * Runs the main menu: on start it plays one clip through this object's AudioSource and hides the
 * sound-off icon, while button handlers switch canvases, swap the sound icons as they pause or
 * resume that source, and open store pages.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public enum Page  {
	PLAY,
	PAUSE,
}
[System.Serializable]
public class menuui : MonoBehaviour {
	public GameObject mainCanvas; //canvas of the play menu
	public GameObject selectionSceneCanvas;
	//maincanvas in this menu level
	public GameObject levelSelectionCanvas;
	public AudioClip mAudioClip;
	public AudioSource mAudioSource;
	public Image soundon;
	public Image soundoff;
	
	public virtual void Start (){
		// soundsOn and soundsOff use the AudioSource found here on this same object.
		mAudioSource = (AudioSource)GetComponent(typeof(AudioSource));
		mAudioSource.PlayOneShot(mAudioClip);
		soundoff.enabled = false;
	}
	public virtual void  playgame (  )  {
		mainCanvas.SetActive (false);
		selectionSceneCanvas.SetActive(true);
	}
	public virtual void  selectlevel (  )  {
		// Unlike playgame, this leaves mainCanvas as it is.
		selectionSceneCanvas.SetActive (true);
		levelSelectionCanvas.SetActive (true);
	}
	public virtual void  soundsOn (  )  {
		soundoff.enabled  = false;
		soundon.enabled  = true;
		mAudioSource.UnPause();
	}
	public virtual void  soundsOff (  )  {
		soundon.enabled  = false;
		soundoff.enabled  = true;
		mAudioSource.Pause();
	}
	public virtual void  rateus (  )  {
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}
	public virtual void  moreapps (  )  {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public virtual void Main (){}
}
