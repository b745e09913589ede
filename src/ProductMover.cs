using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class ProductMover : MonoBehaviour
{
    public int factoryID;
    private bool canGetDragged;
    private GameObject serverPlate;
    private bool isFinished;
    private float minDeliveryDistance;
    [NonSerialized]
    public static bool platechecker;
    public GameObject dummy1;
    public GameObject dummy3;
    private float myDistance;

    /// <summary>
    /// Local transform presets under bottomburger. Slot N is used when bottomburger has N children,
    /// and the burgertop vectors move topburger above that layer.
    /// </summary>
    public Quaternion prodRotation = Quaternion.Euler(18.8902f,178.177f,2.06193f);
    public Vector3 prodScale = new Vector3(0.05037f, 0.07177f, 0.05362f);
    public Vector3 prodposone = new Vector3(0.024f, 0.199f, -0.782f);
    public Vector3 prodpostwo = new Vector3(0.024f, 0.233f, -0.79f);
    public Vector3 prodposthree = new Vector3(0.024f, 0.277f, -0.8f);
	public Vector3 prodposfour = new Vector3(0.024f, 0.311f, -0.81f);
    public Vector3 burgertopone = new Vector3(0.13f, 1.52f, 0.4f);
    public Vector3 burgertoptwo = new Vector3(0.13f, 1.82f, 0.65f);
    public Vector3 burgertopthree = new Vector3(0.13f, 2.12f, 0.79f);
    public Vector3 burgertopfour = new Vector3(0.13f, 2.42f, 1.01f);
    private Vector3 _Pos;
    private float offset = 5;

    public virtual void Awake()
    {
        canGetDragged = true;
        // World-unit radius around serverPlate within which a released product is stacked instead
        // of destroyed.
        minDeliveryDistance = 1.0f;
        isFinished = false;
        // Both are found by name at wake and must exist then. dummy3 receives the stacked
        // products, and dummy1 is moved on top of them.
        dummy3 = GameObject.Find("bottomburger");
        dummy1 = GameObject.Find("topburger");


    }

    public virtual void Update()
    {

        if (Input.GetMouseButton(0))
        {

            if (canGetDragged)
            {
                followInputPosition();
            }
        }//end of editor section
        // Looked up before the placement check, which may run on this product's first frame.
        if (serverPlate == null)
        {
            serverPlate = GameObject.FindGameObjectWithTag("serverPlate");
        }
        // On the first frame with no button and no touch, placement is checked once. canGetDragged
        // and isFinished stop any later drag or recheck.
        if (!Input.GetMouseButton(0) && Input.touches.Length < 1)
        {

            if (!isFinished)
            {
                canGetDragged = false;

                checkCorrectPlacement();
            }
        }

        changePlateColor();
    }

    public virtual void changePlateColor()
    {

        if (!IngredientsController.itemIsInHand || serverPlate == null)
        {
            return;
        }

        myDistance = Vector3.Distance(serverPlate.transform.position, gameObject.transform.position);

        if (myDistance >= minDeliveryDistance)
        {


        }
        else
        {


        }
    }

    public virtual void checkCorrectPlacement()
    {

        // if the product is in correct area, fit in the plate, else discard it (also when there is no plate)
        var distanceForDelivery = serverPlate == null ? float.PositiveInfinity : Vector3.Distance(serverPlate.transform.position, gameObject.transform.position);

        // The product is reparented before counting, so it counts itself: the first ingredient
        // gives a count of 1 and uses prodposone. Above four children no preset applies and the
        // reparented transform is kept.
        if (distanceForDelivery < minDeliveryDistance)
        {
            transform.parent = GameObject.Find("bottomburger").transform;

            if (dummy3.transform.childCount > 0)
            {
              float childCount = dummy3.transform.childCount;
              if (childCount == 1)
							{
								transform.localRotation = prodRotation;
								transform.localScale = prodScale;
								transform.localPosition = prodposone;
                dummy1.transform.localPosition = burgertopone;
							}
							else if (childCount == 2)
              {
                transform.localRotation = prodRotation;
								transform.localScale = prodScale;
								transform.localPosition = prodpostwo;
                dummy1.transform.localPosition = burgertoptwo;
              }
              else if (childCount == 3)
              {
                transform.localRotation = prodRotation;
								transform.localScale = prodScale;
								transform.localPosition = prodposthree;
                dummy1.transform.localPosition = burgertopthree;
              }

							else if (childCount == 4)
              {
                transform.localRotation = prodRotation;
								transform.localScale = prodScale;
								transform.localPosition = prodposfour;
                dummy1.transform.localPosition = burgertopfour;
              }

						}
            // The plate delivers whatever factory IDs are queued here, in placement order.
            MainGameController.deliveryQueueItems++;
            MainGameController.deliveryQueueItemsContent.Add(factoryID);
            print("Delivery Queue Items: " + MainGameController.deliveryQueueItemsContent);
            if (IngredientsController.prod.name == "Ingredient-Type-016")
            {
                ((MainGameController)GameObject.FindGameObjectWithTag("GameController").GetComponent(typeof(MainGameController))).pattielimit = true;
                Destroy(GameObject.FindGameObjectWithTag("CookieMania"));
            }
            Color newColor;
            float redChannel;
            // Sets the plate's red, green and blue to 1 one channel at a time, keeping its alpha.
            newColor = serverPlate.GetComponent<Renderer>().material.color;
            newColor.r = redChannel = 1;
            serverPlate.GetComponent<Renderer>().material.color = newColor;
            float greenChannel;
            newColor = serverPlate.GetComponent<Renderer>().material.color;
            newColor.g = greenChannel = 1;
            serverPlate.GetComponent<Renderer>().material.color = newColor;
            float blueChannel;
            newColor = serverPlate.GetComponent<Renderer>().material.color;
            newColor.b = blueChannel = 1;
            serverPlate.GetComponent<Renderer>().material.color = newColor;
            ((ProductMover)GetComponent(typeof(ProductMover))).enabled = false;

        }
        else
        {//discards the product

            Destroy(gameObject);
        }
        // Set on both paths. Destroy waits until the end of the frame, so this line still runs.
        isFinished = true;




    }

    public virtual void followInputPosition()
    {
        // The 100 pixel upward shift keeps the item visible above the cursor or finger. z is fixed
        // at -1.
        _Pos = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 100, 0));
        _Pos.z = -1;
        transform.position = _Pos;
    }
    public virtual void Main()
    {
    }
}
