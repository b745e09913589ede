using UnityEngine;

/// <summary>
/// A customer's payment. The customer sets its amount through getFinalMoney right after making
/// it; a tap adds the amount to the money made and shows it rising as a 3D text.
/// </summary>
[System.Serializable]
public class coins : MonoBehaviour
{
	private static coins newestCoin;
	public int money;
	public GameObject money3dText;
	private RaycastHit hitInfo;
	private Ray ray;

	public virtual void Awake()
	{
		newestCoin = this;
	}

	public static void getFinalMoney(int finalMoney)
	{
		newestCoin.money = finalMoney;
	}

	public virtual void Update()
	{
		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began)
			ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
		else if (Input.GetMouseButtonDown(0))
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		else
			return;

		if (Physics.Raycast(ray, out hitInfo) && hitInfo.transform == transform)
		{
			MainGameController.totalMoneyMade += money;
			GameObject.Find("UIHandler").GetComponent<gameplayui>().coinDestroySound();
			GameObject moneyText = (GameObject)Instantiate(money3dText, transform.position, Quaternion.Euler(0, 0, 0));
			moneyText.GetComponent<TextMeshController>().myText = "$" + money;
			Destroy(gameObject);
		}
	}
}
