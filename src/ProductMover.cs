/*
 * Moves a dragged ingredient with the pointer and, when it is released, either stacks it on the
 * burger at the server plate or destroys it. Update follows the pointer while the mouse button is
 * held, then runs checkCorrectPlacement once, on the first frame with no button and no touch. A
 * product dropped close enough is parented under bottomburger, snapped to a slot chosen by the
 * child count, and added to MainGameController's static delivery queue, and then the component
 * disables itself.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class ProductMover : MonoBehaviour
{
    public int factoryID;
    /// <summary>
    /// True from wake until the first release, so a product can be dragged only until it is first
    /// let go.
    /// </summary>
    private bool canGetDragged;
    private GameObject serverPlate;
    private bool isFinished;
    /// <summary>
    /// Set to 1.0 in Awake: a drop closer than one world unit to the plate counts as placed, so 0.8
    /// is placed and 1.0 is destroyed.
    /// </summary>
    private float minDeliveryDistance;
    [NonSerialized]
    public static bool platechecker;
    public GameObject topBurger;
    public GameObject bottomBurger;
    private float myDistance;

    /// <summary>
    /// Local values under bottomburger: prodposone to prodposfour place the first to fourth stacked
    /// product, and burgertopone to burgertopfour lift topBurger to match.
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
        minDeliveryDistance = 1.0f;
        isFinished = false;
        // Both are found by name at wake and must exist then. bottomBurger receives the stacked
        // products, and topBurger is moved on top of them.
        bottomBurger = GameObject.Find("bottomburger");
        topBurger = GameObject.Find("topburger");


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
        if (!Input.GetMouseButton(0) && Input.touches.Length < 1)
        {

            // isFinished is set on both outcomes, so the placement check runs only on the first
            // release frame.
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

        if (distanceForDelivery < minDeliveryDistance)
        {
            // Parenting comes before the count, so childCount includes this product: the first one
            // dropped sees 1 and takes prodposone, with topBurger at burgertopone.
            transform.parent = GameObject.Find("bottomburger").transform;

            if (bottomBurger.transform.childCount > 0)
            {
              // Counts above 4 match no branch, which leaves the product where reparenting put it
              // and leaves topBurger where it was.
              float childCount = bottomBurger.transform.childCount;
              if (childCount == 1)
							{
								transform.localRotation = prodRotation;
								transform.localScale = prodScale;
								transform.localPosition = prodposone;
                topBurger.transform.localPosition = burgertopone;
							}
							else if (childCount == 2)
              {
                transform.localRotation = prodRotation;
								transform.localScale = prodScale;
								transform.localPosition = prodpostwo;
                topBurger.transform.localPosition = burgertoptwo;
              }
              else if (childCount == 3)
              {
                transform.localRotation = prodRotation;
								transform.localScale = prodScale;
								transform.localPosition = prodposthree;
                topBurger.transform.localPosition = burgertopthree;
              }

							else if (childCount == 4)
              {
                transform.localRotation = prodRotation;
								transform.localScale = prodScale;
								transform.localPosition = prodposfour;
                topBurger.transform.localPosition = burgertopfour;
              }

						}
            // The count and the factoryID list grow together, one entry per placed product.
            MainGameController.deliveryQueueItems++;
            MainGameController.deliveryQueueItemsContent.Add(factoryID);
            print("Delivery Queue Items: " + MainGameController.deliveryQueueItemsContent);
            if (IngredientsController.prod.name == "Ingredient-Type-016")
            {
                ((MainGameController)GameObject.FindGameObjectWithTag("GameController").GetComponent(typeof(MainGameController))).pattielimit = true;
                Destroy(GameObject.FindGameObjectWithTag("CookieMania"));
            }
            Color newColor;
            // Each channel is read back and set in turn, so the plate ends with red, green and
            // blue at 1 and its alpha unchanged.
            newColor = serverPlate.GetComponent<Renderer>().material.color;
            newColor.r = 1;
            serverPlate.GetComponent<Renderer>().material.color = newColor;
            newColor = serverPlate.GetComponent<Renderer>().material.color;
            newColor.g = 1;
            serverPlate.GetComponent<Renderer>().material.color = newColor;
            newColor = serverPlate.GetComponent<Renderer>().material.color;
            newColor.b = 1;
            serverPlate.GetComponent<Renderer>().material.color = newColor;
            // Disabling stops Update, so the placed product no longer follows input.
            enabled = false;

        }
        else
        {//discards the product

            Destroy(gameObject);
        }
        isFinished = true;




    }

    public virtual void followInputPosition()
    {
        // The pointer is shifted 100 pixels up on screen before conversion, and the depth is then
        // fixed at -1.
        _Pos = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 100, 0));
        _Pos.z = -1;
        transform.position = _Pos;
    }
    public virtual void Main()
    {
    }
}
