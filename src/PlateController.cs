/*
 * Lets the player drag a plate from its resting spot to a customer or to the trash bin.
 * manageDeliveryDrag watches for a press on the plate and starts createDeliveryPackage, which
 * moves the plate with the pointer until release and then passes MainGameController's static
 * delivery queue to a customer within reach. resetPosition either empties that queue at the trash
 * bin or sends the plate home. The static canDeliver flag is cleared there and set again by
 * reactivate after a short delay, which ends the drag loop and blocks an immediate new drag.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class PlateController : MonoBehaviour
{
    /// <summary>
    /// Static, so one flag is shared by every PlateController: each Awake sets it true,
    /// resetPosition clears it and reactivate restores it 0.25 seconds later.
    /// </summary>
    [NonSerialized]
    public static bool canDeliver;
    /// <summary>
    /// Captured once at wake; the plate returns here after any drag that does not end at the trash
    /// bin.
    /// </summary>
    private Vector3 initialPosition;
    private GameObject trashbin;
    public GameObject gamecontroller;
    public AudioClip trashSfx;
    private RaycastHit hitInfo;
    private Ray ray;
    private Vector3 _Pos;

    public virtual void Awake()
    {
        canDeliver = true;
        initialPosition = transform.position;
    }
    public virtual void Update()
    {
        // Both lookups are retried every frame until an object with the tag exists; resetPosition
        // and OnDestroy read these fields without checking, so the tagged objects must be found
        // first.
        if (trashbin == null)
        {
            trashbin = GameObject.FindGameObjectWithTag("trashbin");
        }
        if (gamecontroller == null)
        {
            gamecontroller = GameObject.FindGameObjectWithTag("GameController");
        }
        manageDeliveryDrag();

    }


    public virtual void manageDeliveryDrag()
    {
        // A touch that began this frame takes priority over the mouse, and only a press frame
        // builds a ray, so holding the button does not start further drags.
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began)
        {
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            else
            {
                return;
            }
        }
        if (Physics.Raycast(ray, out hitInfo))
        {
            GameObject plateClicked = hitInfo.transform.gameObject;
            // The real plate and its dummy both count, but only the controller whose object shares
            // the hit object's name reacts, and only while IngredientsController reports no item
            // in hand.
            if (plateClicked.tag == "serverPlate" || plateClicked.tag == "serverPlateDummy")
            {
                if (plateClicked.name == gameObject.name)
                {
                    if (!IngredientsController.itemIsInHand)
                    {
                        StartCoroutine(createDeliveryPackage());
                    }
                }
            }
        }

    }
    public virtual IEnumerator createDeliveryPackage()
    {
        // Runs once per frame because of the yield at the end, and stops when canDeliver goes
        // false or the queue count is zero, so an empty queue cannot be picked up.
        while (canDeliver && MainGameController.deliveryQueueItems > 0)
        {
            // Depth is pinned to -0.5 so the plate follows the pointer at a fixed z; it is drawn
            // half transparent while dragged, and resetPosition restores full alpha.
            _Pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _Pos.z = -0.5f;
            transform.position = _Pos;

            Color newColor = GetComponent<Renderer>().material.color;
            newColor.a = 0.5f;


            GetComponent<Renderer>().material.color = newColor;
            // Release means no touches and no held mouse button; only then is a delivery tried.
            if (Input.touches.Length < 1 && !Input.GetMouseButton(0))
            {
                GameObject[] availableCustomers = GameObject.FindGameObjectsWithTag("customer");
                GameObject[] secondaryavailableCustomers = GameObject.FindGameObjectsWithTag("secondarycustomer");
                GameObject[] tertiaryavailableCustomers = GameObject.FindGameObjectsWithTag("firstcustomer");
                if (availableCustomers.Length < 1 && secondaryavailableCustomers.Length < 1 && tertiaryavailableCustomers.Length < 1)
                {

                    // if there is not available customers to get the delivery

                    resetPosition();
                    yield break;
                }
                var delivered = false;
                var deliveredsecondary = false;
                var deliveredtertiary = false;
                GameObject theCustomer = null;
                GameObject theSecondaryCustomer = null;
                GameObject theTertiaryCustomer = null;
                // Each scan keeps the last close-enough customer in array order, so if two
                // customers with one tag are both in reach, the later one gets the order.
                for (var cnt = 0; cnt < availableCustomers.Length; cnt++)
                {
                    if (((CustomerController)availableCustomers[cnt].GetComponent(typeof(CustomerController))).isCloseEnoughToDelivery)
                    {
                        theCustomer = availableCustomers[cnt];
                        delivered = true;
                    }
                }
                for (var cn = 0; cn < secondaryavailableCustomers.Length; cn++)
                {
                    if (((SecondaryCustomerController)secondaryavailableCustomers[cn].GetComponent(typeof(SecondaryCustomerController))).isCloseEnoughToDelivery)
                    {
                        theSecondaryCustomer = secondaryavailableCustomers[cn];
                        deliveredsecondary = true;
                    }
                }
                for (var c = 0; c < tertiaryavailableCustomers.Length; c++)
                {
                    if (((InitialCustomerController)tertiaryavailableCustomers[c].GetComponent(typeof(InitialCustomerController))).isCloseEnoughToDelivery)
                    {
                        theTertiaryCustomer = tertiaryavailableCustomers[c];
                       deliveredtertiary = true;
                    }



                }

                // Each tag is checked on its own. A customer who takes the order empties the queue,
                // so a customer checked after it receives an empty order.
                if (delivered)
                {
                    UnityScript.Lang.Array deliveredProduct = MainGameController.deliveryQueueItemsContent;

                    ((CustomerController)theCustomer.GetComponent(typeof(CustomerController))).receiveOrder(deliveredProduct);
                    // The received flag is read from the customer just served.
                    if (((CustomerController)theCustomer.GetComponent(typeof(CustomerController))).receivedsecondorder)
                    {
                        // A customer that reports the order as received empties the queue: count
                        // zero, full flag off, contents cleared, every deliveryQueueItem object
                        // destroyed.
                        MainGameController.deliveryQueueItems = 0;
                        MainGameController.deliveryQueueIsFull = false;
                        MainGameController.deliveryQueueItemsContent.clear();
                        GameObject[] DeliveryQueueItems = GameObject.FindGameObjectsWithTag("deliveryQueueItem");
                        for (int i = 0; i < DeliveryQueueItems.Length; i++)
                        {
                            Destroy(DeliveryQueueItems[i]);
                        }
                    }
                    // Each of the three checks calls resetPosition on both branches, so one
                    // release calls it three times; away from the bin the first call clears
                    // canDeliver, which ends the loop after the yield.
                    resetPosition();
                }
                else
                {
                    resetPosition();

                }
                if (deliveredsecondary)
                {
                    UnityScript.Lang.Array secondarydeliveredProduct = MainGameController.deliveryQueueItemsContent;
                    ((SecondaryCustomerController)theSecondaryCustomer.GetComponent(typeof(SecondaryCustomerController))).receiveOrder(secondarydeliveredProduct);
                    if (((SecondaryCustomerController)theSecondaryCustomer.GetComponent(typeof(SecondaryCustomerController))).receivedsecondorder)
                    {
                        MainGameController.deliveryQueueItems = 0;
                        MainGameController.deliveryQueueIsFull = false;
                        MainGameController.deliveryQueueItemsContent.clear();
                        GameObject[] SecondaryDeliveryQueueItems = GameObject.FindGameObjectsWithTag("deliveryQueueItem");
                        for (int i = 0; i < SecondaryDeliveryQueueItems.Length; i++)
                        {
                            Destroy(SecondaryDeliveryQueueItems[i]);
                        }

                    }
                    resetPosition();
                }
                else
                {
                    resetPosition();

                }
                if (deliveredtertiary)
                {
                    UnityScript.Lang.Array tertiarydeliveredProduct = MainGameController.deliveryQueueItemsContent;
                    ((InitialCustomerController)theTertiaryCustomer.GetComponent(typeof(InitialCustomerController))).receiveOrder(tertiarydeliveredProduct);
                    if (((InitialCustomerController)theTertiaryCustomer.GetComponent(typeof(InitialCustomerController))).receivedOrder)
                    {
                        MainGameController.deliveryQueueItems = 0;
                        MainGameController.deliveryQueueIsFull = false;
                        MainGameController.deliveryQueueItemsContent.clear();
                        GameObject[] TertiaryDeliveryQueueItems = GameObject.FindGameObjectsWithTag("deliveryQueueItem");
                        for (int i = 0; i < TertiaryDeliveryQueueItems.Length; i++)
                        {
                            Destroy(TertiaryDeliveryQueueItems[i]);
                        }

                    }
                    resetPosition();
                }
                else
                {
                    resetPosition();

                }
            }
            yield return null;
        }

    }

    public virtual void resetPosition()
    {

        // Discarding at the bin empties the whole delivery queue and its objects, plays trashSfx
        // and destroys the dummy plate, whose OnDestroy then updates ProductMover and
        // MainGameController.
        if (trashbin.GetComponent<TrashBinController>().isCloseEnoughToTrashbin)
        {
            playSfx(trashSfx);
            MainGameController.deliveryQueueItems = 0;
            MainGameController.deliveryQueueIsFull = false;
            MainGameController.deliveryQueueItemsContent.clear();
            GameObject[] DeliveryQueueItems = GameObject.FindGameObjectsWithTag("deliveryQueueItem");
            for (int i = 0; i < DeliveryQueueItems.Length; i++)
            {
                Destroy(DeliveryQueueItems[i]);
            }
            Destroy(GameObject.FindGameObjectWithTag("serverPlateDummy"));

        }
        else
        {
            // Away from the bin the queue is left as it was, so the same order can be dragged
            // again once reactivate has run.
            transform.position = initialPosition;

            Color newColor = GetComponent<Renderer>().material.color;
            newColor.a = 1;
            GetComponent<Renderer>().material.color = newColor;
            canDeliver = false;

            StartCoroutine(reactivate());

        }
    }

    public virtual IEnumerator reactivate()
    {
        // Until this resumes, every PlateController's drag loop exits at once, because canDeliver
        // is shared.
        yield return new WaitForSeconds(0.25f);
        canDeliver = true;
    }

    public virtual void playSfx(AudioClip _sfx)
    {

        GetComponent<AudioSource>().clip = _sfx;
        // The clip is assigned on every call, but Play starts only when this object's AudioSource
        // is not already playing.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }

    }


    //only for the dummy object ingame (script attached to the product in game)
    public virtual void OnDestroy()
    {
        ProductMover.platechecker = false;
        ((MainGameController)gamecontroller.GetComponent(typeof(MainGameController))).platelimit = true;

    }
    public virtual void Main()
    {
    }
}
