// The host example's scenes, built in code with the values the engine's inspector would hold:
// blank sprites and clips, BoxColliders on what a player taps or drags, buttons wired to the
// scripts' methods.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each scene is a builder that runs by name when the engine loads it; "loading" holds only an
	/// object whose script loads "main".
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("menu", Menu);
		Engine.RegisterScene("loading", () => Add<loadingui>(Obj("Loading", 0, 0)));
		Engine.RegisterScene("main", MainScene);
	}

	/// <summary>
	/// The canvas that Canvas made last; Img and Txt put objects here when given no parent, so in
	/// MainScene they land on the "Canvas" HUD, while Menu passes its parents explicitly.
	/// </summary>
	static Transform canvas;

	static GameObject Obj(string name, float x, float y, Transform parent = null, string tag = null, bool active = true)
	{
		// Children of a RectTransform, such as canvas children, are made with a RectTransform too,
		// which the cast in Image.rectTransform needs; other objects get no extra types.
		var go = new GameObject(name, parent is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		// Activity is set last, after parent and tag; an inactive object stays out of the frame's
		// scripts until something activates it.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Scene builders run while the engine holds back Awake, so fields set through set are in place
	/// before any script's Awake.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static Sprite S(string name) => new Sprite(name);
	static AudioClip Clip(string name) => new AudioClip(name);
	static AudioSource Sound(GameObject go) => Add<AudioSource>(go);
	/// <summary>
	/// A tap hits a box when it is within half the box's size of the centre: the default 0.8 takes
	/// a pointer up to 0.4 units, 40 pixels, away on each axis.
	/// </summary>
	static BoxCollider Box(GameObject go, float size = 0.8f) => Add<BoxCollider>(go, b => b.size = new Vector3(size, size, size));
	static SpriteRenderer Look(GameObject go, string sprite) => Add<SpriteRenderer>(go, r => r.sprite = S(sprite));

	/// <summary>A world-space canvas: 100 px a unit, like the camera.</summary>
	static GameObject Canvas(string name, bool active = true)
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.SetActive(active);
		canvas = go.transform;
		canvas.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		return go;
	}

	static Image Img(string name, float x, float y, string sprite, Transform parent = null, bool active = true) =>
		Add<Image>(Obj(name, x, y, parent ?? canvas, null, active), i => i.sprite = S(sprite));

	static Text Txt(string name, float x, float y, Transform parent = null) => Add<Text>(Obj(name, x, y, parent ?? canvas));

	static Image Btn(string name, float x, float y, Transform parent, params Action[] clicks)
	{
		// The sprite is named after the button: "Sound on" gets "sound on button".
		Image image = Img(name, x, y, name.ToLowerInvariant() + " button", parent);
		// The Button shares the Image's object, which is the Image that Host's press checks is
		// enabled.
		Button button = Add<Button>(image.gameObject);
		// Listeners run in the order given, so a button with two actions, like Pause, calls them
		// one after the other.
		foreach (Action click in clicks) button.onClick.AddListener(click);
		return image;
	}

	static void Menu()
	{
		// Only the main canvas starts active; the selection and level canvases wait hidden.
		GameObject mainCanvas = Canvas("Main canvas");
		GameObject selection = Canvas("Selection canvas", false);
		GameObject levelSelection = Canvas("Level selection canvas", false);
		menuui menu = Add<menuui>(Obj("MenuUI", 0, 0), m =>
		{
			m.mainCanvas = mainCanvas;
			m.selectionSceneCanvas = selection;
			m.levelSelectionCanvas = levelSelection;
			m.mAudioClip = Clip("menu music");
		});
		Sound(menu.gameObject);
		Btn("Play", 0, 0, mainCanvas.transform, menu.playgame);
		Btn("Sound on", -5, 3, mainCanvas.transform, menu.soundsOn);
		Btn("Sound off", -4, 3, mainCanvas.transform, menu.soundsOff);
		menu.soundon = Img("sound on icon", -4.5f, 2.2f, "sound on", mainCanvas.transform);
		menu.soundoff = Img("sound off icon", -4.5f, 2.2f, "sound off", mainCanvas.transform);
		Btn("Rate us", 4, -3, mainCanvas.transform, menu.rateus);
		Btn("More apps", 5, -3, mainCanvas.transform, menu.moreapps);
		Btn("Select level", 0, -1, selection.transform, menu.selectlevel);
		// The level script lives on the level selection canvas itself, with the red sprite.
		leveldeterminerui levels = Add<leveldeterminerui>(levelSelection, l => l.redimage = S("red"));
		Image[] images = new Image[12];
		for (int i = 0; i < 12; i++)
		{
			// A fresh variable for each pass: otherwise the lambdas below would all share the
			// loop's i and see its final value.
			int level = i + 1;
			// Six columns 2 units apart in two rows: level 1 at (-5, 1), level 6 at (5, 1), level
			// 7 at (-5, -1), level 12 at (5, -1).
			images[i] = Btn("Level " + level, -5 + (i % 6) * 2, 1 - (i / 6) * 2, levelSelection.transform, () => levels.Levelselect(level));
			// Replaces the "level N button" sprite that Btn set.
			images[i].sprite = S("level " + level);
		}
		// The twelve buttons' Images go into the script's level fields in level order.
		levels.level1 = images[0]; levels.level2 = images[1]; levels.level3 = images[2]; levels.level4 = images[3];
		levels.level5 = images[4]; levels.level6 = images[5]; levels.level7 = images[6]; levels.level8 = images[7];
		levels.level9 = images[8]; levels.level10 = images[9]; levels.level11 = images[10]; levels.level12 = images[11];
	}

	// Ingredient factory IDs: the patty, the sauces, the six extra products, then cola, fries and
	// the burned patty.
	const int Patty = 16, Ketchup = 1, Mustard = 2, GreenChilli = 3, Prod1 = 4, Cola = 20, Fries = 21, BurnedPatty = 17;

	/// <summary>
	/// Always at the origin with no parent; clones are placed where they are instantiated.
	/// </summary>
	static GameObject Prefab(string name, string tag = null) => Engine.Prefab(Obj(name, 0, 0, null, tag));

	static GameObject Ingredient(string name, int factoryID)
	{
		// Tagged deliveryQueueItem, with a ProductMover that carries the factory ID (Patty is 16)
		// and a sprite named like the object.
		GameObject go = Prefab(name, "deliveryQueueItem");
		Add<ProductMover>(go, m => m.factoryID = factoryID);
		Look(go, name);
		return go;
	}

	static GameObject Source(GameObject go, GameObject ingredient)
	{
		// The source holds the ingredient prefab it clones when pressed; its 0.7 box takes presses
		// up to 0.35 units from the centre.
		Add<IngredientsController>(go, c => c.ingredient = ingredient);
		Box(go, 0.7f);
		return go;
	}

	static GameObject Product(string name, int price, params int[] ids)
	{
		GameObject go = Prefab(name);
		// totalIngredients is the number of IDs, so a product's count and its list agree.
		Add<ProductManager>(go, p => { p.price = price; p.totalIngredients = ids.Length; p.ingredientsIDs = ids; });
		Look(go, name);
		return go;
	}

	/// <summary>Child 0 holds a disabled ProductMover that only carries the item's factory ID.</summary>
	static void FactoryID(GameObject item, int factoryID) =>
		Add<ProductMover>(Obj("id", 0, 0, item.transform), m => { m.factoryID = factoryID; m.enabled = false; });

	static GameObject Customer<T>(string tag, GameObject coin, GameObject moneyText, params GameObject[] products) where T : MonoBehaviour, new()
	{
		GameObject go = Prefab("customer", tag);
		// dynamic lets one builder set, by name, the fields the controller types share; a field
		// that a type lacks throws only at run time. The controller starts disabled, so the engine
		// neither starts nor updates it until it is enabled.
		dynamic controller = Add<T>(go, c => c.enabled = false);
		Look(go, "customer");
		GameObject bubble = Obj("request bubble", 0, 1.2f, go.transform, null, false);
		Look(bubble, "bubble");
		// An InitialCustomerController shows its single order, the sprite of products[0], inside
		// the bubble; the other types get the bubble as positionDummy instead.
		if (typeof(T) == typeof(InitialCustomerController)) Look(Obj("customerNeeds", 0, 1.2f, bubble.transform), products[0].name);
		else controller.positionDummy = bubble;
		// Of the three faces, only calm starts active.
		GameObject faces = Obj("faces", 0, 0, go.transform);
		Look(Obj("calm", 0, 0, faces.transform), "calm face");
		Look(Obj("impatient", 0, 0, faces.transform, null, false), "impatient face");
		Look(Obj("angry", 0, 0, faces.transform, null, false), "angry face");
		GameObject barBG = Obj("patience bar", 0, -0.9f, go.transform, null, false);
		Add<Renderer>(barBG);
		GameObject barFG = Obj("patience", 0, -0.9f, barBG.transform);
		// The bar starts hidden, with its foreground's _Fill at 1.
		Add<Renderer>(barFG).material.SetFloat("_Fill", 1);
		controller.availableProducts = products;
		controller.requestBubble = bubble;
		controller.patienceBarBG = barBG;
		controller.patienceBarFG = barFG;
		controller.coin = coin;
		controller.money3dText = moneyText;
		return go;
	}

	static void MainScene()
	{
		// Prefabs.
		GameObject moneyText = Prefab("money text");
		// The money text prefab, which coins clones when tapped; each coin carries it so it can
		// show its amount.
		Add<TextMesh>(moneyText); Add<Renderer>(moneyText); Add<TextMeshController>(moneyText);
		GameObject coin = Prefab("coin", "finalcoin");
		// Tagged finalcoin; a 0.6 box takes taps up to 30 pixels from its centre.
		Add<coins>(coin, c => c.money3dText = moneyText); Box(coin, 0.6f); Look(coin, "coin");
		GameObject pattyIngredient = Ingredient("Ingredient-Type-016", Patty);
		// Each sauce is a prefab source with its own ingredient prefab: "ketchup" makes
		// "Ingredient-ketchup" with factory ID 1.
		GameObject Sauce(string name, int id) { GameObject go = Prefab(name); Look(go, name); return Source(go, Ingredient("Ingredient-" + name, id)); }
		GameObject ketchup = Sauce("ketchup", Ketchup), mustard = Sauce("mustard", Mustard), greenChilli = Sauce("green chilli", GreenChilli);
		AudioClip trash = Clip("trash");

		// The plate prefab is tagged serverPlateDummy, while its top child carries serverPlate,
		// the tag TrashBinController looks for.
		GameObject plate = Prefab("serverPlate", "serverPlateDummy");
		Add<PlateController>(plate, p => p.trashSfx = trash); Add<Renderer>(plate); Sound(plate); Box(plate, 1.2f);
		GameObject plateTop = Obj("plate top", 0, 0, plate.transform, "serverPlate");
		plateTop.transform.localPosition = new Vector3(0, 0, -1);
		Add<Renderer>(plateTop);
		Obj("bottomburger", 0, 0, plate.transform);
		Obj("topburger", 0, 0.3f, plate.transform);

		// The patty prefab holds raw, cooked and burned states as children, and only raw starts
		// active. Cooked is a source of patty ingredients; burned, tagged burnedCookie for the
		// trash bin's check, has its own box.
		GameObject patty = Prefab("patty", "CookieMania");
		Look(Obj("raw", 0, 0, patty.transform), "raw patty");
		GameObject cooked = Obj("cooked", 0, 0, patty.transform, null, false);
		Look(cooked, "cooked patty");
		Source(cooked, pattyIngredient);
		GameObject burned = Obj("burned", 0, 0, patty.transform, "burnedCookie", false);
		Add<BurnedCookie>(burned, b => b.trashSfx = trash); Look(burned, "burned patty"); Sound(burned); Box(burned, 0.7f);
		FactoryID(burned, BurnedPatty);

		GameObject cola = Prefab("Cola", "Cola");
		Add<ColaContrtoller>(cola, c => c.trashSfx = trash); Look(cola, "cola"); Sound(cola); Box(cola, 0.7f);
		FactoryID(cola, Cola);
		GameObject chips = Prefab("friesPacket", "friesPacket");
		Add<FriesController>(chips, c => c.trashSfx = trash); Look(chips, "fries"); Sound(chips); Box(chips, 0.7f);
		FactoryID(chips, Fries);

		// Products the customers ask for; a burger's recipe grows with the level's unlocks.
		GameObject colaProduct = Product("cola", 20, Cola), friesProduct = Product("fries", 25, Fries);
		// Price is 20 plus 10 for each ingredient: Patty alone costs 30, and Patty, Ketchup,
		// Prod1, Mustard costs 60; the name lists the IDs, as in "burger 16-1".
		GameObject Burger(params int[] ids) => Product("burger " + string.Join("-", ids), 20 + 10 * ids.Length, ids);
		GameObject burger = Burger(Patty);
		// Fourteen customer prefabs; this index order is the list the game controller receives.
		var customers = new GameObject[14];
		customers[0] = Customer<ColaaCustomerController>("ColaCustomer", coin, moneyText, colaProduct);
		customers[1] = Customer<InitialCustomerController>("firstcustomer", coin, moneyText, burger);
		customers[2] = Customer<CustomerController>("customer", coin, moneyText, colaProduct, burger);
		customers[3] = Customer<InitialCustomerController>("firstcustomer", coin, moneyText, Burger(Patty, Ketchup));
		customers[4] = Customer<FriedCustomerController>("friesCustomer", coin, moneyText, friesProduct);
		customers[5] = Customer<SecondaryCustomerController>("secondarycustomer", coin, moneyText, friesProduct, burger);
		for (int k = 6; k < 12; k++)
			customers[k] = Customer<InitialCustomerController>("firstcustomer", coin, moneyText, Burger(Patty, Ketchup, Prod1 + k - 6));
		customers[12] = Customer<InitialCustomerController>("firstcustomer", coin, moneyText, Burger(Patty, Ketchup, Prod1, Mustard));
		customers[13] = Customer<InitialCustomerController>("firstcustomer", coin, moneyText, Burger(Patty, Ketchup, Mustard, GreenChilli));

		// The scene.
		GameObject hud = Canvas("Canvas");
		GameObject grill = Obj("grill", -4.6f, -2.6f);
		PattiesSound frying = Add<PattiesSound>(grill, p => p.mAudioClip = Clip("frying"));
		Sound(grill);
		// The trash bin and the six product sources start inactive, out of the frame's Update and
		// out of raycasts until shown.
		GameObject trashbin = Obj("trashbin", 0, 0, null, "trashbin", false);
		Add<TrashBinController>(trashbin); Look(trashbin, "trash bin");
		var prods = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			prods[i] = Obj("prod" + (i + 1), 0, 0, null, null, false);
			Look(prods[i], "product " + (i + 1));
			// The source for product i clones an ingredient with factory ID 4 + i, matching the
			// burger recipes above.
			Source(prods[i], Ingredient("Ingredient-prod" + (i + 1), Prod1 + i));
		}
		// The game controller starts inactive, so its scripts get no Awake, Start or Update until
		// it is activated.
		GameObject controller = Obj("GameController", 0, 0, null, "GameController", false);
		MainGameController game = Add<MainGameController>(controller);
		Sound(controller);
		// coins finds this object by the name UIHandler to play the coin sound, so the name must
		// stay.
		GameObject uiHandler = Obj("UIHandler", 0, 0);
		gameplayui ui = Add<gameplayui>(uiHandler);
		Sound(uiHandler);
		GameObject finalsounds = Obj("finalsounds", 0, 0);
		Add<finalSounds>(finalsounds, f => { f.objectivecompleteClip = Clip("objective complete"); f.objectivefailedClip = Clip("objective failed"); });
		Sound(finalsounds);
		Add<AdInitializer>(Obj("AdInitializer", 0, 0));
		Add<Levelsjava>(Obj("Levels", 0, 0));
		// HUD text meshes on the top row, at y 3.3 and the given x.
		TextMesh Mesh(string name, float x) { GameObject go = Obj(name, x, 3.3f); Add<Renderer>(go); return Add<TextMesh>(go); }

		game.trashbin = trashbin;
		// Every spot and tray image without a parent lands on the HUD canvas, the last one Canvas
		// made.
		game.trashbinpos = Img("trash bin spot", 5.7f, -2.9f, "trash bin spot");
		game.plate = plate;
		game.platepos = Img("plate spot", 0, -1.6f, "plate spot");
		game.pattie = patty;
		game.pattiepos = Img("grill spot", -4.6f, -2.2f, "grill");
		game.chips = chips;
		// The chips tray and the Chips button sit under this inactive container, so both stay
		// hidden until it is activated.
		game.chipscontainer = Obj("chips container", 0, 0, hud.transform, null, false);
		game.chipspos = Img("chips spot", 3.0f, -2.9f, "chips spot");
		game.dummychips = Img("chips tray", 3.0f, -2.9f, "empty fries tray", game.chipscontainer.transform);
		game.chipsanimatedimage = Btn("Chips", 6.0f, -1.0f, game.chipscontainer.transform, game.showChips);
		game.cola = cola;
		game.colapos = Img("cola spot", 3.8f, -0.9f, "cola spot");
		game.dummycola = Img("cola tray", 3.8f, -0.9f, "empty cola tray");
		game.mAudioClip = Clip("cola bell");
		game.ketchup = ketchup; game.mustard = mustard; game.greenchilli = greenChilli;
		game.dummyketchup = Img("ketchup spot", -2.8f, -3.1f, "ketchup spot");
		game.dummymustard = Img("mustard spot", -2.0f, -3.1f, "mustard spot");
		game.dummygreenchilli = Img("green chilli spot", -1.2f, -3.1f, "green chilli spot");
		game.ketchuplockimage = Img("ketchup lock", -2.8f, -3.1f, "lock");
		game.mustardlockimage = Img("mustard lock", -2.0f, -3.1f, "lock");
		game.greenchillilockimage = Img("green chilli lock", -1.2f, -3.1f, "lock");
		game.prod1 = prods[0]; game.prod2 = prods[1]; game.prod3 = prods[2]; game.prod4 = prods[3]; game.prod5 = prods[4]; game.prod6 = prods[5];
		game.prodpos1 = Img("prod1 spot", -0.4f, -3.1f, "product spot");
		game.prodpos2 = Img("prod2 spot", 0.4f, -3.1f, "product spot");
		game.prodpos3 = Img("prod3 spot", 1.2f, -3.1f, "product spot");
		game.prodpos4 = Img("prod4 spot", -3.6f, -0.6f, "product spot");
		game.prodpos5 = Img("prod5 spot", -2.8f, -0.6f, "product spot");
		game.prodpos6 = Img("prod6 spot", -2.0f, -0.6f, "product spot");
		game.customers = customers;
		// Four seats, so the four seat arrays match the four seat, spawn and coin images below.
		game.availableSeatForCustomers = new bool[4];
		game.seatPositions = new Vector3[4];
		game.instPositions = new Vector3[4];
		game.coinPositions = new Vector3[4];
		// Seats sit at x -4.5, -1.5, 1.5 and 4.5; the spawn points at x ±11 and ±12 lie past the
		// screen's edge at ±6.4 units, and the coin spots sit 1.2 below the seats.
		game.firstcustomerpos = Img("seat 1", -4.5f, 1.6f, "seat");
		game.secondcustomerpos = Img("seat 2", -1.5f, 1.6f, "seat");
		game.thirdcustomerpos = Img("seat 3", 1.5f, 1.6f, "seat");
		game.fourthcustomerpos = Img("seat 4", 4.5f, 1.6f, "seat");
		game.firstcustomerinstpos = Img("spawn 1", -11, 1.6f, "spawn");
		game.secondcustomerinstpos = Img("spawn 2", -12, 1.6f, "spawn");
		game.thirdcustomerinstpos = Img("spawn 3", 11, 1.6f, "spawn");
		game.fourthcustomerinstpos = Img("spawn 4", 12, 1.6f, "spawn");
		game.firstcoincollection = Img("coin spot 1", -4.5f, 0.4f, "coin spot");
		game.secondcoincollection = Img("coin spot 2", -1.5f, 0.4f, "coin spot");
		game.thirdcoincollection = Img("coin spot 3", 1.5f, 0.4f, "coin spot");
		game.fourthcoincollection = Img("coin spot 4", 4.5f, 0.4f, "coin spot");
		game.faces = new[] { S("face 1"), S("face 2"), S("face 3"), S("face 4") };
		game.moneyText = Mesh("money", -3.5f).gameObject;
		game.missionText = Mesh("mission", -1.5f).gameObject;
		game.timeText = Mesh("clock", -5.5f).gameObject;

		ui.gamecontroller = controller;
		ui.mAudioClip = Clip("kitchen music");
		ui.goalcanvas = Obj("goal canvas", 0, 0, hud.transform, null, false);
		ui.goaltext = Txt("goal", 0, 0, ui.goalcanvas.transform);
		ui.whiteline = Img("customer bar", 2.5f, 3.3f, "customer bar");
		ui.whiteLine = Img("star bar", 4.5f, 3.3f, "star bar");
		// The star bar starts empty, at x scale 0, with all four stars hidden.
		ui.whiteLine.transform.localScale = new Vector3(0, 1, 1);
		ui.firstStar = Img("star 1", 3.9f, 3.0f, "star", null, false);
		ui.secondStar = Img("star 2", 4.3f, 3.0f, "star", null, false);
		ui.thirdStar = Img("star 3", 4.7f, 3.0f, "star", null, false);
		ui.fourthStar = Img("star 4", 5.1f, 3.0f, "star", null, false);
		ui.customertext = Txt("customers left", 1.5f, 3.3f);
		ui.coinstext = Txt("coins", 0.5f, 3.3f);
		ui.tips = Txt("tips", 6.0f, 2.6f);
		ui.cstserved = Txt("served", 6.0f, 2.2f);
		ui.cstlost = Txt("lost", 6.0f, 1.8f);
		ui.fireworks = Obj("fireworks", 0, 0, hud.transform, null, false);
		ui.levelendCanvas = Obj("level end canvas", 0, 0, hud.transform, null, false);
		ui.pausecanvas = Obj("pause canvas", 0, 0, hud.transform, null, false);
		ui.earnings = Txt("earnings", 0, 1, ui.levelendCanvas.transform);
		ui.coindestroysound = Clip("coin");
		ui.platecreationsound = Clip("plate");
		ui.chipscreationbuttonclicksound = Clip("chips button");
		ui.chipscreationsound = Clip("fries ready");
		ui.colacreationsound = Clip("cola ready");
		ui.customerangrysound = Clip("angry customer");

		Btn("Plate", 6.0f, 0.2f, hud.transform, game.showPlate);
		Btn("Patty", 6.0f, -0.4f, hud.transform, game.showPattie);
		// Pause calls pauseGame and then pauseFrySound; Resume undoes both in the same order.
		Btn("Pause", 6.0f, 3.3f, hud.transform, ui.pauseGame, frying.pauseFrySound);
		Btn("Resume", 0, 0.5f, ui.pausecanvas.transform, ui.resumeGame, frying.unpauseFrySound);
		// Restart and Main menu are made on both canvases under the same names.
		foreach (GameObject menu in new[] { ui.pausecanvas, ui.levelendCanvas })
		{
			Btn("Restart", -1, -0.5f, menu.transform, ui.restartGame);
			Btn("Main menu", 1, -0.5f, menu.transform, ui.mainMenu);
		}
		// The game controller keeps the next level button's Image.
		game.nextlevelbutton = Btn("Next level", 1, 0, ui.levelendCanvas.transform, ui.nextLevel);
		Btn("Previous level", -1, 0, ui.levelendCanvas.transform, ui.previousLevel);
	}
}
