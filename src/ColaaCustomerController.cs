/*
 * Runs one seated drink customer: it shows the ordered product in a request bubble, drains a
 * shader-driven patience bar, checks whether a delivered ingredient list matches the order, pays
 * out coins by how fast the order was served, and walks the customer off screen. Awake builds the
 * order through Init, Update starts the patience coroutine once and tracks how near the "Cola"
 * object is, and receiveOrder is the entry point for a delivery. Both the correct-order path and
 * the patience-expired path end in leave, whose isLeaving guard lets it run only once. The seat
 * (Left1, Left2, Right1, Right2) is read from the object's name and picks the coin and seat
 * position index.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ColaaCustomerController : MonoBehaviour {
	//ColaaCustomerController
	//--Event Handling for Colaa Customer Conditions.
	//--Customer Patience Calculation.
	//--Coin Giveaway mechanism.


	//Variable Declarations.
	public int customerPatience = 30; //Patience value.
	/// <summary>
	/// Index into availableProducts for the ordered product.
	/// </summary>
	public int customerNeeds;
	public GameObject positionDummy; //Design Time: Position reference for the Product
	public bool showProductIngredientHelpers = true;
	public int mySeat;
	public GameObject gameController;
	public GameObject Cola;
	public bool isCloseEnoughToDelivery;
	public GameObject[] availableProducts;
	public GameObject[] availableIngredients;
	public GameObject[] helperIngredientDummies;

	int productIngredients; //Total number of ingredients in the selected product.
	/// <summary>
	/// Ingredient IDs of the ordered product, copied in Init and compared position by position in
	/// receiveOrder.
	/// </summary>
	int[] productIngredientsIDs;
	public GameObject patienceBarFG;
	public GameObject patienceBarBG;
	/// <summary>
	/// Gate so Update starts patienceBar only once; the coroutine clears it on entry.
	/// </summary>
	bool patienceBarSliderFlag;
	float leaveTime = 0;
	float creationTime; //time since the start of the game in sec, when customer is created
	bool isLeaving = false;

	public GameObject requestBubble;
	public GameObject money3dText;

	Vector3 startingPosition;
	/// <summary>
	/// Current "_Fill" value of the patience bar; the drain loop stops once it reaches 0 or below.
	/// </summary>
	public float shaderfillproperty;

	/// <summary>
	/// Bounds of the bobbing motion, set in Awake to the start height plus and minus 0.2.
	/// </summary>
	public float bobTopY, bobBottomY;

	// Customers seat and counter animation
	public bool increment, decrement;

	float myDistance;
	public bool angrysoundlimiter;
	/// <summary>
	/// Static, so it is shared by every customer; receiveOrder resets it before each comparison.
	/// </summary>
	public static bool detectInequality;

	public int finalMoney;
	public GameObject coin;
	public int tip;

	/// <summary>
	/// Set to 1 and passed to the UI as a single served or lost customer.
	/// </summary>
	public int customersserved;
	public int customerslost;
	/// <summary>
	/// Lets a lost customer be reported to the UI only once.
	/// </summary>
	public bool customerlostchecker;
	/// <summary>
	/// Set by leave so Update keeps the bobbing animation running during the walk out.
	/// </summary>
	public bool leavingcustomer;

	/// <summary>
	/// Init runs here, so the order is built from whatever customerNeeds holds when Awake runs.
	/// Init also comes before the fill is read, and the creation time set here is what
	/// orderIsCorrect measures against.
	/// </summary>
	void Awake() {
		patienceBarSliderFlag = true;
		isCloseEnoughToDelivery = false;
		leaveTime = 0;
		isLeaving = false;
		creationTime = Time.time;
		startingPosition = transform.position;
		Init();
		shaderfillproperty = patienceBarFG.GetComponent<Renderer>().material.GetFloat("_Fill");
		bobTopY = startingPosition.y + 0.2f;
		bobBottomY = startingPosition.y - 0.2f;
		customerlostchecker = true;
		angrysoundlimiter = true;
	}

	void Start () {
		increment = true;
		decrement = false;
	}

	/// <summary>
	/// Spawns a copy of the ordered product, doubled in size and parented to the request bubble,
	/// then copies that product's ingredient IDs for later comparison.
	/// </summary>
	public void Init() {
		// Initializes Colaa Customer's order needs.
		GameObject product = (GameObject)Instantiate(availableProducts[customerNeeds], positionDummy.transform.position, Quaternion.Euler(0, 0, 0));

		product.name = "customerNeeds";
		product.transform.localScale = new Vector3(2, 2, 2);
		product.transform.parent = requestBubble.transform;

		productIngredients = availableProducts[customerNeeds].GetComponent<ProductManager>().totalIngredients;
		productIngredientsIDs = new int[productIngredients];	

		for(int i = 0; i < productIngredients; i++) {
			productIngredientsIDs[i] = availableProducts[customerNeeds].GetComponent<ProductManager>().ingredientsIDs[i];	
		}
	}

	/// <summary>
	/// Finds the Cola and GameController objects by tag whenever the references are null. Every
	/// frame it also clears the MainGameController flag that matches this customer's seat name.
	/// </summary>
	void Update () {
		if (patienceBarSliderFlag == true) {
			StartCoroutine(patienceBar());
		}

		if(ColaContrtoller.canDeliver && Cola != null){
			checkDistanceToDelivery();
		}

		if(Cola == null){
			Cola = GameObject.FindGameObjectWithTag("Cola");
		}

		if(gameController == null){
			gameController= GameObject.FindGameObjectWithTag("GameController");
		}

		if(this.name == "Left1")
			(GameObject.Find("GameController").GetComponent(typeof(MainGameController)) as MainGameController).acone = false;
		else if(this.name == "Left2")
			(GameObject.Find("GameController").GetComponent(typeof(MainGameController)) as MainGameController).actwo = false;
		else if(this.name == "Right1")
			(GameObject.Find("GameController").GetComponent(typeof(MainGameController)) as MainGameController).acthree = false;
		else if(this.name == "Right2")
			(GameObject.Find("GameController").GetComponent(typeof(MainGameController)) as MainGameController).acfour = false;

		

		if (leavingcustomer) {
			animateCustomerLeaving ();
		}
	}

	/// <summary>
	/// Proximity is only checked while ColaContrtoller.canDeliver is set and a Cola object exists.
	/// </summary>
	public void checkDistanceToDelivery()
	{
		myDistance = Vector3.Distance(transform.position, Cola.transform.position);

		// The customer counts as close enough for delivery only when the drink is less than 2
		// units away, and never once it is leaving.
		if (myDistance >= 2f || isLeaving) {
			isCloseEnoughToDelivery = false;
		} else {
			isCloseEnoughToDelivery = true;
		}
	}

	/// <summary>
	/// Lowers the fill once per frame. With customerPatience 30 and a target frame rate of 60, the
	/// drain is 0.02/30*60 = 0.04 per second, so a full bar of 1 lasts 25 seconds. Below the first
	/// threshold the face shown under child 1 switches from index 0 to 1. Below the second it
	/// switches to index 2 and the angry sound plays once.
	/// </summary>
	public IEnumerator patienceBar() {
		patienceBarSliderFlag = false;
		// A served customer is leaving, and the drain stops there.
		while(shaderfillproperty > 0 && !isLeaving) {
			
			shaderfillproperty -= (0.02f/customerPatience * Time.deltaTime) * Application.targetFrameRate;
			patienceBarFG.GetComponent<Renderer>().material.SetFloat("_Fill", shaderfillproperty);
			if (shaderfillproperty < 0.5883459f && shaderfillproperty >= 0.3011919f) {
				gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
				gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
			} else if (shaderfillproperty >= 0 && shaderfillproperty < 0.3011919f) {

				if (angrysoundlimiter) {
					angrysoundlimiter = false;
					(GameObject.Find ("UIHandler").GetComponent (typeof (gameplayui)) as gameplayui).customerAngrySound ();
				}
				gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
				gameObject.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);		
			}

			yield return null;
		}

		// Reached only if the fill ran out. If the loop ended because the customer was already
		// leaving, nothing more happens here.
		if (shaderfillproperty <= 0) {

			patienceBarBG.GetComponent<Renderer>().enabled = false;

			requestBubble.SetActive(false);

			gameplayui.customercount--;

			(GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).customeruianimation();

			if (customerlostchecker) {
				customerlostchecker = false;
				customerslost = 1;
				(GameObject.Find ("UIHandler").GetComponent (typeof (gameplayui)) as gameplayui).customersLost (customerslost);
			}

			StartCoroutine (leave());

		}




	}


	/// <summary>
	/// Only waits. It yields for about 0.1 s (10×deltaTime per frame up to 1), then for about 0.5 s
	/// more only if the fill is still at least _out. The other parameters are not read.
	/// </summary>
	public IEnumerator animate(float _time, GameObject _go, float _in, float _out) {
		float time = 0;
		while (time <= 1.0f) {
			time += Time.deltaTime * 10;
			yield return null;
		}

	
		float period = 0;

		if (shaderfillproperty >= _out) {
			while (period <= 1.0f) {
				period += Time.deltaTime * 2;
				yield return null;
			}
		}
	}

	/// <summary>
	/// An order is correct only when it has the same length as the product's ingredient list and
	/// every element matches at the same position. A wrong order only prints a message, so the
	/// customer stays and can be served again.
	/// </summary>
	public void receiveOrder(UnityScript.Lang.Array _getOrder) {
		detectInequality = false; // each order is judged on its own
		if(productIngredientsIDs.Length == _getOrder.length) {

			for(int i = 0; i < productIngredientsIDs.Length; i++) {

				if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(productIngredientsIDs[i], _getOrder[i])) {
					detectInequality = true;
				}
			}

			if(detectInequality == false){
				orderIsCorrect();
			} else {
				OrderIsIncorrect();	
			}
		} else {
			OrderIsIncorrect();
		}

	}

	/// <summary>
	/// Elapsed seconds since creation are taken from customerPatience and rounded. With patience
	/// 30, serving at 8 s leaves 22, which pays full price plus a tip of 10. Serving at 15 s leaves
	/// 15 and pays half price. Serving at 25 s leaves 5 and pays a quarter. The halves and quarters
	/// use integer division, so a price of 5 pays 2 or 1. This uses wall time, not the bar's fill.
	/// </summary>
	public void orderIsCorrect() {
		print("Order is correct.");

		int patienceLeft = Mathf.RoundToInt(customerPatience - (Time.time - creationTime));

		//Customers Served, referenceing gameplayui
		customersserved = 1;
		(GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).customersServed(customersserved);
		if (patienceLeft >= 20) {

			tip = 10;
			(GameObject.Find ("UIHandler").GetComponent (typeof(gameplayui)) as gameplayui).tipCollection(tip);
			finalMoney = availableProducts[customerNeeds].GetComponent<ProductManager>().price;


			//All Coin Spawning is done here

			if (this.name == "Left1") {
				// The coinPositions index follows the seat name. A customer with any other name
				// gets no coin, but is still counted, destroys the drink and leaves.
				Instantiate (coin, (gameController.GetComponent (typeof (MainGameController)) as MainGameController).coinPositions [0], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Left2") {
				Instantiate (coin, (gameController.GetComponent (typeof (MainGameController)) as MainGameController).coinPositions [1], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Right1") {
				Instantiate (coin, (gameController.GetComponent (typeof (MainGameController)) as MainGameController).coinPositions [2], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Right2") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [3], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			}

		} else if (patienceLeft < 20 && patienceLeft >= 10) {


			finalMoney = availableProducts[customerNeeds].GetComponent<ProductManager>().price / 2;



			if (this.name == "Left1") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [0], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Left2") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [1], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Right1") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [2], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Right2") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [3], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			}

		} else if (patienceLeft < 10) {

			finalMoney = availableProducts[customerNeeds].GetComponent<ProductManager>().price / 4;


			if (this.name == "Left1") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [0], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Left2") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [1], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Right1") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [2], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			} else if (this.name == "Right2") {
				Instantiate (coin, (gameController.GetComponent (typeof(MainGameController)) as MainGameController).coinPositions [3], Quaternion.Euler (0, 0, 0));
				coins.getFinalMoney(finalMoney);
				requestBubble.SetActive(false);
				patienceBarBG.SetActive(false);
			}

		}
			


		// Removes the delivered drink by tag, updates the customer count and starts the exit.
		Destroy(GameObject.FindGameObjectWithTag("Cola"));
		gameplayui.customercount--;
		(GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).customeruianimation();
		StartCoroutine(leave());
	}

	//Wrong Order Handle
	public void OrderIsIncorrect() {
		print("Order is not correct.");
	}

		
	/// <summary>
	/// This moves the customer up and down by 1 unit per second between bobBottomY and bobTopY, the
	/// start height ±0.2. Direction flips when either bound is reached.
	/// </summary>
	public void animateCustomerLeaving() {

		if (increment) { 
			// The check below runs after the move, so the position can pass a bound by one frame's
			// step before the direction flips.
			float y = transform.position.y + 0.1f * Time.deltaTime * 10; 
			Vector3 pos = transform.position;
			pos.y = y;
			transform.position = pos;
		}

		if (decrement) {
			float y = transform.position.y - 0.1f * Time.deltaTime * 10;
			Vector3 pos = transform.position;
			pos.y = y;
			transform.position = pos;
		}

		//Check if highest frame reached: 
		if (transform.position.y >= bobTopY) { 
			increment = false;
			decrement = true; 
		} 
		else if (transform.position.y <= bobBottomY) { 
			increment = true;
			decrement = false;
		}
	}

	/// <summary>
	/// Setting isLeaving stops the patience drain and proximity checks. The two waits of 0.3 s and
	/// 0.4 s stagger the animate calls before the walk starts.
	/// </summary>
	public IEnumerator leave() {
		if(isLeaving) // if already leaving, do nothing
			yield break;

		isLeaving = true;

		StartCoroutine(animate(Time.time, patienceBarBG, 1.2f, 1.6f));
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(animate(Time.time, requestBubble, 1.5f, 2.15f));
		yield return new WaitForSeconds(0.4f);


		// At 0.4×deltaTime per frame, the walk from the seat's x to ±12.5 takes about 2.5 seconds,
		// eased by SmoothStep. Left seats exit to -12.5 and right seats to +12.5.
		float time = 0;
		while(time <= 1) {
			time += Time.deltaTime * .4f;
			
			if (this.name == "Left1") {
				var posX = Mathf.SmoothStep ((gameController.GetComponent (typeof(MainGameController)) as MainGameController).seatPositions [0].x, -12.5f, time);
				var pos = transform.position;
				pos.x = posX;
				transform.position = pos;
				leavingcustomer = true;

				if (time >= 1) {
					(gameController.GetComponent (typeof(MainGameController)) as MainGameController).availableSeatForCustomers [mySeat] = true;
					Destroy (this.gameObject);
				}
				yield return null;
			} else if (this.name == "Left2") {
				var posX = Mathf.SmoothStep ((gameController.GetComponent (typeof(MainGameController)) as MainGameController).seatPositions [1].x, -12.5f, time);
				var pos = transform.position;
				pos.x = posX;
				transform.position = pos;
				leavingcustomer = true;


				if (time >= 1) {
					(gameController.GetComponent (typeof(MainGameController)) as MainGameController).availableSeatForCustomers [mySeat] = true;
					Destroy (this.gameObject);
				}
				yield return null;
			}
			else if (this.name == "Right1") {
				var posX = Mathf.SmoothStep ((gameController.GetComponent (typeof(MainGameController)) as MainGameController).seatPositions [2].x, 12.5f, time);
				var pos = transform.position;
				pos.x = posX;
				transform.position = pos;
				leavingcustomer = true;

				if (time >= 1) {
					(gameController.GetComponent (typeof(MainGameController)) as MainGameController).availableSeatForCustomers [mySeat] = true;
					Destroy (this.gameObject);
				}
				yield return null;
			} else if (this.name == "Right2") {
				var posX = Mathf.SmoothStep ((gameController.GetComponent (typeof(MainGameController)) as MainGameController).seatPositions [3].x, 12.5f, time);
				var pos = transform.position;
				pos.x = posX;
				transform.position = pos;
				leavingcustomer = true;

				if (time >= 1) {
					(gameController.GetComponent (typeof(MainGameController)) as MainGameController).availableSeatForCustomers [mySeat] = true;
					Destroy (this.gameObject);
				}
				yield return null;
			} else
				Debug.Log("Blah...Blah Blah!");
		}
	}
}
