using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ColaContrtoller : MonoBehaviour
{
	/// <summary>
	/// Static, so every ColaContrtoller shares one flag. Any Awake re-enables delivery for all of
	/// them.
	/// </summary>
	[NonSerialized]
	public static bool canDeliver;
	private Vector3 initialPosition;
	private GameObject trashbin;
	private GameObject gamecontroller;
	public AudioClip trashSfx;

	private RaycastHit hitInfo;
	private Ray ray;
	private Vector3 _Pos;

	public virtual void  Awake ()
	{
		canDeliver = true;
		initialPosition = transform.position;
	}

	public virtual void  Start ()
	{

	}

	/// <summary>
	/// When the controller's checkcolalimit is true, createCola runs as this object goes away.
	/// </summary>
	public virtual void  OnDestroy ()
	{
		if (((MainGameController)gamecontroller.GetComponent (typeof(MainGameController))).checkcolalimit) {
			createCola(); 
		}
	}

	/// <summary>
	/// Turns on the controller's AudioSource, raises createcola and enables dummycola, then
	/// disables the first MonoBehaviour found on this object.
	/// </summary>
	public virtual void  createCola ()
	{
		((AudioSource)GameObject.FindGameObjectWithTag("GameController").GetComponent(typeof(AudioSource))).enabled = true;
		((MainGameController)gamecontroller.GetComponent (typeof(MainGameController))).createcola = true;
		((MainGameController)gamecontroller.GetComponent (typeof(MainGameController))).dummycola.enabled = true;
		((MonoBehaviour)GetComponent (typeof(MonoBehaviour))).enabled = false;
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
		if (Input.touches.Length > 0 && Input.touches [0].phase == TouchPhase.Began)
			ray = Camera.main.ScreenPointToRay (Input.touches [0].position);
		else if (Input.GetMouseButtonDown (0))
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		else
			return;

		if (Physics.Raycast (ray, out hitInfo)) {
			GameObject gameob = hitInfo.transform.gameObject;

			// Only the cola pressed starts its drag.
			if (gameob == gameObject) {
				StartCoroutine( createDeliveryPackage () );
			}
		}
	}

	public virtual IEnumerator  createDeliveryPackage ()
	{
		while (canDeliver) {
			// Shifted 100 pixels up so the cola stays visible above the pointer. z is pinned to
			// -0.5.
			_Pos = Camera.main.ScreenToWorldPoint (Input.mousePosition + new Vector3(0, 100, 0));
			_Pos.z = -0.5f;
			transform.position = _Pos;

			if (Input.touches.Length < 1 && !Input.GetMouseButton (0)) {
				GameObject[] availableCustomers = GameObject.FindGameObjectsWithTag ("ColaCustomer");
				GameObject[] secondaryavailableCustomers = GameObject.FindGameObjectsWithTag ("customer");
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

				
				// There is no break, so in each list the last close-enough customer wins.
				for (int cnt = 0; cnt < availableCustomers.Length; cnt++) {
					if (((ColaaCustomerController)availableCustomers [cnt].GetComponent (typeof(ColaaCustomerController))).isCloseEnoughToDelivery) {
						theCustomer = availableCustomers [cnt];
						delivered = true;
					}
				}
				
				for (int cn = 0; cn < secondaryavailableCustomers.Length; cn++) {
					if (((CustomerController)secondaryavailableCustomers [cn].GetComponent (typeof(CustomerController))).isCloseEnoughToDeliverySecondary) {
						theSecondaryCustomer = secondaryavailableCustomers [cn];
						deliveredsecondary = true;
					}
				}

				// Both this branch and the secondary one run on the same release, and resetPosition is
				// called twice. The cola fills one order: a regular customer gets it only when no cola
				// customer is in reach.
				if (delivered) {	// if a customer is within reach, deliver the order to the customer.
					var deliveredProduct  = new UnityScript.Lang.Array();
					deliveredProduct[0] = ((ProductMover)gameObject.transform.GetChild(0).gameObject.GetComponent(typeof(ProductMover))).factoryID;

					((ColaaCustomerController)theCustomer.GetComponent (typeof(ColaaCustomerController))).receiveOrder (deliveredProduct);
					
					// Destroy waits until frame end, so resetPosition below still runs on this
					// cola.
					if (!ColaaCustomerController.detectInequality) {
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
					
					((CustomerController)theSecondaryCustomer.GetComponent (typeof(CustomerController))).receiveOrder (deliveredProductSecondary);
					
					// Read after receiveOrder, so it reflects this delivery.
					if (((CustomerController) theSecondaryCustomer.GetComponent(typeof(CustomerController))).receivedfirstorder) {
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
		// if the cola is within trash bin: destroy it, and play SFX. else: reset position
		if (((TrashBinController)trashbin.GetComponent (typeof(TrashBinController))).isCloseEnoughToTrashbin) {
			playSfx (trashSfx);

			Destroy (gameObject);	// destroy the parent object as well
		} else
		{
			transform.position = initialPosition;				// return the cola to original position
			
			// Ends the drag loop at its next check and holds off new drags for 0.25 s.
			canDeliver = false;									// prevent delivery during reset
			StartCoroutine( reactivate () );
		}
	}

	// reactivate the cola for delivery
	public virtual IEnumerator  reactivate ()
	{
		yield return new WaitForSeconds(0.25f);							// wait a moment before we can reactivate the cola for delivery	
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
