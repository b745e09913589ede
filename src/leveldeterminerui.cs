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
	/// <summary>
	/// Marks every level up to the highest reached (PlayerPrefs "X", at least level 1) with the red
	/// sprite; the others keep theirs.
	/// </summary>
	public virtual void  LevelUnlocker (){
		Image[] levels = { level1, level2, level3, level4, level5, level6, level7, level8, level9, level10, level11, level12 };
		int reached = PlayerPrefs.GetInt("X");
		if (reached < 1)
			reached = 1;
		for (int i = 0; i < reached && i < levels.Length; i++)
			levels[i].sprite = redimage;
	}

	public virtual void Main (){}
}
