using UnityEngine;

/// <summary>
/// The loading scene's script: every level change passes through here on its way to "main".
/// </summary>
[System.Serializable]
public class loadingui : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("main");
	}
}
