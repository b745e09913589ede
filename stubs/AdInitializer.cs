// Stand-in for the ad service's scene object: it shows no ad and only says so.
using UnityEngine;

public class AdInitializer : MonoBehaviour
{
	public virtual void ShowGameCompleteScreenAddNonStatic()
	{
		print("ad stand-in: no ad is shown (game complete screen)");
	}

	public virtual void ShowBackToMainMenuScreenAddNonStatic()
	{
		print("ad stand-in: no ad is shown (back to main menu screen)");
	}
}
