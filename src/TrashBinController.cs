using UnityEngine;

/// <summary>
/// Sits on the trash bin and tells each frame whether a plate, fries or cola, or a burned patty,
/// is within 2 units of it, as the customers measure delivery.
/// </summary>
[System.Serializable]
public class TrashBinController : MonoBehaviour
{
	public bool isCloseEnoughToTrashbin;
	public bool isCloseEnoughToTrashbinPattie;

	public virtual void Update()
	{
		isCloseEnoughToTrashbin = isCloseEnough("serverPlate") || isCloseEnough("friesPacket") || isCloseEnough("Cola");
		isCloseEnoughToTrashbinPattie = isCloseEnough("burnedCookie");
	}

	private bool isCloseEnough(string itemTag)
	{
		GameObject[] items = GameObject.FindGameObjectsWithTag(itemTag);
		for (int i = 0; i < items.Length; i++)
		{
			if (Vector3.Distance(transform.position, items[i].transform.position) < 2)
				return true;
		}
		return false;
	}
}
