/*
 * Drives one seated customer. On spawn it loads the ingredient IDs of the wanted product. From
 * then on a coroutine drains a patience bar, and Update tracks how near the serving plate is and
 * bobs the customer once it is leaving. An incoming order is matched against those IDs: a match
 * pays by time left and starts leave, while an emptied bar counts the customer as lost and also
 * starts leave. leave sets isLeaving, which halts the drain and the distance check, slides the
 * customer off screen, frees its seat in MainGameController and destroys it. The GameObject name
 * (Left1, Left2, Right1, Right2) picks seat index 0 to 3 for coin and seat positions.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class InitialCustomerController : MonoBehaviour
{
    /// <summary>
    /// Seconds of patience: orderIsCorrect subtracts elapsed seconds from it, and patienceBar
    /// divides the drain step by it.
    /// </summary>
    public int customerPatience = 30;
    /// <summary>
    /// Index into availableProducts of the wanted product; it must already be valid when Awake
    /// runs, since Init reads it there.
    /// </summary>
    public int customerNeeds;
    public bool showProductIngredientHelpers = true;
    /// <summary>
    /// Index into MainGameController.availableSeatForCustomers that leave sets back to true when
    /// the customer is gone.
    /// </summary>
    public int mySeat;

    public GameObject gameController;
    public GameObject deliveryPlate;
    public bool isCloseEnoughToDelivery;

    public GameObject[] availableProducts;
    public GameObject[] availableIngredients;
    private int productIngredients;
    /// <summary>
    /// Ingredient IDs of the wanted product in recipe order; receiveOrder compares an order against
    /// them position by position.
    /// </summary>
    private int[] productIngredientsIDs;

    //Patience Bar
    public GameObject patienceBarFG;
    public GameObject patienceBarBG;
    private bool patienceBarSliderFlag;
    private float leaveTime;
    /// <summary>
    /// Time.time at Awake; orderIsCorrect measures spent patience from this moment.
    /// </summary>
    private float creationTime;
    /// <summary>
    /// Set once by leave; it ends the patience drain and keeps isCloseEnoughToDelivery false from
    /// then on.
    /// </summary>
    private bool isLeaving;
    //Request Bubble
    public GameObject requestBubble;
    public GameObject money3dText;
    Vector3 startingPosition;
    /// <summary>
    /// Working copy of the bar material's _Fill, read in Awake and written back each frame as it
    /// drains.
    /// </summary>
    public float shaderfillproperty;
    public float bobTopY;
    public float bobBottomY;

    private float myDistance;
    public Boolean angrysoundlimiter;

    //Connect to game score
    public Boolean receivedOrder;
    public int finalMoney;
    public GameObject coin;
    public int tip;
    public int customersserved;
    public int customerslost;
    /// <summary>
    /// Cleared when the lost count is sent, so this customer reports itself lost at most once.
    /// </summary>
    public Boolean customerlostchecker;
    /// <summary>
    /// Set by leave while sliding out; Update then calls animateCustomerLeaving every frame.
    /// </summary>
    public Boolean leavingcustomer;
    /// <summary>
    /// Bob direction flags: exactly one is true, and animateCustomerLeaving swaps them at the
    /// bounds.
    /// </summary>
    public Boolean increment;
    public Boolean decrement;

    public virtual void Awake()
    {
        patienceBarSliderFlag = true;
        isCloseEnoughToDelivery = false;
        leaveTime = 0f;
        isLeaving = false;
        creationTime = Time.time;
        // The bob bounds bobTopY and bobBottomY are taken from this spawn position, 0.2 above and
        // below it.
        startingPosition = transform.position;
        Init();
        // The drain starts from whatever fill the material already holds, not from a fixed 1.
        shaderfillproperty = patienceBarFG.GetComponent<Renderer>().material.GetFloat("_Fill");
        bobTopY = startingPosition.y + 0.2f;
        bobBottomY = startingPosition.y - 0.2f;
        customerlostchecker = true;
        angrysoundlimiter = true;
    }
    public virtual void Start()
    {
        // The bob starts upward.
        increment = true;
        decrement = false;
    }

    /// <summary>
    /// Copies totalIngredients entries of the product's ingredientsIDs into a fresh array, so
    /// ingredientsIDs must hold at least that many entries.
    /// </summary>
    public virtual void Init()
    {
        productIngredients = availableProducts[customerNeeds].GetComponent<ProductManager>().totalIngredients;
        productIngredientsIDs = new int[productIngredients];

        for (int i = 0; i < productIngredients; i++)
        {
            productIngredientsIDs[i] = availableProducts[customerNeeds].GetComponent<ProductManager>().ingredientsIDs[i];
        }
    }
    public virtual void Update()
    {
        // patienceBar clears this flag on its first step, so the coroutine is started only on the
        // first frame.
        if (patienceBarSliderFlag)
        {
            StartCoroutine(patienceBar());
        }

        // The distance is checked only while PlateController.canDeliver is set and a plate has
        // been found.
        if (PlateController.canDeliver && deliveryPlate != null)
        {
            checkDistanceToDelivery();
        }

        // Looked up by tag on every frame while missing, so a plate or controller that appears
        // later is picked up.
        if (deliveryPlate == null)
        {
            deliveryPlate = GameObject.FindGameObjectWithTag("serverPlate");
        }

        if (gameController == null)
        {
            gameController = GameObject.FindGameObjectWithTag("GameController");
        }

        // Each frame, the customer's name clears the matching flag on MainGameController for its
        // seat.
        if(name == "Left1")
        {
            gameController.GetComponent<MainGameController>().acone = false;
        }
        else if(name == "Left2")
        {
            gameController.GetComponent<MainGameController>().actwo = false;
        }
        else if (name == "Right1")
        {
            gameController.GetComponent<MainGameController>().acthree = false;
        }
        else if (name == "Right2")
        {
            gameController.GetComponent<MainGameController>().acfour = false;
        }

        if (leavingcustomer)
        {
            animateCustomerLeaving();
        }
    }
    public virtual void checkDistanceToDelivery()
    {
        myDistance = Vector3.Distance(transform.position, deliveryPlate.transform.position);

        // A plate counts as in reach when it is closer than 2 world units, and never once this
        // customer is leaving.
        if(myDistance < 2 && !isLeaving)
        {
            isCloseEnoughToDelivery = true;
        }
        else
        {
            isCloseEnoughToDelivery = false;
        }
    }
    public virtual IEnumerator patienceBar()
    {
        patienceBarSliderFlag = false;
        // A served customer is leaving, and the drain stops there.
        while (shaderfillproperty>0 && !isLeaving)
        {
            // With targetFrameRate 60 and patience 30, each second drains 0.02 / 30 * 60 = 0.04,
            // so a fill of 1 empties in 25 s; multiplying by deltaTime keeps the rate per second
            // rather than per frame.
            shaderfillproperty -= ((0.02f / customerPatience) * Time.deltaTime) * Application.targetFrameRate;

            patienceBarFG.GetComponent<Renderer>().material.SetFloat("_Fill", shaderfillproperty);
            // Between the two thresholds, child 0 of the second child is hidden and child 1 shown;
            // below 0.3011919, child 1 gives way to child 2.
            if(shaderfillproperty < 0.5883459f && shaderfillproperty >= 0.3011919f)
            {
                gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
            }

            if (shaderfillproperty < 0.3011919f && shaderfillproperty >= 0.00f)
            {
                // The flag limits the angry sound to one play per customer.
                if (angrysoundlimiter)
                {
                    angrysoundlimiter = false;
                    GameObject.Find("UIHandler").GetComponent<gameplayui>().customerAngrySound();
                }
                gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
            }

            yield return null;
        }
        // Only a bar that ran out goes on; a served customer leaves with some fill left.
        if (shaderfillproperty <= 0)
        {
            // The background renderer is disabled here, whereas orderIsCorrect deactivates the
            // whole object.
            patienceBarBG.GetComponent<Renderer>().enabled = false;
            requestBubble.SetActive(false);
            // Same count decrement and UI call as the served path in orderIsCorrect.
            gameplayui.customercount -= 1;
            GameObject.Find("UIHandler").GetComponent<gameplayui>().customeruianimation();
            if(customerlostchecker)
            {
                customerlostchecker = false;
                // customerslost is set to 1 and passed on, just as customersServed gets 1 in
                // orderIsCorrect.
                customerslost = 1;
                GameObject.Find("UIHandler").GetComponent<gameplayui>().customersLost(customerslost);
            }
            // leave ignores repeat calls through isLeaving, so the customer leaves only once.
            StartCoroutine(leave());
        }
    }
    /// <summary>
    /// Waits about 0.1 s, as t grows by 10 per second until it passes 1. If _go's x scale is at
    /// least _out, it waits about 0.5 s more. It reads _go's scale but sets nothing on it.
    /// </summary>
    public virtual IEnumerator animate(float _time, GameObject _go, float _in, float _out)
    {
        float t = 0.0f;

        while (t <= 1.0f)
        {
            t += UnityEngine.Time.deltaTime * 10f;

            yield return null;
        }
        float s = 0.0f;
        if (_go.transform.localScale.x >= _out)
            while (s <= 1.0f)
            {
                s += UnityEngine.Time.deltaTime * 2f;

                yield return null;
            }

    }

    public virtual void receiveOrder(UnityScript.Lang.Array _getOrder)
    {
        // A wrong-length order, or any order once a match is recorded, skips the comparison.
        if (productIngredientsIDs.Length == _getOrder.length && receivedOrder == false)
        {
            bool same = true;
            for (int i = 0; i < productIngredientsIDs.Length; i++)
            {
                // Received only when every ingredient matches its position.
                same = same && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(productIngredientsIDs[i], _getOrder[i]);
                // The match is decided at the last index: with IDs [3,1,4], an order [3,1,5]
                // leaves same false there, so nothing is received.
                if (same && i == productIngredientsIDs.Length - 1)
                {
                    receivedOrder = true;      
                    int childCount = requestBubble.transform.childCount;
                    // childCount - 1 leaves the bubble's last child active.
                    for (int x = 0; x < childCount - 1; x++)
                    {
                        requestBubble.transform.GetChild(x).gameObject.SetActive(false);
                    }
                }
            }
        }

        if (receivedOrder)
        {
            orderIsCorrect();
        }
    }

    /// <summary>
    /// Pays by time left: patienceLeft is customerPatience minus the seconds since Awake, rounded.
    /// With patience 30 and 8.6 s elapsed, it is round(21.4) = 21, which pays full price plus a tip
    /// of 10. At 15 s, 15 pays half price. Below 10, including negative values, it pays a quarter.
    /// </summary>
    public virtual void orderIsCorrect()
    {
        int patienceLeft = (int)Mathf.Round(customerPatience - (Time.time - creationTime));
        customersserved = 1;
        GameObject.Find("UIHandler").GetComponent<gameplayui>().customersServed(customersserved);
        if (patienceLeft >=  20)
        {
            tip = 10;
            GameObject.Find("UIHandler").GetComponent<gameplayui>().tipCollection(tip);
            // Full price; the tip of 10 goes to tipCollection on its own, apart from finalMoney.
            finalMoney = availableProducts[customerNeeds].GetComponent<ProductManager>().price;
            
            // The seat name picks coinPositions index 0 to 3; a name outside these four spawns no
            // coin and sends nothing to coins, though the steps after the bands still run.
            if(name == "Left1")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[0], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Left2")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[1], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Right1")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[2], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Right2")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[3], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
        }
        else if(patienceLeft<20 && patienceLeft >= 10)
        {
            // Integer division: a price of 25 gives 12 here and 6 in the quarter band.
            finalMoney = availableProducts[customerNeeds].GetComponent<ProductManager>().price / 2;
            

            if (name == "Left1")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[0], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Left2")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[1], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Right1")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[2], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Right2")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[3], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
        }
        else if(patienceLeft < 10)
        {
            finalMoney = availableProducts[customerNeeds].GetComponent<ProductManager>().price / 4;
            
            
            if (name == "Left1")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[0], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Left2")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[1], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Right1")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[2], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }

            else if (name == "Right2")
            {
                Instantiate(coin, gameController.GetComponent<MainGameController>().coinPositions[3], Quaternion.Euler(0, 0, 0));
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
        }

        // Finds the plate by its instance name rather than through deliveryPlate, then destroys
        // it.
        Destroy(GameObject.Find("serverPlate(Clone)"));
        gameplayui.customercount -= 1;
        GameObject.Find("UIHandler").GetComponent<gameplayui>().customeruianimation();
        // Payment and UI updates come first, so a served customer is counted before it walks out.
        StartCoroutine(leave());
    }


    /// <summary>
    /// Only logs a message; it changes no state.
    /// </summary>
    public virtual void OrderIsIncorrect()
    {
        print("Order is not correct.");
    }



    /// <summary>
    /// Called every frame while leaving. It moves the customer 1 unit per second (0.1 * 10) and
    /// turns back at bobTopY or bobBottomY, 0.2 above or below the spawn height.
    /// </summary>
    public virtual void animateCustomerLeaving()
    {
        if (increment)
        {
            float y = transform.position.y + 0.1f * Time.deltaTime * 10f;
            Vector3 position = transform.position;
            position.y = y;
            transform.position = position;
        }

        if (decrement)
        {
            float y = transform.position.y - 0.1f * Time.deltaTime * 10f;
            Vector3 position = transform.position;
            position.y = y;
            transform.position = position;
        }

        // The bounds are checked after moving, so the customer can pass a bound by one frame's
        // step before turning.
        if (transform.position.y >= bobTopY)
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

    /// <summary>
    /// Any call after the first ends at once. The first call sets isLeaving before any wait, so the
    /// patience loop and the distance check stop right away.
    /// </summary>
    public virtual IEnumerator leave()
    {
        if (isLeaving)
        {
            yield break;
        }
        else
        {
            isLeaving = true;
            // The bar animation starts, the bubble's follows 0.3 s later, and the walk begins 0.4
            // s after that.
            StartCoroutine(animate(Time.time, patienceBarBG, 1.2f, 1.6f));
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(animate(Time.time, requestBubble, 1.5f, 2.15f));
            yield return new WaitForSeconds(0.4f);
            float t = 0f;
            // t grows by 0.4 per second, so the walk takes about 2.5 s. SmoothStep eases x from
            // the seat's x to -12.5 for left seats and to 12.5 for right seats.
            while (t <= 1)
            {
                t += Time.deltaTime * 0.4f;
                if (name == "Left1")
                {
                    float smoothMove = Mathf.SmoothStep(gameController.GetComponent<MainGameController>().seatPositions[0].x, -12.5f, t);

                    Vector3 vectorPosition = transform.position;
                    vectorPosition.x = smoothMove;
                    transform.position = vectorPosition;
                    // This starts the bob in Update, so the customer bobs while it slides out.
                    leavingcustomer = true;

                    if (t >= 1)
                    {
                        // The seat is marked free just before the object is destroyed at t = 1.
                        gameController.GetComponent<MainGameController>().availableSeatForCustomers[mySeat] = true;
                        Destroy(gameObject);

                    }
                    yield return null;
                }
                else if (name == "Left2")
                {
                    float smoothL2Move = Mathf.SmoothStep(gameController.GetComponent<MainGameController>().seatPositions[1].x, -12.5f, t);

                    Vector3 vectorL2Position = transform.position;
                    vectorL2Position.x = smoothL2Move;
                    transform.position = vectorL2Position;
                    leavingcustomer = true;
                    if (t >= 1)
                    {
                        gameController.GetComponent<MainGameController>().availableSeatForCustomers[mySeat] = true;
                        Destroy(gameObject);
                    }
                    yield return null;
                }

                else if (name == "Right1")
                {
                    float smoothR1Move = Mathf.SmoothStep(gameController.GetComponent<MainGameController>().seatPositions[2].x, 12.5f, t);

                    Vector3 vectorR1Position = transform.position;
                    vectorR1Position.x = smoothR1Move;
                    transform.position = vectorR1Position;
                    leavingcustomer = true;
                    if (t >= 1)
                    {
                        gameController.GetComponent<MainGameController>().availableSeatForCustomers[mySeat] = true;
                        Destroy(gameObject);
                    }
                    yield return null;
                }

                else if (name == "Right2")
                {
                    float smoothR2Move = Mathf.SmoothStep(gameController.GetComponent<MainGameController>().seatPositions[3].x, 12.5f, t);

                    Vector3 vectorR2Position = transform.position;
                    vectorR2Position.x = smoothR2Move;
                    transform.position = vectorR2Position;
                    leavingcustomer = true;
                    if (t >= 1)
                    {
                        gameController.GetComponent<MainGameController>().availableSeatForCustomers[mySeat] = true;
                        Destroy(gameObject);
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
    void Main() { }
}
