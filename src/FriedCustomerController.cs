/*
 * Runs one seated customer: it shows the requested product in a bubble, drains a patience bar
 * while waiting, and pays then walks off when handed the right ingredients. Awake records the
 * spawn time and position and calls Init, which spawns the request and copies the product's
 * ingredient IDs. Update starts the patience coroutine once, tracks distance to the fries packet,
 * and bobs the customer up and down once leaving has begun. receiveOrder compares IDs in order and
 * on a match calls orderIsCorrect, which prices the sale from elapsed time and starts leave.
 * Running out of patience also starts leave, which is guarded by isLeaving, slides the customer
 * off by seat name, frees the seat and destroys the object.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class FriedCustomerController : MonoBehaviour
{
	/// <summary>
	/// Seconds of patience, used both in the bar's drain rate and in orderIsCorrect's patienceLeft,
	/// so changing it moves both the bar speed and the pay tiers.
	/// </summary>
	public int customerPatience = 30;
	/// <summary>
	/// Index into availableProducts; Init reads it from Awake, so it must already hold its value
	/// when the object is instantiated.
	/// </summary>
	public int customerNeeds;
	public GameObject positionDummy;
	public bool showProductIngredientHelpers = true;
	/// <summary>
	/// Index into MainGameController.availableSeatForCustomers, set back to true at the end of
	/// leave.
	/// </summary>
	public int mySeat;
	public GameObject gameController;
	public GameObject fries;
	public bool isCloseEnoughToDelivery;
	public GameObject[] availableProducts;
	public GameObject[] availableIngredients;
	public GameObject[] helperIngredientDummies;
	private int productIngredients;
	/// <summary>
	/// Ingredient IDs copied from the requested product; receiveOrder compares them position by
	/// position, so order matters.
	/// </summary>
	private int[] productIngredientsIDs;
	public GameObject patienceBarFG;
	public GameObject patienceBarBG;
	/// <summary>
	/// True until the first Update starts patienceBar, which clears it so the coroutine is started
	/// only once.
	/// </summary>
	private bool patienceBarSliderFlag;
	private float leaveTime;
	/// <summary>
	/// Time.time at Awake; orderIsCorrect subtracts it from the current time to get seconds waited.
	/// </summary>
	private float creationTime;
	/// <summary>
	/// Set once by leave; it stops the patience drain and keeps isCloseEnoughToDelivery false.
	/// </summary>
	private bool isLeaving;
    public GameObject requestBubble;
    public GameObject money3dText;
    private Vector3 startingPosition;
    /// <summary>
    /// Current fill of the patience bar material, read from _Fill in Awake and lowered toward 0 by
    /// patienceBar.
    /// </summary>
    public float shaderfillproperty;

    /// <summary>
    /// Upper and lower limits of the leaving bob, 0.2 units either side of the spawn height.
    /// </summary>
    public float bobTopY;
    public float bobBottomY;
    private float myDistance;
    public bool angrysoundlimiter;
    

    [System.NonSerialized]
    public static bool detectInequality = false;
    public int finalMoney;
    public GameObject coin;
    public int tip;
    public int customersserved;
    public int customerslost;
    /// <summary>
    /// Stays true until the first time-out report, so a customer is counted as lost at most once.
    /// </summary>
    public bool customerlostchecker;
    /// <summary>
    /// Set inside leave; while true, Update calls animateCustomerLeaving every frame.
    /// </summary>
    public bool leavingcustomer;
    /// <summary>
    /// Direction flags for the bob; exactly one is meant to be true at a time, and Start begins
    /// with upward movement.
    /// </summary>
    public bool increment;
    public bool decrement;

	public virtual void Awake()
	{
        patienceBarSliderFlag = true;
		isCloseEnoughToDelivery = false;
		leaveTime = 0;
		isLeaving = false;
		creationTime = Time.time;

        startingPosition = transform.position;


		// Init must run before the fill is read, and it relies on customerNeeds and
		// availableProducts already being assigned.
		Init();

        // Renderer.material gives this renderer its own material instance, so each customer's bar
        // drains independently.
        shaderfillproperty = patienceBarFG.GetComponent<Renderer>().material.GetFloat("_Fill");


        // Example: spawned at y 1.0, the customer bobs between 0.8 and 1.2.
        bobTopY = startingPosition.y + 0.2f;
        bobBottomY = startingPosition.y - 0.2f;

        customerlostchecker = true;
       
        angrysoundlimiter = true;
	}

	public virtual void Start()
	{
        increment = true;
        decrement = false; 
	}

	public virtual void Init()
	{
		// The product copy is parented to requestBubble, so hiding the bubble later hides the
		// request with it.
		var localGameObject = (GameObject)UnityEngine.Object.Instantiate(availableProducts[customerNeeds], positionDummy.transform.position, UnityEngine.Quaternion.Euler(0,0,0));
		localGameObject.name = "customerNeeds";
        localGameObject.transform.localScale = new Vector3(2,2,2);
        localGameObject.transform.parent = requestBubble.transform;
       
		// The ingredient count and IDs come from the product prefab's ProductManager, not from the
		// spawned copy.
		productIngredients = (availableProducts[customerNeeds].GetComponent(typeof(ProductManager)) as ProductManager).totalIngredients;
		productIngredientsIDs = new int[productIngredients];

		for(var i = 0; i < productIngredients;i++)
		{
			productIngredientsIDs[i] = (availableProducts[customerNeeds].GetComponent(typeof(ProductManager)) as ProductManager).ingredientsIDs[i];
		
		}	

	}

	public virtual void Update()
	{
		// Without this flag a new drain coroutine would start every frame and the bar would empty
		// many times faster.
		if(patienceBarSliderFlag)
		{
			StartCoroutine(patienceBar());		
		
		}	

        // FriesController.canDeliver is a static flag; distance is measured only while it is set
        // and a packet exists.
        if(FriesController.canDeliver == true && fries != null)
		{
            checkDistanceToDelivery();
		}	

        // The packet is destroyed after a correct order, so the reference is looked up again by
        // tag on the next frames.
        if(fries == null)
        {
            fries = GameObject.FindGameObjectWithTag("friesPacket");
        }

        

        if(gameController == null)
        {
           gameController = GameObject.FindGameObjectWithTag("GameController");
        }	

        // Every frame, the flag on MainGameController that matches this customer's seat name is
        // set to false; any other name changes nothing.
        if(name == "Left1")
        {
            (GameObject.Find("GameController").GetComponent(typeof(MainGameController)) as MainGameController).acone = false;
        }
        else if(name == "Left2")
        {
            (GameObject.Find("GameController").GetComponent(typeof(MainGameController)) as MainGameController).actwo = false;
        }
        else if(name == "Right1")
        {
             (GameObject.Find("GameController").GetComponent(typeof(MainGameController)) as MainGameController).acthree = false;
        }
        else if(name == "Right2")
        {
             (GameObject.Find("GameController").GetComponent(typeof(MainGameController)) as MainGameController).acfour = false;
        }

        // Bobbing only starts once leave has set leavingcustomer.
        if(leavingcustomer)
        animateCustomerLeaving();
        

	}

	public virtual void checkDistanceToDelivery()
	{
		myDistance = Vector3.Distance(transform.position, fries.transform.position);
		// A customer counts as close enough when the packet is within 2 units of it and it is not
		// leaving.
		if(myDistance  >= 2f || isLeaving)
		{
			isCloseEnoughToDelivery = false;
		}
		else
		isCloseEnoughToDelivery = true;
	}	

	public virtual IEnumerator patienceBar() //Coroutine on update for how long the customer has to order...//
	{
		patienceBarSliderFlag = false;
		// A served customer is leaving, and the drain stops there.
		while(shaderfillproperty > 0 && !isLeaving)
		{
			// Drain per second is 0.02 / customerPatience * targetFrameRate, whatever the real
			// frame rate; with patience 30 and targetFrameRate 60 that is 0.04 per second, so a
			// fill of 1.0 empties in 25 seconds.
			shaderfillproperty -=  0.02f / customerPatience * Time.deltaTime * Application.targetFrameRate  ;
			patienceBarFG.GetComponent<Renderer>().material.SetFloat("_Fill", shaderfillproperty);
			
			// The fill range picks which child of child 1 is shown: child 1 between the two
			// thresholds, child 2 below the lower one, with child 0 hidden in the middle range.
			if(shaderfillproperty < 0.5883459f &&  shaderfillproperty >= 0.3011919f)
			{
				gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
			}
			else  if(shaderfillproperty >= 0 &&  shaderfillproperty < 0.3011919f)
			{
                // angrysoundlimiter makes the angry sound play only once, although this branch
                // runs every frame below the lower threshold.
                if(angrysoundlimiter)
                {
                    angrysoundlimiter = false;
                    (GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).customerAngrySound();     
                } 
                gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
            }	

			yield return null;
		}

		// Reached only when the bar emptied; if the loop ended because the customer was served,
		// isLeaving was set and this block is skipped.
		if(shaderfillproperty <= 0)
		{
			patienceBarBG.GetComponent<Renderer>().enabled = false;
            requestBubble.SetActive(false);

            // Same static counter decrement as in orderIsCorrect, so a customer is taken off the
            // count whether served or timed out.
            gameplayui.customercount-- ;
            (GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).customeruianimation() ;

            if(customerlostchecker)
            {
                customerlostchecker = false ;
                // Always 1: each timed-out customer reports a single loss to gameplayui.
                customerslost = 1;
                (GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).customersLost(customerslost) ;
            }


			StartCoroutine(leave());			
		}

	}

	/// <summary>
	/// Moves nothing itself; it waits about 0.1 seconds, then about 0.5 seconds more only when the
	/// current fill is at least _out.
	/// </summary>
	public virtual IEnumerator animate(float _time, GameObject _go, float _in, float _out)
	{
        var t = 0.0f;

        while(t <= 1.0f)
        {
            t += Time.deltaTime * 10;
            yield return null;
        }
		var p = 0.0f;
		if(shaderfillproperty >= _out)
		while(p <= 1.0f)
		{
			p += Time.deltaTime * 2;
			yield return null;
		}

	}

	public virtual void receiveOrder(UnityScript.Lang.Array _getOrder)//When the customer receives an order!////
	{
		detectInequality = false; // each order is judged on its own
		// A length mismatch goes straight to OrderIsIncorrect without comparing any element.
		if(productIngredientsIDs.Length ==_getOrder.length)
		{
			for (var i = 0; i < productIngredientsIDs.Length; i++) {
				// Boo's equality operator compares the int with the boxed array element; the loop
				// keeps going after a mismatch, but one mismatch is enough.
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(productIngredientsIDs[i], _getOrder[i])) {
					detectInequality = true ;
				}
			}
			if (!detectInequality) {
				orderIsCorrect();
			}
			else
			{
				OrderIsIncorrect();
			}

		}	
		else
		{
			OrderIsIncorrect();
		}
	}

	public virtual void orderIsCorrect()
	{
		
		print("Order is correct.");
		// Pay is based on seconds waited, not on the bar; with patience 30, serving at 8.4 s gives
		// round(21.6) = 22, full price plus tip; at 15 s it gives 15, half price; at 25 s it gives
		// 5, quarter price.
		int patienceLeft  = (int)Mathf.Round(customerPatience - (Time.time -creationTime));

        // Always 1: each served customer reports a single serve.
        customersserved = 1;
        (GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).customersServed(customersserved);

			// The tip of 10 is paid only in this top tier.
			if(patienceLeft >= 20 )
			{
		    	tip = 10;
                (GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).tipCollection(tip);

				finalMoney = (availableProducts[customerNeeds].GetComponent(typeof(ProductManager)) as ProductManager).price;

                // The seat name picks coinPositions index 0 to 3 for the coin; any other name
                // spawns no coin and leaves the bubble and bar visible.
                if(name == "Left1")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[0], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Left2")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[1], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Right1")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[2], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Right2")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[3], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
			}
            else if(patienceLeft < 20 && patienceLeft >= 10)
            {
                // Integer division, so a price of 7 pays 3.
                finalMoney = (availableProducts[customerNeeds].GetComponent(typeof(ProductManager)) as ProductManager).price / 2;

                if(name == "Left1")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[0], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Left2")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[1], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Right1")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[2], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Right2")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[3], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
            }
            else if(patienceLeft < 10)
            {
                // Integer division again: a price of 7 pays 1, and any price below 4 pays 0.
                finalMoney = (availableProducts[customerNeeds].GetComponent(typeof(ProductManager)) as ProductManager).price / 4;
            
                 if(name == "Left1")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[0], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Left2")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[1], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Right1")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[2], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }
                else if(name == "Right2")
                {
                   UnityEngine.Object.Instantiate(coin,(gameController.GetComponent(typeof(MainGameController)) as MainGameController).coinPositions[3], UnityEngine.Quaternion.Euler(0,0,0));
                   coins.getFinalMoney(finalMoney);
                   requestBubble.SetActive(false);
                   patienceBarBG.SetActive(false);
                }     
            }
            
		// Removing the packet ends this delivery; Update on each customer then searches for the
		// next one by tag.
		Destroy( GameObject.FindGameObjectWithTag("friesPacket"));
        gameplayui.customercount-- ;
        (GameObject.Find("UIHandler").GetComponent(typeof(gameplayui)) as gameplayui).customeruianimation() ;
		StartCoroutine(leave());
	}

	public virtual void OrderIsIncorrect()
	{
		// The customer stays seated and the bar keeps draining, so a wrong order costs time only.
		print("Order is not correct.");
	}

      public virtual void animateCustomerLeaving()
      {
        // At 0.1 * 10 the customer moves 1 unit per second, so a 0.4-unit bob swing takes about
        // 0.4 seconds.
        if(increment)
       {
          var y  = transform.position.y + 0.1f* Time.deltaTime * 10;
          var position = transform.position;
          position.y = y;
          transform.position = position;
       }

       if(decrement)
       {
          var y  = transform.position.y - 0.1f* Time.deltaTime * 10;
          var position = transform.position;
          position.y = y;
          transform.position = position;
       }

      // Direction flips only after a limit is crossed, so the position can overshoot by one
      // frame's step.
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

	public virtual IEnumerator leave()
	{
		// Both the time-out and the serve path call leave; this guard makes the exit run once.
		if(isLeaving)
		yield break;
		isLeaving = true;

		// The two animate calls run alongside this coroutine, and the waits stagger them by 0.3
		// and then 0.4 seconds.
		StartCoroutine(animate(Time.time, patienceBarBG, 1.2f, 1.6f));
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(animate(Time.time, requestBubble, 1.5f, 2.15f));
		yield return new WaitForSeconds(0.4f);
        var t = 0.0f;



		while(t <= 1.0f)
		{
			// t grows 0.4 per second, so the walk off takes about 2.5 seconds.
			t += Time.deltaTime * 0.4f;
            if(name == "Left1")
            {
                // SmoothStep eases x from the seat's x to -12.5 for left seats (12.5 for right
                // seats); x is recomputed from the seat position each frame, not from the current
                // position.
                var x =Mathf.SmoothStep((gameController.GetComponent(typeof(MainGameController)) as MainGameController).seatPositions[0].x, -12.5f,t);
            
                var position = transform.position;
                position.x = x;
                transform.position = position;
                // Enables the bob in Update so the customer bobs while walking away.
                leavingcustomer = true;
                // When t reaches 1 the seat is freed and the object destroyed; Destroy takes
                // effect after the frame, so the yield below runs first.
                if(t >= 1)
                {
                    (gameController.GetComponent(typeof(MainGameController)) as MainGameController).availableSeatForCustomers[mySeat] = true;
                    Destroy(gameObject) ;
                }
			    yield return null;
            }
            else if(name == "Left2")
            {
                var x =Mathf.SmoothStep((gameController.GetComponent(typeof(MainGameController)) as MainGameController).seatPositions[1].x, -12.5f,t);
            
                var position = transform.position;
                position.x = x;
                transform.position = position;
                leavingcustomer = true;
                if(t >= 1)
                {
                   (gameController.GetComponent(typeof(MainGameController)) as MainGameController).availableSeatForCustomers[mySeat] = true;
                    Destroy(gameObject) ;
                }
			    yield return null;
            }
            else if(name == "Right1")
            {
                var x =Mathf.SmoothStep((gameController.GetComponent(typeof(MainGameController)) as MainGameController).seatPositions[2].x, 12.5f,t);
            
                var position = transform.position;
                position.x = x;
                transform.position = position;
                leavingcustomer = true;
                if(t >= 1)
                {
                    (gameController.GetComponent(typeof(MainGameController)) as MainGameController).availableSeatForCustomers[mySeat] = true;
                    Destroy(gameObject) ;
                }
			    yield return null;
            }
             else if(name == "Right2")
            {
                var x =Mathf.SmoothStep((gameController.GetComponent(typeof(MainGameController)) as MainGameController).seatPositions[3].x, 12.5f,t);
            
                var position = transform.position;
                position.x = x;
                transform.position = position;
                leavingcustomer = true;
                if(t >= 1)
                {
                    (gameController.GetComponent(typeof(MainGameController)) as MainGameController).availableSeatForCustomers[mySeat] = true;
                    Destroy(gameObject) ;
                }
			    yield return null;
            }
            else
            {
                Debug.Log("Blah...Blah Blah!");
            }
            

        }
	}


}
