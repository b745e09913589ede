/*
 * Runs one level of a serving game: it spawns food prefabs at spots taken from UI images, times
 * the patty, chips and cola, and fills four customer seats. Awake calls Init to reset shared
 * state, then fills the seat, spawn and coin position arrays from UI anchors. Start waits two
 * seconds before it allows customers. Each Update frame then walks newly created customers to
 * their seats, refreshes the countdown and texts, and creates a customer whenever the delay has
 * passed and a seat is free. The static queue, money and finish fields are shared with other
 * classes, and processGameFinish clears the scene and shows the win or lose screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[System.Serializable]
public class MainGameController : MonoBehaviour
{
	
	public  UnityEngine.UI.Image trashbinpos;
	public UnityEngine.GameObject trashbin;
	public UnityEngine.GameObject plate;
	public UnityEngine.UI.Image platepos;
	/// <summary>
	/// One-shot gate for showPlate, which spawns only while this is true and clears it straight
	/// away; Awake sets it true, so one plate can be made after load.
	/// </summary>
	public  bool platelimit = false;
	public UnityEngine.GameObject pattie;
	public UnityEngine.UI.Image pattiepos;
	public  bool pattielimit = false;
	public UnityEngine.GameObject chips;
	public UnityEngine.UI.Image chipspos;
	/// <summary>
	/// Placeholder image that callChips hides once the real chips object has been spawned.
	/// </summary>
	public UnityEngine.UI.Image dummychips;
	public  bool chipslimit = false;
	public UnityEngine.GameObject chipscontainer;
	public UnityEngine.UI.Image chipsanimatedimage;
	public UnityEngine.GameObject cola;
	public UnityEngine.UI.Image colapos; 
	public UnityEngine.UI.Image dummycola;
	/// <summary>
	/// Gate for showCola, which Update starts every frame; this flag is the only thing that keeps
	/// those calls from each spawning a cola.
	/// </summary>
	public bool createcola ;
	public AudioClip mAudioClip;
	public AudioSource mAudioSource;
	public UnityEngine.UI.Image dummyketchup;
	public  UnityEngine.UI.Image dummymustard;
	public UnityEngine.UI.Image dummygreenchilli;
	public UnityEngine.UI.Image ketchuplockimage;
	public UnityEngine.UI.Image mustardlockimage;
	public UnityEngine.UI.Image greenchillilockimage;
	public UnityEngine.GameObject ketchup;
	public UnityEngine.GameObject mustard;
	public UnityEngine.GameObject greenchilli;
	public UnityEngine.UI.Image prodpos1;
	public UnityEngine.UI.Image prodpos2;
	public UnityEngine.UI.Image prodpos3;
	public UnityEngine.UI.Image prodpos4;
	public UnityEngine.UI.Image prodpos5;
	public UnityEngine.UI.Image prodpos6;
	public UnityEngine.GameObject prod1;
	public UnityEngine.GameObject prod2;
	public UnityEngine.GameObject prod3;
	public UnityEngine.GameObject prod4;
	public UnityEngine.GameObject prod5;
	public UnityEngine.GameObject prod6;
	
	public UnityEngine.UI.Image dummyprodlock1;
	 public UnityEngine.UI.Image dummyprodlock2;
	 public UnityEngine.UI.Image dummyprodlock3;
	 public UnityEngine.UI.Image dummyprodlock4;
	 public UnityEngine.UI.Image dummyprodlock5;
	 public UnityEngine.UI.Image dummyprodlock6;
	
	 /// <summary>
	 /// Customer prefabs, indexed by the rand value that createCustomer picks; level 12 draws up to
	 /// index 13, so it needs at least fourteen entries.
	 /// </summary>
	 public GameObject[] customers;
	 /// <summary>
	 /// One flag per seat, true when the seat is free; Init sets all of them true and
	 /// createCustomer clears the chosen one.
	 /// </summary>
	 public  bool[] availableSeatForCustomers;
	 /// <summary>
	 /// Seat targets the customers walk to; Awake writes indices 0 to 3, so this and instPositions
	 /// need at least four elements.
	 /// </summary>
	 public  Vector3[] seatPositions;
	 /// <summary>
	 /// Spawn points for new customers, one per seat; namingCustomer compares x against these to
	 /// decide which seat a customer goes to.
	 /// </summary>
	 public  Vector3[] instPositions;
	 
	 public static  bool deliveryQueueIsFull = false; //delivery order maximum items, when this is True, new customer will wait to be satisfied
	 public static  int deliveryQueueItems = 0; // items count on delivery order area
	 public static  UnityScript.Lang.Array deliveryQueueItemsContent = new UnityScript.Lang.Array() ; //content of delivery order area 
	 public static  int maxSlotState = 6; // Maximum items which character can hold in hand
	 public float gameTimer = 300 ; // initial game timer value
	 private string remainingTime; // remaining time
	 private int seconds;
	 private int minutes;
	 private float badDeliveryPenalty = 5; // amount to be deducted from the user account
	 private int customersAppeared = 0 ;
	 private int satisfiedCutomer = 0;
	 private int angryCustomer = 0;
	 /// <summary>
	 /// Seconds that reactiveCustomerCreation waits before the next customer may appear; Init sets
	 /// it to 12.
	 /// </summary>
	 private int delay;
	 /// <summary>
	 /// Cleared by createCustomer and set again by Start and reactiveCustomerCreation, so at most
	 /// one customer is created per delay window.
	 /// </summary>
	 private bool canCreateNewCustomer = false;
	 public static  int totalMoneyMade = 0;
	 private int totalMoneyLost = 0;
	 public int mission;
	 public static  bool gameIsFinished = false;
	 public static int slotState = 0; // holds the status/state for every product then created
	 public GameObject moneyText;
	 public GameObject missionText;
	 public GameObject timeText;
	 public AudioClip timeEndSfx;
	 public AudioClip winSfx;
	 public AudioClip loseSfx;
	public UnityEngine.UI.Image firstcustomerpos;
	public UnityEngine.UI.Image secondcustomerpos;
	public UnityEngine.UI.Image thirdcustomerpos;
	public UnityEngine.UI.Image fourthcustomerpos;
	public UnityEngine.UI.Image firstcustomerinstpos;
	public UnityEngine.UI.Image secondcustomerinstpos;
	public UnityEngine.UI.Image thirdcustomerinstpos;
	public UnityEngine.UI.Image fourthcustomerinstpos;
	public UnityEngine.UI.Image firstcoincollection;
	public UnityEngine.UI.Image secondcoincollection;
	public UnityEngine.UI.Image thirdcoincollection;
	public UnityEngine.UI.Image fourthcoincollection;
	/// <summary>
	/// Coin spots per seat, filled in Awake from the four coin collection images.
	/// </summary>
	public Vector3[] coinPositions;
	/// <summary>
	/// Upper and lower bounds of the bobbing motion, set in Start to 0.2 above and below the first
	/// spawn point's y.
	/// </summary>
	public  float animatecustomerupwards;
	public  float animatecustomerdownwards;
	public bool checkcolalimit = false;
	/// <summary>
	/// Per-seat switches that let Update run each animate method; createCustomer sets all four true
	/// each time.
	/// </summary>
	public  bool acone = true;
	public  bool actwo = true;
	public  bool acthree = true;
	public  bool acfour = true;
	public int customercount = 0;
	public GameObject newCustomer;
	public int rand;
	/// <summary>
	/// Face sprites; namingCustomer draws an index from 0 to 3, so at least four are needed.
	/// </summary>
	public UnityEngine.Sprite[] faces;
	/// <summary>
	/// References cached by name; the animate methods look them up again while they are null, which
	/// includes after the object has been destroyed.
	/// </summary>
	public GameObject firstleftcustomer;
	public GameObject secondleftcustomer;
	public GameObject firstrightcustomer;
	public GameObject secondrightcustomer;
	/// <summary>
	/// Bob direction shared by all four animate methods, so whichever customer reaches a bound
	/// first flips it for all of them.
	/// </summary>
	public  bool increment = false;
	public  bool decrement = false;
	/// <summary>
	/// Rebuilt on every monitorAvailableSeats call, and read by Update to pick a random free seat.
	/// </summary>
	private UnityScript.Lang.Array freeSeatIndex = new UnityScript.Lang.Array();
	public UnityEngine.UI.Image nextlevelbutton;
	 /// <summary>
	 /// Set true in Awake and cleared at the start of processGameFinish.
	 /// </summary>
	 public bool endLevelChecking;
	
	
	/// <summary>
	/// Every spawn point in this class is worked out the same way: the image's transform position
	/// goes through its RectTransform.TransformPoint, only x and y are kept, and z is set to a
	/// fixed value, here 0, before the bin is shown.
	/// </summary>
	public virtual void trashbinPosition()
	{
		RectTransform rt = trashbinpos.rectTransform;
		Vector3 pos = trashbinpos.transform.position;
		Vector3 yp = rt.TransformPoint(pos);
		trashbin.transform.position = new Vector3(yp.x,yp.y,0);
		trashbin.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Makes at most one plate per time platelimit is set; it plays the creation sound on the
	/// UIHandler's gameplayui, spawns the plate with a fixed tilt and sets
	/// ProductMover.platechecker.
	/// </summary>
	public virtual void showPlate()
	{
		if(platelimit == true){
			platelimit = false;
			RectTransform rt = platepos.rectTransform;
			Vector3 pos = platepos.transform.position;
			Vector3 yp = rt.TransformPoint(pos);
			GameObject.Find("UIHandler").GetComponent<gameplayui>().plateCreationSound();
			Instantiate(plate,new Vector3(yp.x,yp.y,0),Quaternion.Euler(308.2f,3.5f,1.72574f));
			ProductMover.platechecker = true;
		}
	}
	
	/// <summary>
	/// Spawns a patty and starts two timers: after 3.5 seconds the tagged object's child 0 is
	/// swapped for child 1, and after 8 seconds child 1 is swapped for child 2.
	/// </summary>
	public virtual void showPattie()
	{
		if(pattielimit == true){
			pattielimit = false;
			RectTransform rt = pattiepos.rectTransform;
			Vector3 pos = pattiepos.transform.position;
			Vector3 yp = rt.TransformPoint(pos);
			Instantiate(pattie,new Vector3(yp.x,yp.y,0),Quaternion.Euler(0,0,0));
			StartCoroutine(showcookedPattie());
			StartCoroutine(showburnedPattie());
		}
	}
	
	/// <summary>
	/// Looks up the tagged object only when the wait ends, so it acts on whichever object carries
	/// the tag at that moment.
	/// </summary>
	public virtual IEnumerator showcookedPattie()
	{
		yield return new WaitForSeconds(3.5f);
		GameObject.FindGameObjectWithTag("CookieMania").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("CookieMania").transform.GetChild(1).gameObject.SetActive(true);
	}
	
	public virtual IEnumerator showburnedPattie()
	{
		// Burns only the patty it was started for, not a newer one put on the grill meanwhile.
		GameObject timedPattie = GameObject.FindGameObjectWithTag("CookieMania");
		yield return new WaitForSeconds(8);
		// pt is refreshed in Update whenever it is null. If the patty was destroyed during the
		// wait, pt is null or has since been re-found as another object, and in both cases the
		// swap is skipped.
		if(pt != null && pt == timedPattie)
		{
			GameObject.FindGameObjectWithTag("CookieMania").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.FindGameObjectWithTag("CookieMania").transform.GetChild(2).gameObject.SetActive(true);
		}
	}
	public bool isCalledOnce = false;
	
	/// <summary>
	/// One-shot gate like showPlate; the actual spawn is delayed inside callChips.
	/// </summary>
	public virtual void showChips()
	{
		if(chipslimit == true){
			chipslimit = false;
			StartCoroutine(callChips());
		}
	}
	
	/// <summary>
	/// Dims the chips image to half alpha for the 5-second frying wait, then spawns the chips,
	/// hides the placeholder and restores full alpha; sounds play at the start and again at the
	/// spawn.
	/// </summary>
	public virtual IEnumerator callChips()
	{
		GameObject.Find("UIHandler").GetComponent<gameplayui>().chipsCreationButtonClickSound();
		Color fadedColor = chipsanimatedimage.color;
		fadedColor.a = 0.5f;
		chipsanimatedimage.color = fadedColor;
		yield return new WaitForSeconds(5);
		RectTransform rt = chipspos.rectTransform;
		Vector3 pos = chipspos.transform.position;
        Vector3 yp = rt.TransformPoint(pos);
		GameObject.Find("UIHandler").GetComponent<gameplayui>().chipsCreationSound();
		Instantiate(chips,new Vector3(yp.x,yp.y,0),Quaternion.Euler(90,180,0));
		dummychips.enabled = false;
		
		Color fullColor = chipsanimatedimage.color;
		fullColor.a = 1;
		chipsanimatedimage.color = fullColor;
	}
	
	/// <summary>
	/// Update starts this every frame, and Awake starts it once. Only a call that finds createcola
	/// true goes on, and it clears the flag before its 5-second wait, so the calls from later
	/// frames end at once.
	/// </summary>
	public virtual IEnumerator showCola()
	{
		if(createcola == true){
			// Runs before the first yield, so it executes inside StartCoroutine itself; that is
			// why Awake fetches mAudioSource before starting this coroutine.
			mAudioSource.PlayOneShot(mAudioClip); 
			createcola = false;
			yield return new WaitForSeconds(5);
			RectTransform rt = colapos.rectTransform;
		    Vector3 pos = colapos.transform.position;
		    Vector3 yp = rt.TransformPoint(pos);
			
			GameObject.Find("UIHandler").GetComponent<gameplayui>().colaCreationSound();
			Instantiate(cola,new Vector3(yp.x,yp.y,0),Quaternion.Euler(90,-180,0));
				dummycola.enabled = false;
			}
	}

	/// <summary>
	/// Has no gate, so each call spawns another ketchup at the placeholder's spot; the mustard and
	/// chilli methods below work the same way.
	/// </summary>
	public virtual void showKetchup()
	{
		RectTransform rt = dummyketchup.rectTransform;
		Vector3 pos = dummyketchup.transform.position;
		Vector3 yp = rt.TransformPoint(pos);
		Instantiate(ketchup,new Vector3(yp.x,yp.y,0),Quaternion.Euler(0,0,0));
	}
	
	public virtual void showMustard()
	{
		RectTransform rt = dummymustard.rectTransform;
		Vector3 pos = dummymustard.transform.position;
		Vector3 yp = rt.TransformPoint(pos);
		Instantiate(mustard,new Vector3(yp.x,yp.y,0),Quaternion.Euler(0,0,0));
	}
	
	public virtual void showGreenChilli()
	{
		RectTransform rt = dummygreenchilli.rectTransform;
		Vector3 pos = dummygreenchilli.transform.position;
		Vector3 yp = rt.TransformPoint(pos);
		Instantiate(greenchilli,new Vector3(yp.x,yp.y,0),Quaternion.Euler(0,0,0));
	}
	
	/// <summary>
	/// Moves the six product objects onto their UI anchors at z 0.0005, using the same point
	/// conversion as trashbinPosition; Start calls it once before the first wait.
	/// </summary>
	public virtual void setProductsPositions()
	{
		
		RectTransform rt1 = prodpos1.rectTransform;
         Vector3 pos1 = prodpos1.transform.position;
         Vector3 yp1 = rt1.TransformPoint(pos1);
		Vector3 newpos1 = new Vector3(yp1.x,yp1.y,0.0005f);
		prod1.transform.position = newpos1;
		
		RectTransform rt2 = prodpos2.rectTransform;
         Vector3 pos2 = prodpos2.transform.position;
         Vector3 yp2 = rt2.TransformPoint(pos2);
		Vector3 newpos2 = new Vector3(yp2.x,yp2.y,0.0005f);
		prod2.transform.position = newpos2;
		
		RectTransform rt3 = prodpos3.rectTransform;
         Vector3 pos3 = prodpos3.transform.position;
         Vector3 yp3 = rt3.TransformPoint(pos3);
		Vector3 newpos3 = new Vector3(yp3.x,yp3.y,0.0005f);
		prod3.transform.position = newpos3;
		
		RectTransform rt4 = prodpos4.rectTransform;
         Vector3 pos4 = prodpos4.transform.position;
         Vector3 yp4 = rt4.TransformPoint(pos4);
		Vector3 newpos4 = new Vector3(yp4.x,yp4.y,0.0005f);
		prod4.transform.position = newpos4;
		    
		RectTransform rt5 = prodpos5.rectTransform;
         Vector3 pos5 = prodpos5.transform.position;
         Vector3 yp5 = rt5.TransformPoint(pos5);
		Vector3 newpos5 = new Vector3(yp5.x,yp5.y,0.0005f);
		prod5.transform.position = newpos5;
		
		RectTransform rt6 = prodpos6.rectTransform;
         Vector3 pos6 = prodpos6.transform.position;
         Vector3 yp6 = rt6.TransformPoint(pos6);
		Vector3 newpos6 = new Vector3(yp6.x,yp6.y,0.0005f);
		prod6.transform.position = newpos6;
	}
	public GameObject pt;

	/// <summary>
	/// The order matters here. Init resets the static state before anything uses it, and
	/// mAudioSource must be assigned before showCola is started, because the coroutine plays its
	/// clip right away.
	/// </summary>
	public void Awake()
	{
		endLevelChecking = true;
		trashbinPosition(); // place trashbin in current resolution
		Init(); //initi
		mAudioSource = GetComponent<AudioSource>(); 
		
		
		//initializing onscreen positions
		createcola = true;
		StartCoroutine(showCola());
		platelimit = true;
		chipslimit = true;
		pattielimit = true;
		// Seat, spawn and coin positions all take z 0.2, in the order first, second, third and
		// fourth, which matches seat indices 0 to 3.
		RectTransform rt11 = firstcustomerpos.rectTransform;
		 Vector3 pos11 = firstcustomerpos.transform.position;
		 Vector3 yp11 = rt11.TransformPoint(pos11);
		seatPositions[0] = new Vector3(yp11.x,yp11.y,0.2f);
		
		RectTransform rt22 = secondcustomerpos.rectTransform;
		 Vector3 pos22 = secondcustomerpos.transform.position;
		 Vector3 yp22 = rt22.TransformPoint(pos22);
		seatPositions[1] = new Vector3(yp22.x,yp22.y,0.2f);
		
		RectTransform rt33 = thirdcustomerpos.rectTransform;
		 Vector3 pos33 = thirdcustomerpos.transform.position;
		 Vector3 yp33 = rt33.TransformPoint(pos33);
		seatPositions[2] = new Vector3(yp33.x,yp33.y,0.2f);
		
		RectTransform rt44 = fourthcustomerpos.rectTransform;
		 Vector3 pos44 = fourthcustomerpos.transform.position;
		 Vector3 yp44 = rt44.TransformPoint(pos44);
		seatPositions[3] = new Vector3(yp44.x,yp44.y,0.2f);
		
		RectTransform rt55 = firstcustomerinstpos.rectTransform;
		 Vector3 pos55 = firstcustomerinstpos.transform.position;
		 Vector3 yp55 = rt55.TransformPoint(pos55);
		instPositions[0] = new Vector3(yp55.x,yp55.y,0.2f);
		
				RectTransform rt66 = secondcustomerinstpos.rectTransform;
		 Vector3 pos66 = secondcustomerinstpos.transform.position;
		 Vector3 yp66 = rt66.TransformPoint(pos66);
		instPositions[1] = new Vector3(yp66.x,yp66.y,0.2f);
		
				RectTransform rt77 = thirdcustomerinstpos.rectTransform;
		 Vector3 pos77 = thirdcustomerinstpos.transform.position;
		 Vector3 yp77 = rt77.TransformPoint(pos77);
		instPositions[2] = new Vector3(yp77.x,yp77.y,0.2f);
		
				RectTransform rt88 = fourthcustomerinstpos.rectTransform;
		 Vector3 pos88 = fourthcustomerinstpos.transform.position;
		 Vector3 yp88 = rt88.TransformPoint(pos88);
		instPositions[3] = new Vector3(yp88.x,yp88.y,0.2f);
		
		 	RectTransform rt99 = firstcoincollection.rectTransform;
		 Vector3 pos99 = firstcoincollection.transform.position;
		 Vector3 yp99 = rt99.TransformPoint(pos99);
		coinPositions[0] = new Vector3(yp99.x,yp99.y,0.2f);
		
		RectTransform rt991 = secondcoincollection.rectTransform;
		 Vector3 pos991 = secondcoincollection.transform.position;
		 Vector3 yp991 = rt991.TransformPoint(pos991);
		coinPositions[1] = new Vector3(yp991.x,yp991.y,0.2f);
		
		RectTransform rt992 = thirdcoincollection.rectTransform;
		 Vector3 pos992 = thirdcoincollection.transform.position;
		 Vector3 yp992 = rt992.TransformPoint(pos992);
		coinPositions[2] = new Vector3(yp992.x,yp992.y,0.2f);
		
		RectTransform rt993 = fourthcoincollection.rectTransform;
		 Vector3 pos993 = fourthcoincollection.transform.position;
		 Vector3 yp993 = rt993.TransformPoint(pos993);
		coinPositions[3] = new Vector3(yp993.x,yp993.y,0.2f);
		
	}
	
	/// <summary>
	/// The static fields keep their values across scene loads, so they are reset here on every
	/// level load; otherwise money, queue and finish state would carry over from the last level.
	/// </summary>
	public virtual void Init()
	{
		Application.targetFrameRate = 50;
		//Initializing state machine
		slotState = 0;
		maxSlotState = 6;
		deliveryQueueIsFull = false;
		deliveryQueueItems = 0;
		deliveryQueueItemsContent.clear();
		customersAppeared = 0;
		satisfiedCutomer = 0;
		angryCustomer = 0;
		totalMoneyMade = 0;
		totalMoneyLost = 0;
		gameIsFinished = false;
		//Delay Time In Seconds after the previous customer
		delay = 12;
		canCreateNewCustomer = false;
		
		// Frees every seat, however many the inspector array holds.
		for(int i= 0;i<availableSeatForCustomers.Length;i++)
			availableSeatForCustomers[i] = true;
	}
	
	/// <summary>
	/// Unity runs this as a coroutine. The first customer can appear only after the 2-second wait.
	/// The bob bounds come from the first spawn point: for example a y of 1.0 gives a range of 0.8
	/// to 1.2.
	/// </summary>
	public virtual IEnumerator Start()
	{
		
		setProductsPositions();
		yield return new WaitForSeconds(2);
		canCreateNewCustomer = true;
		increment = true;
		decrement = false;
		animatecustomerupwards = instPositions[0].y + 0.2f;
		animatecustomerdownwards = instPositions[0].y - 0.2f;
		checkcolalimit = true;
		
	}
	
	public virtual void OnDestroy() {
		checkcolalimit = false;
	}
	
	/// <summary>
	/// Per-frame driver, which works in this order: refresh the patty reference, poll the cola,
	/// animate the seats, set the queue-full flag, tick the clock and texts while the game is not
	/// finished, then try to create a customer.
	/// </summary>
	public virtual void Update()
	{
		
		if(pt == null) pt = GameObject.FindGameObjectWithTag("CookieMania");
		StartCoroutine(showCola());
		if(acone == true)
		animateCustomerOne();
		if(actwo == true)
		animateCustomerTwo();
		if(acthree == true)
		animateCustomerThree();
		if(acfour == true)
		animateCustomerFour();
		
		// The delivery area counts as full at 4 or more items.
		if(deliveryQueueItems >= 4)
		{
			deliveryQueueIsFull = true;
		}
		else
		{
			deliveryQueueIsFull = false;
		}
			
			if(!gameIsFinished)
			{
				manageClock();
				manageGuiTexts();
			}
			
		if(canCreateNewCustomer && !gameIsFinished)
		{
			// monitorAvailableSeats returns a boxed 0 when no seat is free and the array
			// otherwise, and static object.Equals is true only for the boxed 0.
			if(!Equals(monitorAvailableSeats(), 0))
			{	
				// Random.Range with ints excludes the upper bound. For example free seats [1, 3]
				// give index 0 or 1, so seat 1 or seat 3.
				createCustomer((int)freeSeatIndex[Random.Range(0,freeSeatIndex.length)]);
			}
			else
			{
				print("No free seat is available!");
			}
			
		}
	}
	
	/// <summary>
	/// Blocks further creation until the delay has passed, picks a prefab index by level, spawns
	/// the customer at the seat's spawn point, marks the seat taken, and tells the prefab's
	/// controller which seat it has.
	/// </summary>
	public virtual void createCustomer(int _seatIndex)
	{
		canCreateNewCustomer = false;
		StartCoroutine(reactiveCustomerCreation());
		var lvl = leveldeterminerui.currentLevel;
		// The upper bound grows with the level: level 1 draws 0 or 1, level 4 draws 0 to 5, and
		// each level after that adds one, up to 0 to 13 at level 12. A level outside 1 to 12
		// matches no branch, so rand keeps its previous value.
		if(lvl==1) rand = Random.Range(0, 2);
		else if (lvl ==2) rand = Random.Range(0, 3);
		else if (lvl ==3) rand = Random.Range(0, 4);
		else if (lvl ==4) rand = Random.Range(0, 6);
		else if (lvl ==5) rand = Random.Range(0, 7);
		else if (lvl ==6) rand = Random.Range(0, 8);
		else if (lvl ==7) rand = Random.Range(0, 9);
		else if (lvl ==8) rand = Random.Range(0, 10);
		else if (lvl ==9) rand = Random.Range(0, 11);
		else if (lvl ==10) rand = Random.Range(0, 12);
		else if (lvl ==11) rand = Random.Range(0, 13);
		else if (lvl ==12) rand = Random.Range(0, 14);
		 GameObject customer = customers[rand];
		Vector3 instPos = instPositions[_seatIndex];
		availableSeatForCustomers[_seatIndex] = false;
		newCustomer = Instantiate(customer, instPos , Quaternion.Euler(0,0,0)) as GameObject;
		namingCustomer(newCustomer);
		customercount++;
		acone = true;
		actwo = true;
		acthree = true;
		acfour = true;
		// Each index is tied to the controller type its prefab carries, for example index 0 to
		// ColaaCustomerController and index 4 to FriedCustomerController. The customers array
		// order must match this chain, or the cast yields null.
		if(rand == 0)
			(newCustomer.GetComponent(typeof(ColaaCustomerController)) as ColaaCustomerController).mySeat = _seatIndex ;
		else if(rand == 1)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex;
		else if(rand == 2)
			(newCustomer.GetComponent(typeof(CustomerController)) as CustomerController).mySeat = _seatIndex ;
		else if(rand == 3)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex ; 
		else if(rand == 4)
			(newCustomer.GetComponent(typeof(FriedCustomerController)) as FriedCustomerController).mySeat = _seatIndex;
		else if(rand == 5)
			(newCustomer.GetComponent(typeof(SecondaryCustomerController)) as SecondaryCustomerController).mySeat = _seatIndex ;
		else if(rand == 6)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex; 
		else if(rand == 7)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex ; 
		else if(rand == 8)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex; 
		else if(rand == 9)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex ; 
		else if(rand == 10)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex;
		else if(rand == 11)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex ; 
		else if(rand == 12)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex; 
		else if(rand == 13)
			(newCustomer.GetComponent(typeof(InitialCustomerController)) as InitialCustomerController).mySeat = _seatIndex ; 
	}
	
	/// <summary>
	/// Names the new customer after the seat side its spawn x points to, so that the animate
	/// methods can find it with GameObject.Find, and gives it a random face.
	/// </summary>
	public virtual void namingCustomer(GameObject customer)
	{
			var f = UnityEngine.Random.Range(0, 4);
		
				// The four tests are not exclusive; when more than one matches, the last one to
				// run sets the name.
				if(customer.transform.position.x < instPositions[0].x)
					{
					customer.name = "Left1";
				
							(customer.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = faces[f];
					}
				if(customer.transform.position.x > instPositions[1].x && customer.transform.position.x < instPositions[2].x && customer.transform.position.x < instPositions[3].x)
					{
					customer.name = "Left2";
					(customer.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = faces[f];
					}
				if(customer.transform.position.x > instPositions[0].x && customer.transform.position.x < instPositions[3].x)
					{
					customer.name = "Right1";
					(customer.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = faces[f];
					}
				if(customer.transform.position.x > instPositions[0].x && customer.transform.position.x > instPositions[1].x && customer.transform.position.x > instPositions[2].x)
					{
					customer.name = "Right2";
					(customer.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = faces[f];
					}
	}
	
	
	
	/// <summary>
	/// Walks the customer named Left1 toward seat 0 at 0.05 units per frame, which is 2.5 units per
	/// second at the 50 fps target, and bobs it by deltaTime units per frame. Once its x equals the
	/// seat's x, it shows children 0 and 2 and enables the customer's script.
	/// </summary>
	public virtual void animateCustomerOne()
	{
	if(firstleftcustomer == null)firstleftcustomer = GameObject.Find("Left1");
	if(firstleftcustomer != null)
		{
			float step = 0.05f;
			// MoveTowards lands exactly on the target once it is within one step, so the exact x
			// comparison below does become true.
			firstleftcustomer.transform.position = Vector3.MoveTowards(firstleftcustomer.transform.position, seatPositions[0], step);
			
			if(increment == true)
			{
			var newy = firstleftcustomer.transform.position.y + 0.1f * Time.deltaTime * 10 ;
			var newPosition = firstleftcustomer.transform.position;
        			newPosition.y = newy;
        		firstleftcustomer.transform.position = newPosition;
			}
			if(decrement == true)
			{
			var newy = firstleftcustomer.transform.position.y - 0.1f * Time.deltaTime * 10 ;
			var newPosition = firstleftcustomer.transform.position;
        			newPosition.y = newy;
        		firstleftcustomer.transform.position = newPosition;
			}
			// Reverses the shared bob direction at the bounds set in Start; the later check only
			// runs when the first is false.
			if(firstleftcustomer.transform.position.y >= animatecustomerupwards)
			{
				increment = false;
				decrement = true;
			}
			else if(firstleftcustomer.transform.position.y <= animatecustomerdownwards)
			{
				increment = true;
				decrement = false;
			}
			
		}
		
			
		
				if(firstleftcustomer != null ){
		if(firstleftcustomer.transform.position.x == seatPositions[0].x)
		{
			
				firstleftcustomer.transform.GetChild(0).gameObject.SetActive(true);
						firstleftcustomer.transform.GetChild(2).gameObject.SetActive(true);
			(firstleftcustomer.GetComponent(typeof(MonoBehaviour)) as MonoBehaviour).enabled = true;
		}
		}
	}
	
	
	
	
	
	/// <summary>
	/// Same as animateCustomerOne but for Left2 and seat 1, with the bob twice as fast (0.1 × 20 =
	/// 2 × deltaTime per frame).
	/// </summary>
	public virtual void animateCustomerTwo()
	{
	if(secondleftcustomer == null)secondleftcustomer = GameObject.Find("Left2");
	if(secondleftcustomer != null)
		{
			float step = 0.05f;
			secondleftcustomer.transform.position = Vector3.MoveTowards(secondleftcustomer.transform.position, seatPositions[1], step);
				
			if(increment == true)
			{
			var newy = secondleftcustomer.transform.position.y + 0.1f * Time.deltaTime * 20 ;
			var newPosition = secondleftcustomer.transform.position;
        			newPosition.y = newy;
        		secondleftcustomer.transform.position = newPosition;
			}
			if(decrement == true)
			{
			var newy = secondleftcustomer.transform.position.y - 0.1f * Time.deltaTime * 20 ;
			var newPosition = secondleftcustomer.transform.position;
        			newPosition.y = newy;
        		secondleftcustomer.transform.position = newPosition;
			}
			if(secondleftcustomer.transform.position.y >= animatecustomerupwards)
			{
				increment = false;
				decrement = true;
			}
			else if(secondleftcustomer.transform.position.y <= animatecustomerdownwards)
			{
				increment = true;
				decrement = false;
			}
			
		}
		
				
			
		
				if(secondleftcustomer != null ){
		if(secondleftcustomer.transform.position.x == seatPositions[1].x)
		{
			
				secondleftcustomer.transform.GetChild(0).gameObject.SetActive(true);
						secondleftcustomer.transform.GetChild(2).gameObject.SetActive(true);
			(secondleftcustomer.GetComponent(typeof(MonoBehaviour)) as MonoBehaviour).enabled = true;
		}
		}
	}
	
	
	
	/// <summary>
	/// Same pattern for Right1 and seat 2, with the doubled bob speed.
	/// </summary>
	public virtual void animateCustomerThree()
	{
	if(firstrightcustomer == null)firstrightcustomer = GameObject.Find("Right1");
	if(firstrightcustomer != null)
		{
			float step = 0.05f;
			firstrightcustomer.transform.position = Vector3.MoveTowards(firstrightcustomer.transform.position, seatPositions[2], step);
				
			if(increment == true)
			{
			var newy = firstrightcustomer.transform.position.y + 0.1f * Time.deltaTime * 20 ;
			var newPosition = firstrightcustomer.transform.position;
        			newPosition.y = newy;
        		firstrightcustomer.transform.position = newPosition;
			}
			if(decrement == true)
			{
			var newy = firstrightcustomer.transform.position.y - 0.1f * Time.deltaTime * 20 ;
			var newPosition = firstrightcustomer.transform.position;
        			newPosition.y = newy;
        		firstrightcustomer.transform.position = newPosition;
			}
			if(firstrightcustomer.transform.position.y >= animatecustomerupwards)
			{
				increment = false;
				decrement = true;
			}
			else if(firstrightcustomer.transform.position.y <= animatecustomerdownwards)
			{
				increment = true;
				decrement = false;
			}
			
		}
		
				
			
		
				if(firstrightcustomer != null ){
		if(firstrightcustomer.transform.position.x == seatPositions[2].x)
		{
			
				firstrightcustomer.transform.GetChild(0).gameObject.SetActive(true);
						firstrightcustomer.transform.GetChild(2).gameObject.SetActive(true);
			(firstrightcustomer.GetComponent(typeof(MonoBehaviour)) as MonoBehaviour).enabled = true;
		}
		}
	}
	
	

	
	
	/// <summary>
	/// Same pattern for Right2 and seat 3, with the doubled bob speed.
	/// </summary>
	public virtual void animateCustomerFour()
	{
	if(secondrightcustomer == null)secondrightcustomer = GameObject.Find("Right2");
	if(secondrightcustomer != null)
		{
			float step = 0.05f;
			secondrightcustomer.transform.position = Vector3.MoveTowards(secondrightcustomer.transform.position, seatPositions[3], step);
				
			if(increment == true)
			{
			var newy = secondrightcustomer.transform.position.y + 0.1f * Time.deltaTime * 20 ;
			var newPosition = secondrightcustomer.transform.position;
        			newPosition.y = newy;
        		secondrightcustomer.transform.position = newPosition;
			}
			if(decrement == true)
			{
			var newy = secondrightcustomer.transform.position.y - 0.1f * Time.deltaTime * 20 ;
			var newPosition = secondrightcustomer.transform.position;
        			newPosition.y = newy;
        		secondrightcustomer.transform.position = newPosition;
			}
			if(secondrightcustomer.transform.position.y >= animatecustomerupwards)
			{
				increment = false;
				decrement = true;
			}
			else if(secondrightcustomer.transform.position.y <= animatecustomerdownwards)
			{
				increment = true;
				decrement = false;
			}
			
		}
		
				
			
		
				if(secondrightcustomer != null ){
		if(secondrightcustomer.transform.position.x == seatPositions[3].x)
		{
			
				secondrightcustomer.transform.GetChild(0).gameObject.SetActive(true);
						secondrightcustomer.transform.GetChild(2).gameObject.SetActive(true);
			(secondrightcustomer.GetComponent(typeof(MonoBehaviour)) as MonoBehaviour).enabled = true;
		}
		}
	}
	
	
	/// <summary>
	/// Reopens customer creation after delay seconds, 12 from Init; createCustomer starts it on
	/// each call.
	/// </summary>
	public virtual IEnumerator reactiveCustomerCreation()
	{
		yield return new WaitForSeconds(delay);
		canCreateNewCustomer = true;
	}
	
	/// <summary>
	/// Collects the indices of free seats into freeSeatIndex. It returns that array, or a boxed 0
	/// when none is free, which is why Update tests the result with Equals and not by a type.
	/// </summary>
	public virtual object monitorAvailableSeats() {
		freeSeatIndex = new UnityScript.Lang.Array();
		
		for(int i= 0;i<availableSeatForCustomers.Length;i++)
			if(availableSeatForCustomers[i] == true)
				freeSeatIndex.Add(i);
		
		return freeSeatIndex.length > 0  ? (object)freeSeatIndex : 0;
	}
	
	public virtual void manageGuiTexts()
	{
		// Money and mission target are shown with a leading dollar sign; the time is the string
		// built by manageClock.
		moneyText.GetComponent<TextMesh>().text = "$"+totalMoneyMade;
		missionText.GetComponent<TextMesh>().text = "$"+mission;
		timeText.GetComponent<TextMesh>().text = remainingTime;
	}
	
	public virtual void manageClock()
	{
		// Counted from this level's load, so a replayed or later level starts afresh. Example:
		// gameTimer 300 and 12.3 s since the load give CeilToInt(287.7) = 288, so 4 minutes and
		// 48 seconds, shown as "04 : 48".
		seconds = Mathf.CeilToInt(gameTimer-Time.timeSinceLevelLoad)%60;
		minutes = Mathf.CeilToInt(gameTimer-Time.timeSinceLevelLoad)/60;
 
		remainingTime = string.Format("{0:00} : {1:00}",minutes,seconds);
	}
	
	/// <summary>
	/// Clears endLevelChecking before its 1.5-second wait, then destroys every object with the five
	/// customer tags and every final coin. After that it asks AdInitializer for its completion
	/// screen and shows the win or lose ending.
	/// </summary>
	public virtual IEnumerator processGameFinish()
	{
		endLevelChecking = false;
		yield return new WaitForSeconds(1.5f);
		print("game is finished");
		GameObject[] customersInScene = GameObject.FindGameObjectsWithTag("customer");
		GameObject[] customersInScene2 = GameObject.FindGameObjectsWithTag("friesCustomer");
		GameObject[] customersInScene3 = GameObject.FindGameObjectsWithTag("ColaCustomer");
		GameObject[] customersInScene4 = GameObject.FindGameObjectsWithTag("secondarycustomer");
		GameObject[] customersInScene5 = GameObject.FindGameObjectsWithTag("firstcustomer");
		if (customersInScene.Length > 0) {
                        for (int i = 0; i < customersInScene.Length; i++) {
                            Destroy(customersInScene[i]);
                        }
                    }
		if (customersInScene2.Length > 0) {
                        for (int i = 0; i < customersInScene2.Length; i++) {
                            Destroy(customersInScene2[i]);
                        }
                    }
		if (customersInScene3.Length > 0) {
                        for (int i = 0; i < customersInScene3.Length; i++) {
                            Destroy(customersInScene3[i]);
                        }
                    }
		if (customersInScene4.Length > 0) {
                        for (int i = 0; i < customersInScene4.Length; i++) {
                            Destroy(customersInScene4[i]);
                        }
                    }
		if (customersInScene5.Length > 0) {
                        for (int i = 0; i < customersInScene5.Length; i++) {
                            Destroy(customersInScene5[i]);
                        }
                    }
		GameObject[] coins = GameObject.FindGameObjectsWithTag("finalcoin");
		for (int i = 0; i < coins.Length; i++) {
            Destroy(coins[i]);
        }
			 GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");
		// Reaching the target exactly counts as a win: with a mission of 500, a total of 500
		// unlocks the next-level button, starts the end canvas and fireworks, plays the objective
		// sound and turns off the UIHandler's AudioSource.
		if(totalMoneyMade >= mission){
			print("Mission Objective Achieved...Next Level is unlocked!");
			nextlevelbutton.enabled = true;
			StartCoroutine(GameObject.Find("UIHandler").GetComponent<gameplayui>().endGameCanvas());
			StartCoroutine(GameObject.Find("UIHandler").GetComponent<gameplayui>().endGameFireworks());
			GameObject.Find("finalsounds").GetComponent<finalSounds>().objectivecompleteSound();
			GameObject.Find("UIHandler").GetComponent<AudioSource>().enabled = false;
		}
		else{
			print("Mission Objective Not Achieved...Next Level isn't unlocked!");
			nextlevelbutton.enabled = false;
			StartCoroutine(GameObject.Find("UIHandler").GetComponent<gameplayui>().endGameCanvas());
			GameObject.Find("finalsounds").GetComponent<finalSounds>().objectivefailedSound();
			GameObject.Find("UIHandler").GetComponent<AudioSource>().enabled = false;
		}
	}
}
