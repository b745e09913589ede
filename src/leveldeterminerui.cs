using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public partial class leveldeterminerui : MonoBehaviour {
	/// <summary>
	/// Static so the chosen level outlives the scene change and can be read after the loading scene
	/// starts.
	/// </summary>
	[System.NonSerialized] public static int currentLevel;	
	public Image level1;
	public Image level2; 
	public Image level3;
	public Image level4; 
	public Image level5;
	public Image level6; 
	public Image level7;
	public Image level8; 
	public Image level9;
	public Image level10; 
	public Image level11;
	public Image level12;
	public Sprite redimage;
	public virtual void  Levelselect ( int  number  )  {
		currentLevel = number;
		// GetInt returns 0 when the key is unset, so any positive first choice is saved; the value
		// only ever rises.
		if (PlayerPrefs.GetInt("X") < currentLevel)
			PlayerPrefs.SetInt("X",currentLevel);
		Application.LoadLevel("loading");
	}
	public virtual void  Start (){
		LevelUnlocker();
	}

	public virtual void Main (){}
}
