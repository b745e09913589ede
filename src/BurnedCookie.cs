using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BurnedCookie : MonoBehaviour
{
	/// <summary>
	/// Static, so every BurnedCookie shares one flag. Any instance's Awake sets it true, and any
	/// reset locks them all.
	/// </summary>
	[NonSerialized]
	public static bool canDeliver;
	private Vector3 initialPosition;
	private GameObject trashbin;
	public AudioClip trashSfx;
	public GameObject gamecontroller;

	private RaycastHit hitInfo;
	private Ray ray;
	private Vector3 _Pos;

	public virtual void  Awake ()
	{
		// Captured once. Every drop that does not reach the trash bin returns the cookie here.
		initialPosition = transform.position;
		canDeliver = true;
	}

	public virtual void  Update ()
	{
		if (trashbin == null)
			trashbin = GameObject.FindGameObjectWithTag ("trashbin");

		if(gamecontroller == null)
			gamecontroller = GameObject.FindGameObjectWithTag("GameController");

		manageDeliveryDrag ();
	}

	public virtual void  manageDeliveryDrag ()
	{
		// Only the first frame of a press starts a drag. Held touches or buttons fall through to
		// return.
		if (Input.touches.Length > 0 && Input.touches [0].phase == TouchPhase.Began)
			ray = Camera.main.ScreenPointToRay (Input.touches [0].position);
		else if (Input.GetMouseButtonDown (0))
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		else
			return;

		if (Physics.Raycast (ray, out hitInfo)) {
			GameObject gameob = hitInfo.transform.gameObject;

			// Only the cookie pressed starts its drag.
			if (gameob == gameObject) {
				Debug.Log ("Burned Cookie is Hit!");
				Debug.Log ("Value of Delivery : " + canDeliver);

				StartCoroutine( createDeliveryPackage () );
			}
		}
	}

	public virtual IEnumerator  createDeliveryPackage ()
	{
		while (canDeliver) {
			// The 100-pixel upward offset keeps the cookie visible above the finger. Afterwards z
			// is pinned to -0.5.
			_Pos = Camera.main.ScreenToWorldPoint (Input.mousePosition + new Vector3(0, 100, 0));
			_Pos.z = -0.5f;
			transform.position = _Pos;

			// The cookie is half transparent while dragged, and resetPosition puts alpha back to
			// 1.
			Color newColor = GetComponent<Renderer>().material.color;
			newColor.a = 0.5f;
			GetComponent<Renderer>().material.color = newColor;

			// A release is seen as no touch and no held left button.
			if (Input.touches.Length < 1 && !Input.GetMouseButton (0)) {
				GameObject[] availableCustomers = GameObject.FindGameObjectsWithTag ("friesCustomer");

				// check if the customers is still available before accepting the order.
				// if not--> prevent the player from delivering the products.
				if (availableCustomers.Length < 1) {
					resetPosition ();
					yield break; // break execution
				}

				// check which customer is available to deliver the order
				bool delivered = false;
				GameObject theCustomer = null; 

				// There is no break, so the last close-enough customer in array order gets the
				// order.
				for (int cnt = 0; cnt < availableCustomers.Length; cnt++) {
					if (((FriedCustomerController)availableCustomers [cnt].GetComponent (typeof(FriedCustomerController))).isCloseEnoughToDelivery) {
						theCustomer = availableCustomers [cnt];
						delivered = true;
					}
				}

				if (delivered) {	// if a customer is within reach, deliver the order to the customer.
					var deliveredProduct  = new UnityScript.Lang.Array();
					// Needs a ProductMover on child 0. Its factoryID is the only element sent.
					deliveredProduct[0] = ((ProductMover)gameObject.transform.GetChild(0).gameObject.GetComponent(typeof(ProductMover))).factoryID;

					((FriedCustomerController)theCustomer.GetComponent (typeof(FriedCustomerController))).receiveOrder (deliveredProduct);

					// Destroy takes effect at frame end, so resetPosition below still runs on this
					// object.
					if (!FriedCustomerController.detectInequality) {
						Destroy (gameObject);
					}
					resetPosition ();
				} else
				{
					resetPosition ();
				}
			}

			yield return null;
		}
	}

	public virtual void  resetPosition ()
	{
		// if the cookie is within trash bin: destroy it, and play SFX. else: reset position
		if (((TrashBinController)trashbin.GetComponent (typeof(TrashBinController))).isCloseEnoughToTrashbinPattie) {
			playSfx (trashSfx);

			Destroy (GameObject.FindGameObjectWithTag("CookieMania"));	// destroy the parent object as well
		} else
		{
			transform.position = initialPosition;				// return the cookie to original position
			
			Color newColor = GetComponent<Renderer>().material.color;
			newColor.a = 1;
			GetComponent<Renderer>().material.color = newColor;
			
			// Besides blocking new drags for 0.25 s, this ends the running drag loop at its next
			// while check.
			canDeliver = false;									// prevent delivery during reset
			StartCoroutine( reactivate () );
		}
	}

	// reactivate the cookie for delivery
	public virtual IEnumerator  reactivate ()
	{
		yield return new WaitForSeconds(0.25f);							// wait a moment before we can reactivate the cookie for delivery	
		canDeliver = true;															// delivery can be possible
	}

	// play some sound effect
	public virtual void  playSfx ( AudioClip _sfx  )
	{
		GetComponent<AudioSource>().clip = _sfx;

		// A clip that is already playing is not restarted.
		if( !GetComponent<AudioSource>().isPlaying )
		{
			GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Tells the game controller the cookie is gone by raising pattielimit. Needs gamecontroller
	/// found by an earlier Update.
	/// </summary>
	public virtual void  OnDestroy ()
	{
		((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).pattielimit = true;
	}
}
