/*
 * Runs one seated customer who wants two dishes: the product at customerNeeds and the product at
 * index 1 of availableProducts. Awake records the start position and the patience bar's fill, and
 * Init builds the ingredient ID lists that orders are checked against. Update starts the patience
 * drain once, tracks whether the plate or the fries packet is in reach, and bobs the customer
 * while it leaves. receiveOrder matches each submitted ingredient list against both recipes, and
 * when both dishes are in, orderIsCorrect pays by time left. Either that or a drained bar starts
 * leave, which slides the customer away, frees its seat and destroys it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SecondaryCustomerController : MonoBehaviour
{
    /// <summary>
    /// Seconds of patience. It divides the bar's drain rate, and orderIsCorrect subtracts elapsed
    /// seconds from it to pick the payment band.
    /// </summary>
    public int customerPatience = 30;

    /// <summary>
    /// Index into availableProducts of the first dish wanted. Init and orderIsCorrect both index
    /// with it, so it must be valid before Awake runs.
    /// </summary>
    public int customerNeeds;

    public GameObject positionDummy;

    public bool showProductIngredientHelpers = true;

    /// <summary>
    /// Index into MainGameController.availableSeatForCustomers that leave sets back to true just
    /// before this customer is destroyed.
    /// </summary>
    public int mySeat;

    public GameObject gameController;

    public GameObject deliveryPlate;

    public GameObject fries;

    /// <summary>
    /// Rewritten each frame by checkDistanceToDelivery, but only while PlateController.canDeliver
    /// holds and a plate exists; otherwise it keeps its last value.
    /// </summary>
    public bool isCloseEnoughToDelivery;

    /// <summary>
    /// Same rule as above, for the fries packet, written by checkDistanceToSecondaryDelivery while
    /// FriesController.canDeliver holds.
    /// </summary>
    public bool isCloseEnoughToDeliverySecondary;

    public GameObject[] availableProducts;

    public GameObject[] availableIngredients;

    public GameObject[] helperIngredientDummies;

    /// <summary>
    /// Count and IDs of the first dish's ingredients, copied from its ProductManager in Init;
    /// receiveOrder compares orders against these IDs slot by slot.
    /// </summary>
    private int productIngredients;

    private int[] productIngredientsIDs;

    /// <summary>
    /// Count and IDs of the second dish, always taken from availableProducts[1].
    /// </summary>
    private int secondaryproductIngredients;

    private int[] secondaryproductIngredientsIDs;

    public GameObject patienceBarFG;

    public GameObject patienceBarBG;

    /// <summary>
    /// Lets Update start patienceBar once; the coroutine clears it before its first yield, so the
    /// next frame does not start another.
    /// </summary>
    private bool patienceBarSliderFlag;

    private float leaveTime;

    private float creationTime;

    /// <summary>
    /// Set by leave so the exit runs once. It also stops the patience drain and forces both reach
    /// flags to false.
    /// </summary>
    private bool isLeaving;

    public GameObject requestBubble;

    public GameObject money3dText;

    private Vector3 startingPosition;

    /// <summary>
    /// Working copy of the material's _Fill value, seeded from the material in Awake and written
    /// back each frame while it drains.
    /// </summary>
    public float shaderfillproperty;

    /// <summary>
    /// Bob limits, 0.2 units above and below the starting height, used by animateCustomerLeaving.
    /// </summary>
    public float bobTopY;

    public float bobBottomY;

    public GameObject productImage;

    private float myDistance;

    private float mysecondaryDistance;

    /// <summary>
    /// One-shot guard so the angry sound plays once per customer.
    /// </summary>
    public bool angrysoundlimiter;

    /// <summary>
    /// Set by receiveOrder per dish; payment happens only when both are set.
    /// </summary>
    public bool receivedfirstorder;

    public bool receivedsecondorder;

    public int finalMoney;

    public GameObject coin;

    public int tip;

    public int customersserved;

    public int customerslost;

    /// <summary>
    /// One-shot guard so a timed-out customer reports one loss.
    /// </summary>
    public bool customerlostchecker;

    /// <summary>
    /// Set on leave's first slide step; from then on, Update calls animateCustomerLeaving every
    /// frame.
    /// </summary>
    public bool leavingcustomer;

    /// <summary>
    /// Bob direction flags, kept opposite to each other; Start begins with upward movement.
    /// </summary>
    public bool increment;

    public bool decrement;

    public virtual void Awake()
    {
        patienceBarSliderFlag = true;
        isCloseEnoughToDelivery = false;
        leaveTime = 0f;
        isLeaving = false;
        // orderIsCorrect measures remaining patience from this moment, not from the bar's fill.
        creationTime = Time.time;
        startingPosition = transform.position;
        // Init runs here, so it needs customerNeeds, availableProducts, positionDummy and
        // requestBubble already assigned on the object.
        Init();
        // The bar's shader must expose _Fill; its value at this point is what the drain counts
        // down from.
        shaderfillproperty = patienceBarFG.GetComponent<Renderer>().material.GetFloat("_Fill");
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

    /// <summary>
    /// Spawns the wanted product's model at positionDummy at double scale and parents it to
    /// requestBubble, so hiding the bubble also hides the model. It then copies both recipes'
    /// ingredient IDs out of their ProductManager components.
    /// </summary>
    public virtual void Init()
    {
        productImage = (GameObject)Instantiate(
            availableProducts[customerNeeds],
            positionDummy.transform.position,
            Quaternion.Euler(0f, 0f, 0f)
        );
        productImage.name = "customerNeeds";
        productImage.transform.localScale = new Vector3(2f, 2f, 2f);
        productImage.transform.parent = requestBubble.transform;
        productIngredients = ((ProductManager)
            availableProducts[customerNeeds].GetComponent(
                typeof(ProductManager)
            )).totalIngredients;
        productIngredientsIDs = new int[productIngredients];
        for (int i = 0; i < productIngredients; i++)
        {
            productIngredientsIDs[i] =
                ((ProductManager)
                    availableProducts[customerNeeds].GetComponent(
                        typeof(ProductManager)
                    )).ingredientsIDs[
                    i
                ];
            Debug.Log("Ingredient id of chips : " + productIngredientsIDs[i]);
        }

        // The second recipe is fixed to index 1 whatever customerNeeds is; with customerNeeds also
        // 1, both lists hold the same recipe.
        secondaryproductIngredients = ((ProductManager)
            availableProducts[1].GetComponent(
                typeof(ProductManager)
            )).totalIngredients;
        secondaryproductIngredientsIDs = new int[secondaryproductIngredients];
        for (int j = 0; j < secondaryproductIngredients; j++)
        {
            secondaryproductIngredientsIDs[j] =
                ((ProductManager)
                    availableProducts[1].GetComponent(typeof(ProductManager))
                )
                    .ingredientsIDs[
                    j
                ];
            Debug.Log(
                "Ingredient id of burger : "
                    + secondaryproductIngredientsIDs[j]
            );
        }
    }

    public virtual void Update()
    {
        // patienceBar clears the flag before its first yield, so this starts exactly one drain
        // coroutine per customer.
        if (patienceBarSliderFlag)
            StartCoroutine(
                patienceBar()
            );
        // Reach checks run only when the controller allows delivery and the object exists, which
        // keeps them from reading a destroyed plate or packet.
        if (PlateController.canDeliver && deliveryPlate != null)
            checkDistanceToDelivery();
        if (FriesController.canDeliver && fries != null)
            checkDistanceToSecondaryDelivery();
        // While missing, the plate and fries packet are looked up by tag every frame. They are
        // destroyed when an order is received, and a new one is found once it appears.
        if (deliveryPlate == null)
            deliveryPlate = GameObject.FindGameObjectWithTag("serverPlate");
        if (fries == null)
            fries = GameObject.FindGameObjectWithTag("friesPacket");
        if (gameController == null)
            gameController = GameObject.FindGameObjectWithTag("GameController");
        // Every frame, clears the MainGameController flag that pairs with this customer's seat
        // name; any other name leaves all four flags alone.
        if (name == "Left1")
            ((MainGameController)
                gameController.GetComponent(
                    typeof(MainGameController)
                )).acone = false;
        else if (name == "Left2")
            ((MainGameController)
                gameController.GetComponent(
                    typeof(MainGameController)
                )).actwo = false;
        else if (name == "Right1")
            ((MainGameController)
                gameController.GetComponent(
                    typeof(MainGameController)
                )).acthree = false;
        else if (name == "Right2")
            ((MainGameController)
                gameController.GetComponent(
                    typeof(MainGameController)
                )).acfour = false;
        // leavingcustomer is set only inside leave, so bobbing starts with the exit slide.
        if (leavingcustomer)
            animateCustomerLeaving();
    }

    public virtual void checkDistanceToDelivery()
    {
        // Reach is under 2 world units; exactly 2 counts as out of reach.
        myDistance = Vector3.Distance(transform.position, deliveryPlate.transform.position);
        // A leaving customer is never in reach.
        if (!(myDistance >= 2f) && !isLeaving)
            isCloseEnoughToDelivery = true;
        else
            isCloseEnoughToDelivery = false;
    }

    public virtual void checkDistanceToSecondaryDelivery()
    {
        // Same test as checkDistanceToDelivery, for the fries packet, with the same 2-unit limit
        // and the same leaving rule.
        mysecondaryDistance = Vector3.Distance(transform.position, fries.transform.position);
        if (!(mysecondaryDistance >= 2f) && !isLeaving)
            isCloseEnoughToDeliverySecondary = true;
        else
            isCloseEnoughToDeliverySecondary = false;
    }

    public virtual System.Collections.IEnumerator patienceBar()
    {
        patienceBarSliderFlag = false;
        // A served customer is leaving, and the drain stops there.
        while (shaderfillproperty > 0f && !isLeaving)
        {
            // The per-frame step is 0.02 / customerPatience scaled by deltaTime * targetFrameRate.
            // With customerPatience 30 and targetFrameRate 60, a frame at 1/60 s removes about
            // 0.000667, which is 0.04 per second, so a bar starting at 1 empties in about 25
            // seconds.
            shaderfillproperty -= 0.02f / customerPatience * Time.deltaTime * Application.targetFrameRate;
            patienceBarFG.GetComponent<Renderer>().material.SetFloat("_Fill", shaderfillproperty);
            // In the middle band, child 0 of the object's second child is turned off and child 1
            // on. In the lowest band, child 1 goes off and child 2 on. The swaps repeat every
            // frame the fill stays in that band.
            if (shaderfillproperty < 0.5883459f && shaderfillproperty >= 0.3011919f)
            {
                gameObject.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
            }
            else if (shaderfillproperty >= 0f && shaderfillproperty < 0.3011919f)
            {
                // The sound call sits behind the guard, so it fires on the first frame below the
                // lower threshold and never again.
                if (angrysoundlimiter)
                {
                    angrysoundlimiter = false;
                    ((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customerAngrySound();
                }

                gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
            }

            // Yielding null spreads the drain across frames, one step per frame.
            yield return null;
        }

        // Only a bar that ran out takes this timeout path; a served customer leaves with fill left.
        if (!(shaderfillproperty > 0f))
        {
            // Timeout path: hides the bar and bubble, lowers the shared customer count, refreshes
            // the UI, reports one lost customer once, then starts the exit.
            patienceBarBG.GetComponent<Renderer>().enabled = false;
            requestBubble.SetActive(false);
            gameplayui.customercount--;
            ((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customeruianimation();
            if (customerlostchecker)
            {
                customerlostchecker = false;
                customerslost = 1;
                ((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customersLost(customerslost);
            }

            StartCoroutine(leave());
        }
    }

    public virtual System.Collections.IEnumerator animate(float _time, GameObject _go, float _in, float _out)
    {
        float t = 0f;
        while (t <= 1f)
        {
            t += Time.deltaTime * 10f;
            yield return null;
        }

        float r = 0f;
        if (_go.transform.localScale.x >= _out)
            while (r <= 1f)
            {
                r += Time.deltaTime * 2f;
                yield return null;
            }
    }

    public virtual void receiveOrder(UnityScript.Lang.Array _getOrder)
    {
        // Both recipes are tested against the same order. A list whose length and IDs match either
        // recipe marks that dish, and a dish already received is skipped.
        if (productIngredientsIDs.Length == _getOrder.length && !receivedfirstorder)
        {
            bool same = true;
            for (int i = 0; i < productIngredientsIDs.Length; i++)
            {
                // A dish is received only when every ingredient matches its slot.
                same = same && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(productIngredientsIDs[i], _getOrder[i]);
                // Example: with recipe [3, 5, 7], order [3, 5, 7] keeps same true through i = 2,
                // the last slot, and marks the dish. Order [3, 9, 7] turns same false at i = 1,
                // and it stays false from then on.
                if (same && i == productIngredientsIDs.Length - 1)
                {
                    Debug.Log("First Order Received!");
                    receivedfirstorder = true;
                    // Hides the first dish's model in the bubble once it is received.
                    productImage.SetActive(false);
                    Destroy(GameObject.Find("friesPacket"));
                }
            }
        }

        if (secondaryproductIngredientsIDs.Length == _getOrder.length && !receivedsecondorder)
        {
            bool same = true;
            for (int j = 0; j < secondaryproductIngredientsIDs.Length; j++)
            {
                // The same in-order, all-slots rule as the first dish, against the fixed second
                // recipe.
                same = same && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(secondaryproductIngredientsIDs[j], _getOrder[j]);
                if (same && j == secondaryproductIngredientsIDs.Length - 1)
                {
                    Debug.Log("Second Order Received!");
                    receivedsecondorder = true;
                    int childCount = requestBubble.transform.childCount;
                    Debug.Log(
                        "Children of Initial Customer Controller : "
                            + childCount
                    );
                    // Hides every bubble child except the last; with three children, indices 0 and
                    // 1 are turned off.
                    for (int k = 0; k < childCount - 1; k++)
                    {
                        requestBubble.transform.GetChild(k).gameObject.SetActive(false);
                    }

                    Destroy(GameObject.Find("serverPlate(Clone)"));
                }
            }
        }

        // The check runs after every order, so payment happens on whichever order completes the
        // second dish. Until then the order is only logged.
        if (receivedfirstorder && receivedsecondorder)
            orderIsCorrect();
        else
            Debug.Log("Order not Completed Yet!");
    }

    public virtual void orderIsCorrect()
    {
        // Remaining patience is wall time: customerPatience minus seconds since Awake, rounded.
        // With customerPatience 30, serving after 8 seconds leaves 22.
        int patienceLeft = (int)Mathf.Round(customerPatience - (Time.time - creationTime));
        customersserved = 1;
        ((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customersServed(customersserved);
        // 22 falls in the top band: a tip of 10 is reported and the coin pays the full summed
        // price of both dishes.
        if (patienceLeft >= 20)
        {
            tip = 10;
            ((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).tipCollection(tip);
            finalMoney = ((ProductManager)
                availableProducts[customerNeeds].GetComponent(
                    typeof(ProductManager)
                )).price + ((ProductManager)
                availableProducts[1].GetComponent(typeof(ProductManager))).price;
            // The seat name picks the coin spawn: Left1, Left2, Right1 and Right2 map to
            // coinPositions 0 to 3. Any other name spawns no coin and leaves the bubble and bar
            // showing.
            if (name == "Left1")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        0
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Left2")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        1
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Right1")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        2
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Right2")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        3
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
        }
        else if (patienceLeft < 20 && patienceLeft >= 10)
        {
            // From 10 up to 19 seconds left, the summed price is halved with integer division, so
            // a sum of 15 pays 7, and no tip is given.
            finalMoney = (((ProductManager)
                availableProducts[customerNeeds].GetComponent(
                    typeof(ProductManager)
                )).price + ((ProductManager)
                availableProducts[1].GetComponent(typeof(ProductManager))).price) / 2;
            if (name == "Left1")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        0
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Left2")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        1
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Right1")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        2
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Right2")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        3
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
        }
        else if (patienceLeft < 10)
        {
            // Under 10 seconds left, a quarter of the sum, so 15 pays 3. Serving after the full
            // patience gives a negative patienceLeft, which also lands here.
            finalMoney = (((ProductManager)
                availableProducts[customerNeeds].GetComponent(
                    typeof(ProductManager)
                )).price + ((ProductManager)
                availableProducts[1].GetComponent(typeof(ProductManager))).price) / 4;
            if (name == "Left1")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        0
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Left2")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        1
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Right1")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        2
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
            else if (name == "Right2")
            {
                Instantiate(
                    coin,
                    ((MainGameController)gameController.GetComponent(typeof(MainGameController)))
                        .coinPositions[
                        3
                    ],
                    Quaternion.Euler(0f, 0f, 0f)
                );
                coins.getFinalMoney(finalMoney);
                requestBubble.SetActive(false);
                patienceBarBG.SetActive(false);
            }
        }

        // Runs for every band and every seat name, so the count drops and the exit starts even
        // when no coin was spawned.
        gameplayui.customercount--;
        ((gameplayui)GameObject.Find("UIHandler").GetComponent(typeof(gameplayui))).customeruianimation();
        StartCoroutine(leave());
    }

    public virtual void OrderIsIncorrect()
    {
        MonoBehaviour.print("Order is not correct.");
    }

    public virtual void animateCustomerLeaving()
    {
        if (increment)
        {
            // Movement is 0.1 * 10 = 1 unit per second, scaled by deltaTime, in whichever
            // direction flag is set.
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

        // Reversal happens at bobTopY or bobBottomY. A position outside that range keeps moving until
        // it reaches one of them.
        if (transform.position.y >= bobTopY)
        {
            // Reaching the top flips the direction to down; the bottom check only runs when the
            // top one fails.
            increment = false;
            decrement = true;
        }
        else if (transform.position.y <= bobBottomY)
        {
            increment = true;
            decrement = false;
        }
    }

    public virtual System.Collections.IEnumerator leave()
    {
        // Both the timeout path and the payment path start this coroutine; the guard keeps a
        // second start from running the exit twice.
        if (isLeaving)
            yield break;
        // Setting this first stops the patience drain and clears both reach flags on their next
        // check.
        isLeaving = true;
        // Starts the bar and bubble coroutines 0.3 s apart, then waits 0.4 s more before the slide
        // begins.
        StartCoroutine(animate(Time.time, patienceBarBG, 1.2f, 1.6f));
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(animate(Time.time, requestBubble, 1.5f, 2.15f));
        yield return new WaitForSeconds(0.4f);
        float t = 0f;
        while (t <= 1f)
        {
            // t grows by 0.4 per second, so the slide takes about 2.5 seconds. SmoothStep eases x
            // from the seat's x toward -12.5 for left seats or 12.5 for right seats, and y and z
            // keep their values.
            t += Time.deltaTime * 0.4f;
            if (name == "Left1")
            {
                float x = Mathf.SmoothStep(((MainGameController)
                        gameController.GetComponent(
                            typeof(MainGameController)
                        )).seatPositions[
                        0
                    ].x, -12.5f, t);
                Vector3 position = transform.position;
                position.x = x;
                transform.position = position;
                leavingcustomer = true;
                // Once t reaches 1, the seat is marked free before the object is destroyed, so
                // MainGameController can seat someone new there.
                if (!(t < 1f))
                {
                    ((MainGameController)
                        gameController.GetComponent(typeof(MainGameController)))
                        .availableSeatForCustomers[mySeat] = true;
                    Destroy(gameObject);
                }
                yield return null;
            }
            else if (name == "Left2")
            {
                float x = Mathf.SmoothStep(((MainGameController)
                        gameController.GetComponent(
                            typeof(MainGameController)
                        )).seatPositions[
                        1
                    ].x, -12.5f, t);
                Vector3 position = transform.position;
                position.x = x;
                transform.position = position;
                leavingcustomer = true;
                if (!(t < 1f))
                {
                    ((MainGameController)
                        gameController.GetComponent(typeof(MainGameController)))
                        .availableSeatForCustomers[mySeat] = true;
                    Destroy(gameObject);
                }
                yield return null;
            }
            else if (name == "Right1")
            {
                // Right seats use the same easing toward the positive edge, reading seatPositions
                // 2 and 3.
                float x = Mathf.SmoothStep(((MainGameController)
                        gameController.GetComponent(
                            typeof(MainGameController)
                        )).seatPositions[
                        2
                    ].x, 12.5f, t);
                Vector3 position = transform.position;
                position.x = x;
                transform.position = position;
                leavingcustomer = true;
                if (!(t < 1f))
                {
                    ((MainGameController)
                        gameController.GetComponent(typeof(MainGameController)))
                        .availableSeatForCustomers[mySeat] = true;
                    Destroy(gameObject);
                }
                yield return null;
            }
            else if (name == "Right2")
            {
                float x = Mathf.SmoothStep(((MainGameController)
                        gameController.GetComponent(
                            typeof(MainGameController)
                        )).seatPositions[
                        3
                    ].x, 12.5f, t);
                Vector3 position = transform.position;
                position.x = x;
                transform.position = position;
                leavingcustomer = true;
                if (!(t < 1f))
                {
                    ((MainGameController)
                        gameController.GetComponent(typeof(MainGameController)))
                        .availableSeatForCustomers[mySeat] = true;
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

    public virtual void Main()
    {
    }
}
