using UnityEngine;
using System.Collections;

/// <summary>
/// An ingredient source: a press on it makes one of its ingredient at the pointer, and the
/// ingredient's ProductMover follows the pointer until it is released.
/// </summary>
[System.Serializable]
public class IngredientsController : MonoBehaviour
{
	[System.NonSerialized]
	public static bool itemIsInHand;
	[System.NonSerialized]
	public static GameObject prod; // ingredient prefab of the last source pressed
	public GameObject ingredient;
	private RaycastHit hitInfo;
	private Ray ray;
	private Vector3 _Pos;

	public virtual void Update()
	{
		// The ingredient is in hand only while a touch or the left button is held.
		if (Input.touches.Length < 1 && !Input.GetMouseButton(0))
			itemIsInHand = false;

		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began)
			ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
		else if (Input.GetMouseButtonDown(0))
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		else
			return;

		if (Physics.Raycast(ray, out hitInfo) && hitInfo.transform == transform)
		{
			prod = ingredient;
			// Made where ProductMover holds it: 100 pixels above the pointer, at z -1.
			_Pos = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 100, 0));
			_Pos.z = -1;
			Instantiate(prod, _Pos, Quaternion.Euler(0, 0, 0));
			itemIsInHand = true;
		}
	}
}
