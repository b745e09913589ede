/*
 * Drives one seated customer from arrival to departure. On Awake it spawns the wanted product's
 * picture in the request bubble and copies two ingredient-ID lists: one for that product and one
 * for availableProducts[1]. A single coroutine drains the patience bar shader and swaps mood
 * children, while Update tracks how close the serving plate and cola are. receiveOrder matches
 * submitted lists against both ID arrays, and once both match, orderIsCorrect pays out by time
 * waited, choosing the coin spot by GameObject name (Left1, Left2, Right1, Right2). leave runs
 * after payment or when patience runs out; it slides the customer off screen, frees the seat and
 * destroys the object, and isLeaving keeps it from running twice.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
[System.Serializable]
public class CustomerController : MonoBehaviour {
	/// <summary>
	/// Used two ways: as the divisor of the bar's drain rate in patienceBar, and as the seconds
	/// budget that orderIsCorrect subtracts elapsed time from to pick the payout tier.
	/// </summary>
	public  int customerPatience = 30;
	/// <summary>
	/// Index into availableProducts for the main request. Init reads it during Awake, so it must
	/// hold the right value before the object wakes.
	/// </summary>
	public  int customerNeeds  ;
	public  GameObject positionDummy  ;
	public  bool showProductIngredientHelpers = true;
	/// <summary>
	/// Index into MainGameController.availableSeatForCustomers that leave sets back to true. Coin
	/// and exit positions are picked by GameObject name instead, so the two must agree.
	/// </summary>
	public  int mySeat ;
	public  GameObject gameController;
	public  GameObject deliveryPlate  ;
	public  GameObject cola  ;
	
	/// <summary>
	/// Recomputed only while PlateController.canDeliver is set and a plate exists; otherwise it
	/// keeps its last value.
	/// </summary>
	public  bool isCloseEnoughToDelivery ;
	public  bool isCloseEnoughToDeliverySecondary ;
	
	public  GameObject[] availableProducts ;
	public  GameObject[] availableIngredients  ;
	public  GameObject[] helperIngredientDummies  ;
	private  int productIngredients  ;
	private  int[] productIngredientsIDs ;
	
	
	private  int secondaryproductIngredients  ;
	private  int[] secondaryproductIngredientsIDs  ;
	public  GameObject patienceBarFG;
	public  GameObject patienceBarBG  ;
	private  bool patienceBarSliderFlag ;
	private  float leaveTime ;
	private  float creationTime ;
	
	private  bool isLeaving ;
	
	public  GameObject requestBubble ;
	public  GameObject money3dText  ;
	/// <summary>
	/// Captured in Awake before anything moves; bobTopY and bobBottomY are derived from it.
	/// </summary>
	private  Vector3 startingPosition ;
	/// <summary>
	/// Working copy of the bar material's _Fill; patienceBar lowers it, writes it back each frame
	/// and compares it against the mood thresholds.
	/// </summary>
	public  float shaderfillproperty  ;
	/// <summary>
	/// Bob limits sit 0.2 units above and below the starting height; e.g. a start y of 1 gives 1.2
	/// and 0.8.
	/// </summary>
	public  float bobTopY  ;
	public  float bobBottomY ;
	
	
	
	public  GameObject productImage ;
	private  float myDistance  ;
	private  float mysecondaryDistance ;
	public bool angrysoundlimiter;
	// double chekcmech start
	
	public bool receivedfirstorder ;
	/// <summary>
	/// Each flag is set once when its request is matched and is never cleared; orderIsCorrect runs
	/// only after both are true.
	/// </summary>
	public bool receivedsecondorder;
	
	public int finalMoney ;//If customer orders more than one product, we will need to store cumulative sum of all its values and then spawn the coin with that amount.
	public GameObject coin ;
	public int tip ;
	public int customersserved ;
	public int customerslost ;
	/// <summary>
	/// Lets customersLost be reported at most once.
	/// </summary>
	public bool customerlostchecker ;
	
	/// <summary>
	/// Set by leave during the exit slide; while it is true, Update runs the bob animation every
	/// frame.
	/// </summary>
	public bool leavingcustomer ;
	/// <summary>
	/// Direction flags for animateCustomerLeaving; Start sets the upward one, so bobbing begins by
	/// rising.
	/// </summary>
	public bool increment ;
	public bool decrement ;
	
	//double check Mech end
	
	void  Awake (){
		patienceBarSliderFlag = true;
		isCloseEnoughToDelivery = false;
		leaveTime = 0;
		isLeaving = false;
		creationTime = Time.time;
	
		startingPosition = transform.position;
		
		// Init runs inside Awake, so customerNeeds and availableProducts must already be assigned
		// when the object wakes; changing customerNeeds after Instantiate does not change the
		// request.
		Init();
	
	
		// The drain starts from whatever fill the material already holds, not from a fixed 1.
		shaderfillproperty = patienceBarFG.GetComponent<Renderer>().material.GetFloat("_Fill");
		
		bobTopY = startingPosition.y + 0.2f;
		bobBottomY = startingPosition.y - 0.2f;
		
		customerlostchecker = true;
		angrysoundlimiter = true;
	}
	
	
	
	void  Start (){
		increment = true;
		decrement = false;
		
	}

	
	
	public virtual  void  Init (){
		//get product image from availableProduct arrays and enable it in customer bubble image
		
		//create GameObject 
		productImage = (GameObject)Instantiate( availableProducts[customerNeeds], positionDummy.transform.position, Quaternion.Euler( 0, 0, 0 ) );
		productImage.name = "customerNeeds"; 
		// The scale is set before reparenting, and Unity keeps world scale when the parent is
		// assigned, so the picture stays at 2 in world terms whatever the bubble's scale.
		productImage.transform.localScale = new Vector3(2,2,2);              
		//bind it to the parent object so it will move along with it               
		productImage.transform.parent = requestBubble.transform;
			
		// IDs are copied in the order the product's ProductManager lists them, and receiveOrder
		// compares position by position, so a submission must follow that same order.
		productIngredients = ((ProductManager)availableProducts[customerNeeds].GetComponent(typeof(ProductManager))).totalIngredients;
		productIngredientsIDs = new int[productIngredients];
		for (int  i = 0; i < productIngredients; i++) {
			productIngredientsIDs[i] = ((ProductManager)availableProducts[customerNeeds].GetComponent(typeof(ProductManager))).ingredientsIDs[i];
			Debug.Log("Ingredient id of cola : " + productIngredientsIDs[i]);
		}
		
		// The second request is always availableProducts[1], whatever customerNeeds is; when
		// customerNeeds is 1, both arrays hold the same IDs.
		secondaryproductIngredients = ((ProductManager)availableProducts[1].GetComponent(typeof(ProductManager))).totalIngredients;
		secondaryproductIngredientsIDs = new int[secondaryproductIngredients];
		for (int  i = 0; i < secondaryproductIngredients; i++) {
			secondaryproductIngredientsIDs[i] = ((ProductManager)availableProducts[1].GetComponent(typeof(ProductManager))).ingredientsIDs[i];
			Debug.Log("Ingredient id of burger : " + secondaryproductIngredientsIDs[i]);
		
		}
		

		
		
	}
	

	

	 public virtual  void  Update () {
	    // patienceBar clears this flag on its first step, so the drain coroutine starts once, on
	    // the first Update.
	    if(patienceBarSliderFlag)
		{
			StartCoroutine(patienceBar());
		}
		
		// The distance checks run before the tag lookups below, so a plate or cola found this
		// frame is first measured on the next frame.
		if(PlateController.canDeliver && deliveryPlate != null)
		{
			checkDistanceToDelivery();
		}
		
		if(ColaContrtoller.canDeliver && cola != null)
		{
			checkDistanceToSecondaryDelivery();
		}
		
		if(deliveryPlate == null)
		{
			deliveryPlate = GameObject.FindGameObjectWithTag("serverPlate");
		}
		
		if(cola == null)
		{
			cola  = GameObject.FindGameObjectWithTag("Cola");
		}
		
		if(gameController == null)
		{
			// orderIsCorrect and leave read coin, seat and exit data through this reference.
			gameController = GameObject.FindGameObjectWithTag("GameController");
		}
		
		
		// count tables when customer leaves.
		if(gameObject.name == "Left1")
		{
			((MainGameController)GameObject.Find("GameController").GetComponent(typeof(MainGameController))).acone = false;
		}
		else if(gameObject.name == "Left2")
		{
			((MainGameController)GameObject.Find("GameController").GetComponent(typeof(MainGameController))).actwo = false;
		}
		else if(gameObject.name == "Right1")
		{
			((MainGameController)GameObject.Find("GameController").GetComponent(typeof(MainGameController))).acthree = false;
		}
		else if(gameObject.name == "Right2")
		{
			((MainGameController)GameObject.Find("GameController").GetComponent(typeof(MainGameController))).acfour = false;
		}
		//customer leaving controller
		if(leavingcustomer)
		{
			// leavingcustomer becomes true only inside leave, so bobbing happens only during the
			// exit slide.
			animateCustomerLeaving(); //going up and down
		}
		
		
	}
	
	public virtual  void checkDistanceToDelivery () {
		myDistance = Vector3.Distance (transform.position, deliveryPlate.transform.position);
		// Anything under 2 world units counts as close enough to deliver, unless this customer is
		// leaving.
		if (myDistance >= 2 || isLeaving)
		isCloseEnoughToDelivery = false;  
		else
		isCloseEnoughToDelivery = true;
		
	}
	
	public virtual  void  checkDistanceToSecondaryDelivery (){
		mysecondaryDistance = Vector3.Distance (transform.position, cola.transform.position);
		if (mysecondaryDistance >= 2 || isLeaving)
		isCloseEnoughToDeliverySecondary = false;  
		else
		isCloseEnoughToDeliverySecondary = true;
		
	}

	 public virtual  IEnumerator  patienceBar (){
		// Cleared first so Update does not start a second drain on the next frame.
		patienceBarSliderFlag = false;
		
		//moving animation
		// A served customer is leaving, and the drain stops there.
		while (shaderfillproperty > 0 && !isLeaving)
		{
		
		// Drain per second is 0.02 / customerPatience × targetFrameRate. With patience 30 and a
		// target of 60 fps that is 0.04, so a fill of 1 empties in 25 s whatever the real frame
		// rate.
		shaderfillproperty -= 0.02f/customerPatience * Time.deltaTime * Application.targetFrameRate;  
		
		patienceBarFG.GetComponent<Renderer>().material.SetFloat("_Fill",shaderfillproperty); //decereasing the filling according to patience.
		
		// Between about 0.30 and 0.59 the first mood child is swapped for the second; above 0.59
		// the children are left alone. The swap repeats every frame while the fill stays in this
		// band.
		if(shaderfillproperty < 0.5883459f && shaderfillproperty >= 0.3011919f)
		{
			gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
			gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);   // customer happy
		}
		
		else if (shaderfillproperty >= 0f && shaderfillproperty < 0.3011919f)
		{
			// The angry sound plays once per customer, while the child swap below repeats every
			// frame.
			if(angrysoundlimiter)
			{
				angrysoundlimiter = false;
				((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customerAngrySound();
			}
			
			
			gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
			gameObject.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);  ////angry
			
}
			
			
			
			
			yield return null;
		}
		
		// This is true only when the fill ran out. If the loop ended because isLeaving was set,
		// the customer is already leaving and nothing here runs.
		if(shaderfillproperty <= 0) 
		{
			// Hides the bar and bubble at once, counts the customer as lost, then starts the same
			// exit used after a correct order.
			patienceBarBG.GetComponent<Renderer>().enabled=false;		
			requestBubble.SetActive(false);
			//customer lost
			gameplayui.customercount--;
			((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customeruianimation();
			if(customerlostchecker)
			{
				customerlostchecker = false;
				customerslost = 1;
				((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customersLost(customerslost);
			}
			
			StartCoroutine(leave());
		}
}
	
	 /// <summary>
	 /// Waits about 0.1 s, since t grows by 10 per second until it passes 1. If _go's x scale is at
	 /// least _out, it waits about 0.5 s more. It only reads _go's scale and changes nothing.
	 /// </summary>
	 public virtual  IEnumerator  animate ( float  _time ,   GameObject  _go ,   float  _in ,   float  _out  ){
				float t = 0;
		
		while(t<=1)
		{t += Time.deltaTime * 10;
			
			yield return null;
		}
		
		
		float t1 = 0;
		if(_go.transform.localScale.x >= _out)
		{
		
			while(t1<=1)
			{
				t1 += Time.deltaTime * 2;
				
				yield return null;
			}
						
		}
	}
	
	 /// <summary>
	 /// The submitted list is checked against both requests in turn. One call can complete either
	 /// request, or both when the two ID arrays are equal. An empty ID array never completes,
	 /// because the loop body never runs.
	 /// </summary>
	 public virtual  void  receiveOrder ( UnityScript.Lang.Array  _getOrder  ){

                //main if function to check the received order.
                if(productIngredientsIDs.Length == _getOrder.length && receivedfirstorder == false)  
                {
                        int length = productIngredientsIDs.Length;
                        // same stays true only while every earlier position has matched, so the
                        // check at the last index covers the whole list; e.g. IDs [3,5] match a
                        // submission of [3,5] but not [5,3].
                        bool same = true;
                        for (int i = 0; i < length; i++)
                        {
                                // Received only when every ingredient matches its position.
                                same = same && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(productIngredientsIDs[i], _getOrder[i]);
                                if(same && i == length - 1)
                                {
                                        Debug.Log("First Order Received!");
                                        receivedfirstorder = true;
                                        productImage.SetActive(false);
                                        // Removes the first scene object named Cola once the main
                                        // request is satisfied.
                                        Destroy(GameObject.Find("Cola"));
                                }
                        }
                }
                
                if(secondaryproductIngredientsIDs.Length == _getOrder.length && receivedsecondorder == false)
                {
                        int length = secondaryproductIngredientsIDs.Length;
                        bool same = true;
                        for (int i = 0; i < length; i++)
                        {
                                same = same && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(secondaryproductIngredientsIDs[i], _getOrder[i]);
                                if(same && i == length - 1)
                                {
                                        Debug.Log("Second Order Received!");
                                        receivedsecondorder = true;
					// Hides every bubble child except the last, including the product picture that
					// Init parented here.
					int children = requestBubble.transform.childCount;
					Debug.Log("Children of Customer Controller");
                                        for (int j = 0; j < children - 1; j++) { //will always be 2, with last child being a bg image.
						   requestBubble.transform.GetChild(j).gameObject.SetActive(false);
					}
					
                                        Destroy(GameObject.Find("serverPlate(Clone)"));
                                }
                        }
                }
                // Payment and departure wait until both requests are met; a call that completes
                // only one logs a message and returns.
                if(receivedfirstorder && receivedsecondorder)
                {
                        orderIsCorrect();
                }

                else{
                        Debug.Log("Order not Completed Yet!");
                }
        }
	
	public virtual  void orderIsCorrect () {
		// Seconds left are counted from creationTime, not from the bar fill. With patience 30, a
		// serve 8.4 s after Awake gives round(21.6) = 22, the full-price tier; a serve after 15 s
		// gives 15, the half tier.
		int patienceLeft = (int)Mathf.Round(customerPatience - (Time.time - creationTime));
		customersserved = 1;
		((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customersServed(customersserved);
		
		if(patienceLeft >= 20)
		{
			
			// Only the fastest tier pays the tip of 10, reported separately from the coin value.
			tip = 10;
			((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).tipCollection(tip);
			// The full tier pays both product prices summed. The coin spawns at this seat's
			// coinPositions entry, and coins.getFinalMoney receives the amount.
			finalMoney = ((ProductManager)(availableProducts[customerNeeds].GetComponent(typeof(ProductManager)))).price + ((ProductManager)(availableProducts[1].GetComponent(typeof(ProductManager)))).price;
				if(gameObject.name == "Left1")
				{
					Instantiate( coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[0], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
					
				}
				else if(gameObject.name == "Left2")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[1], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}
				else if(gameObject.name == "Right1")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[2], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}
				else if(gameObject.name == "Right2")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[3], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}	
			
		}
		
		else if(patienceLeft < 20 && patienceLeft >= 10)
		{
			
			// Integer division rounds down; prices 7 and 6 give 13 / 2 = 6.
			finalMoney = ((((ProductManager)(availableProducts[customerNeeds].GetComponent(typeof(ProductManager)))).price + ((ProductManager)(availableProducts[1].GetComponent(typeof(ProductManager)))).price) / 2);
				if(gameObject.name == "Left1")
				{
					Instantiate( coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[0], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}
				else if(gameObject.name == "Left2")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[1], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}
				else if(gameObject.name == "Right1")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[2], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}
				else if(gameObject.name == "Right2")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[3], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}	
						
			//1/2 cost
		}
		
		else if (patienceLeft < 10)
		{
			// A quarter of the summed prices, rounded down (13 / 4 = 3); any patienceLeft below
			// 10, negative included, lands here.
			finalMoney = ((((ProductManager)(availableProducts[customerNeeds].GetComponent(typeof(ProductManager)))).price + ((ProductManager)(availableProducts[1].GetComponent(typeof(ProductManager)))).price) / 4);
				if(gameObject.name == "Left1")
				{
					Instantiate( coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[0], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}
				else if(gameObject.name == "Left2")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[1], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}
				else if(gameObject.name == "Right1")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[2], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}
				else if(gameObject.name == "Right2")
				{
					Instantiate(coin, ((MainGameController)gameController.GetComponent(typeof(MainGameController))).coinPositions[3], Quaternion.Euler( 0, 0, 0 ) );
					coins.getFinalMoney(finalMoney);
					requestBubble.SetActive(false);
					patienceBarBG.SetActive(false);
				}	
			
		}
		
		//customer served
gameplayui.customercount--;
		((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customeruianimation();
		
		// Every tier lowers customercount and starts leave, even when the name matches no seat and
		// no coin is spawned.
		StartCoroutine(leave());
	}
	
	 public virtual  void  OrderIsIncorrect (){
		 MonoBehaviour.print("Order is not correct.");
	}
	 /// <summary>
	 /// Moves one step per frame in the current direction. The bound check runs after the move, so
	 /// the customer can pass a bound by one frame's step before turning.
	 /// </summary>
	 public virtual  void  animateCustomerLeaving (){
		if(increment)
		{
			// 0.1 × deltaTime × 10 moves 1 unit per second, so one 0.4-unit sweep between bobBottomY
			// and bobTopY takes about 0.4 s.
			float y = transform.position.y + 0.1f * Time.deltaTime*10;
			Vector3 position = transform.position; //replacing the new value with the 'up' value. ( remember: that transform perameter cannot be changed directly so a extra Vector3 is needed).
			position.y = y;
			transform.position = position;
			
		}
		
		if(decrement)
		{
			float y = transform.position.y - 0.1f * Time.deltaTime*10;
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
		}
		
		
		// Direction flips at either bound, so the customer keeps bobbing between bobBottomY and
		// bobTopY.
		if(transform.position.y >= bobTopY)
		{
			increment = false;
			decrement = true;
		}
		else if(transform.position.y <= bobBottomY)
		{
			increment = true;
			decrement = false;
		}
		
	}
	
	public virtual  IEnumerator  leave (){
		 
		// A second call, such as an order finishing just as patience runs out, stops here, so the
		// exit runs only once.
		if(isLeaving)
		{
			yield break;
		}
		
		// Setting this also ends the patience drain loop and makes both delivery-proximity checks
		// report false.
		isLeaving = true;
		
		//animate the requestbox and patience bar back.
		StartCoroutine(animate(Time.time,patienceBarBG,1.2f,1.6f) );
		
		
		
		// The exit is staggered: bar first, bubble 0.3 s later, then a 0.4 s pause before the
		// slide.
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(animate(Time.time,requestBubble,1.5f,2.15f));
		
		yield return new WaitForSeconds(0.4f);
		
		float time = 0;
		while(time <= 1)
		{
			// time grows by 0.4 per second, so the slide lasts 2.5 s, with SmoothStep easing the
			// move.
			time += Time.deltaTime * .4f;
			//lerp customer
			if(gameObject.name == "Left1")
			{
				// Left seats exit to x = -12.5 and right seats to 12.5. The slide starts from the
				// stored seat x, not from the current position.
				float x = Mathf.SmoothStep( ((MainGameController)gameController.GetComponent(typeof(MainGameController))).seatPositions[0].x, -12.5f, time );
				Vector3 position = transform.position;
				position.x = x;
				transform.position = position;
				leavingcustomer = true;
				
				// On the final step the seat is marked free before the object is destroyed, so
				// MainGameController can reuse mySeat.
				if(time >= 1)
				{
					((MainGameController)gameController.GetComponent(typeof(MainGameController))).availableSeatForCustomers[mySeat] = true;
					Destroy( gameObject );
				}
	
				yield return null;
			}
			else if(gameObject.name == "Left2")
			{
				float x = Mathf.SmoothStep( ((MainGameController)gameController.GetComponent(typeof(MainGameController))).seatPositions[1].x, -12.5f, time );
				Vector3 position = transform.position;
				position.x = x;
				transform.position = position;
				leavingcustomer = true;
				if(time >= 1)
				{
					((MainGameController)gameController.GetComponent(typeof(MainGameController))).availableSeatForCustomers[mySeat] = true;
					Destroy( gameObject );
				}
					
				yield return null;
			}
			else if(gameObject.name == "Right1")
			{
				float x = Mathf.SmoothStep( ((MainGameController)gameController.GetComponent(typeof(MainGameController))).seatPositions[2].x, 12.5f, time );
				Vector3 position = transform.position;
				position.x = x;
				transform.position = position;
				leavingcustomer = true;
				if(time >= 1)
				{
					((MainGameController)gameController.GetComponent(typeof(MainGameController))).availableSeatForCustomers[mySeat] = true;
					Destroy( gameObject );
				}
					
				yield return null;
			}
			else if(gameObject.name == "Right2")
			{
				float x = Mathf.SmoothStep( ((MainGameController)gameController.GetComponent(typeof(MainGameController))).seatPositions[3].x, 12.5f, time );
				Vector3 position = transform.position;
				position.x = x;
				transform.position = position;
				leavingcustomer = true;
				if(time >= 1)
				{
					((MainGameController)gameController.GetComponent(typeof(MainGameController))).availableSeatForCustomers[mySeat] = true;
					Destroy( gameObject );
				}
					
				yield return null;
			}
			else
			{
				Debug.Log("Blah...Blah Blah!");
			}
		}
	}
	
	public virtual  void  Main (){
	}
}
