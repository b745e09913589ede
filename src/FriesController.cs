using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class FriesController : MonoBehaviour
{
	/// <summary>
	/// Static, so one flag is shared by every FriesController. Any reset blocks all of them.
	/// </summary>
	[NonSerialized]
	public static bool canDeliver;
	private Vector3 initialPosition;
	private GameObject trashbin;
	public AudioClip trashSfx;
	private GameObject gamecontroller;

	private RaycastHit hitInfo;
	private Ray ray;
	private Vector3 _Pos;

	public virtual void  Awake ()
	{
		canDeliver = true;
		initialPosition = transform.position;
	}

	public virtual void  Update ()
	{
		if (trashbin == null)
			trashbin = GameObject.FindGameObjectWithTag ("trashbin");

		manageDeliveryDrag ();

		if (gamecontroller == null) {
			gamecontroller = GameObject.FindGameObjectWithTag("GameController");
		}
	}

	public virtual void  manageDeliveryDrag ()
	{
		if (Input.touches.Length > 0 && Input.touches [0].phase == TouchPhase.Began)
			ray = Camera.main.ScreenPointToRay (Input.touches [0].position);
		else if (Input.GetMouseButtonDown (0))
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		else
			return;

		if (Physics.Raycast (ray, out hitInfo)) {
			GameObject gameob = hitInfo.transform.gameObject;

			// Only the packet pressed starts its drag.
			if (gameob == gameObject) {
				StartCoroutine( createDeliveryPackage () );
			}
		}
	}
	
	/// <summary>
	/// Enables dummychips and raises chipslimit on the controller. Needs gamecontroller found by an
	/// earlier Update.
	/// </summary>
	public virtual void  OnDestroy ()
	{
		((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).dummychips.enabled = true;
		((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).chipslimit = true;
	}



	public virtual IEnumerator  createDeliveryPackage ()
	{
		while (canDeliver) {
			// Held 100 pixels above the pointer, with z pinned to -0.5.
			_Pos = Camera.main.ScreenToWorldPoint (Input.mousePosition + new Vector3(0, 100, 0));
			_Pos.z = -0.5f;
			transform.position = _Pos;

			// A release is seen as no touch and no held left button.
			if (Input.touches.Length < 1 && !Input.GetMouseButton (0)) {
				GameObject[] availableCustomers = GameObject.FindGameObjectsWithTag ("friesCustomer");
				// Secondary customers here carry the "secondarycustomer" tag and a
				// SecondaryCustomerController.
				GameObject[] secondaryavailableCustomers = GameObject.FindGameObjectsWithTag ("secondarycustomer");
				// check if the customers is still available before accepting the order.
				// if not--> prevent the player from delivering the products.
				if (availableCustomers.Length < 1 && secondaryavailableCustomers.Length < 1) {
					resetPosition ();
					yield break; // break execution
				}

				// check which customer is available to deliver the order
				bool delivered = false;
				bool deliveredsecondary = false;
				GameObject theCustomer = null;
				GameObject theSecondaryCustomer = null;
				
				// There is no break, so the last close-enough customer in array order wins.
				for (int cnt = 0; cnt < availableCustomers.Length; cnt++) {
					if (((FriedCustomerController)availableCustomers [cnt].GetComponent (typeof(FriedCustomerController))).isCloseEnoughToDelivery) {
						theCustomer = availableCustomers [cnt];
						delivered = true;
					}
				}
				
				for (int cn = 0; cn < secondaryavailableCustomers.Length; cn++) {
					if (((SecondaryCustomerController)secondaryavailableCustomers [cn].GetComponent (typeof(SecondaryCustomerController))).isCloseEnoughToDeliverySecondary) {
						theSecondaryCustomer = secondaryavailableCustomers [cn];
						deliveredsecondary = true;
					}
				}
				
				// Both branches run for one release, and each ends in resetPosition. The packet fills
				// one order: a secondary customer gets it only when no fries customer is in reach.
				if (delivered) {	// if a customer is within reach, deliver the order to the customer.
					var deliveredProduct  = new UnityScript.Lang.Array();
					deliveredProduct[0] = ((ProductMover)gameObject.transform.GetChild(0).gameObject.GetComponent(typeof(ProductMover))).factoryID;
					
					((FriedCustomerController)theCustomer.GetComponent (typeof(FriedCustomerController))).receiveOrder (deliveredProduct);
					
					// Destroy is deferred to frame end, so resetPosition below still runs on this
					// packet.
					if (!FriedCustomerController.detectInequality) {
						Destroy (gameObject);
					}
					resetPosition ();
				} else
				{
					resetPosition ();
				}
				
				if (deliveredsecondary && !delivered) {	// if a secondary customer is within reach, deliver the order to that customer.
					var deliveredProductSecondary  = new UnityScript.Lang.Array();
					deliveredProductSecondary[0] = ((ProductMover)gameObject.transform.GetChild(0).gameObject.GetComponent(typeof(ProductMover))).factoryID;
					
					((SecondaryCustomerController)theSecondaryCustomer.GetComponent (typeof(SecondaryCustomerController))).receiveOrder (deliveredProductSecondary);
					
					// Checked after receiveOrder, so it reflects this delivery.
					if (((SecondaryCustomerController) theSecondaryCustomer.GetComponent(typeof(SecondaryCustomerController))).receivedfirstorder) {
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
		// if the fries are within trash bin: destroy them, and play SFX. else: reset position
		if (((TrashBinController)trashbin.GetComponent (typeof(TrashBinController))).isCloseEnoughToTrashbin)
        {
			playSfx (trashSfx);

			Destroy (gameObject);	// destroy the parent object as well
		} else
		{
			transform.position = initialPosition;				// return the Fries to original position
			
            // Ends the drag loop on its next check. Drags resume after 0.25 s.
            canDeliver = false;									// prevent delivery during reset
			StartCoroutine( reactivate () );
		}
	}

	// reactivate the fries for delivery
	public virtual IEnumerator  reactivate ()
	{
		yield return new WaitForSeconds(0.25f);							// wait a moment before we can reactivate the fries for delivery	
		canDeliver = true;															// delivery can be possible
	}

	// play some sound effect
	public virtual void  playSfx ( AudioClip _sfx  )
	{
		GetComponent<AudioSource>().clip = _sfx;

		if( !GetComponent<AudioSource>().isPlaying )
		{
			GetComponent<AudioSource>().Play();
		}
	}
}
