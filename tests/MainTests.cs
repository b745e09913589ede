/*
 * Plays the burger-shop example end to end through the Game helper. Each test builds a fresh Game,
 * seeds the customer and seat picks with StartLevel, then issues waits, presses, taps and drags.
 * It checks scene objects, HUD texts, static fields of MainGameController and the console lines,
 * including the sound lines. Because static state such as totalMoneyMade is shared and the console
 * is redirected, the assembly turns off parallel test runs. Fixed seeds fix which customer kind
 * sits in which seat, so tests address seats by name, such as Left1 or Right2.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests
{
	[Fact]
	public void LevelIntroShowsTheGoalAndUnlocksThenStartsTheController()
	{
		// The Game constructor points the console at its own writer, so Output and Count only see
		// lines printed since this Game was built.
		var game = new Game();
		game.StartLevel(12, 1);
		Assert.Contains("sound: frying", game.Output);
		Assert.Equal("240", Game.Text("goal"));
		Assert.Equal("19", Game.Text("customers left"));
		Assert.All(new[] { "ketchup(Clone)", "mustard(Clone)", "green chilli(Clone)", "chips container", "prod1", "prod6" }, n => Assert.True(Scene.Active(n), n));
		Assert.False(Game.Find("green chilli lock").GetComponent<Image>().enabled);
		// Scene.Active uses Game.Find, which only sees active scene objects, so the controller
		// counts as absent until the intro ends after the 4 s wait.
		Assert.False(Scene.Active("GameController"));
		game.Run("wait 4");
		Assert.False(Scene.Active("goal canvas"));
		// Precision 3 rounds both values to three decimals before comparing, so 5.7571 would pass
		// as 5.757.
		Assert.Equal(5.757f, Game.Tagged("trashbin").transform.position.x, 3);
		Assert.Equal(-4.545f, Scene.Controller.seatPositions[0].x, 3);
		Assert.Equal(0.404f, Scene.Controller.coinPositions[3].y, 3);
		Assert.Contains("sound: cola bell", game.Output);
	}

	[Fact]
	public void CustomersComeToAFreeSeatAndWaitThere()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		game.Run("wait 6");
		GameObject first = Game.Find("Left1");
		Assert.Equal("firstcustomer", first.tag);
		Assert.StartsWith("face ", first.GetComponent<SpriteRenderer>().sprite.name);
		// At 6 s seat index 1 is already taken but the customer script is still disabled. Waiting
		// then polls in 0.02 s steps, up to 60 s, until the script is enabled and child 0 shows.
		Assert.False(Scene.Script(first).enabled);
		Assert.False(Scene.Controller.availableSeatForCustomers[1]);
		game.Waiting("Left1");
		Assert.True(first.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(first.transform.GetChild(2).gameObject.activeSelf);
		// No second customer has come yet, and one appears in Left2 within the next 9 s.
		Assert.Null(Game.Find("Left2"));
		game.Run("wait 9");
		Assert.NotNull(Game.Find("Left2"));
	}

	[Fact]
	public void ImpatientThenAngryThenLost()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		GameObject customer = game.Waiting("Left1");
		Transform faces = customer.transform.GetChild(1);
		// Patience stages, counted from when the customer began waiting: face child 1 by 15 s,
		// child 2 by 25 s, and the customer is lost by 30.5 s.
		game.Run("wait 15");
		Assert.True(faces.GetChild(1).gameObject.activeSelf);
		game.Run("wait 10");
		Assert.True(faces.GetChild(2).gameObject.activeSelf);
		game.Run("wait 5.5");
		// Count compares whole trimmed lines, so the angry sound must have been printed exactly
		// once.
		Assert.Equal(1, game.Count("sound: angry customer"));
		Assert.Equal("1", Game.Text("lost"));
		Assert.Equal("7", Game.Text("customers left"));
		// Matches customers left over the level total: 7 / 8 = 0.875, with one of level 1's eight
		// customers gone.
		Assert.Equal(0.875f, Game.Find("customer bar").transform.localScale.x, 3);
		game.Run("wait 3.5");
		// The comparison goes through the stub's == operator, which treats a destroyed object as
		// null, so this holds once the customer has been destroyed.
		Assert.True(customer == null);
		Assert.True(Scene.Controller.availableSeatForCustomers[1]);
	}

	/// <summary>
	/// Each kind of customer, served with under 2 s of patience left, is not also lost; once its
	/// patience ran out it is lost and takes no order on its way out.
	/// </summary>
	[Theory]
	[InlineData(8, 3, "1", "0")]
	[InlineData(5, 3, "1", "0")]
	[InlineData(9, 3, "1", "0")]
	[InlineData(10, 3, "1", "0")]
	[InlineData(4, 3, "1", "0")]
	[InlineData(8, 5, "0", "1")]
	[InlineData(5, 5, "0", "1")]
	[InlineData(9, 5, "0", "1")]
	[InlineData(10, 5, "0", "1")]
	[InlineData(4, 5, "0", "1")]
	public void ServedAsTheBarRunsOutIsServedOrLostOnce(int seed, float lastWait, string served, string lost)
	{
		var game = new Game();
		game.StartLevel(4, seed);
		GameObject customer = game.Waiting();
		game.Run("wait 20", "press Chips");
		game.MakeBurger();
		game.Run("wait 1.2");
		// The two-item kinds get their first item before the last wait, a cola for tag customer
		// and fries for secondarycustomer, so the last delivery completes their order.
		if (customer.tag == "customer") game.Carry(Game.Tagged("Cola"), customer);
		if (customer.tag == "secondarycustomer") game.Carry(Game.Tagged("friesPacket"), customer);
		// From Waiting to the last delivery, about 20 + 3.6 + 1.2 + lastWait seconds pass: 27.8 s
		// with 3 and 29.8 s with 5.
		game.Run("wait " + lastWait);
		// The plate is moved with Drag, which aims at the target itself; Carry aims 100 px lower
		// to match where a held item is drawn.
		if (customer.tag == "ColaCustomer") game.Carry(Game.Tagged("Cola"), customer);
		else if (customer.tag == "friesCustomer") game.Carry(Game.Tagged("friesPacket"), customer);
		else game.Drag(Game.Tagged("serverPlateDummy"), customer);
		game.Run("wait 3.5");
		Assert.True(customer == null);
		Assert.Equal((served, lost, "10"), (Game.Text("served"), Game.Text("lost"), Game.Text("customers left")));
	}

	[Fact]
	public void PlateOnceAndIngredientsStackOnItOrAreThrownAway()
	{
		var game = new Game();
		game.StartLevel(3, 1);
		game.Run("wait 4");
		// No plate exists yet at this point, and the content later reads only "1", so this first
		// drop adds nothing.
		game.Carry(Game.Find("ketchup(Clone)"), Game.Find("plate spot"));
		// The second press makes no second plate, which shows as one plate sound and one
		// serverPlateDummy.
		game.Run("press Plate", "press Plate");
		Assert.Equal(1, game.Count("sound: plate"));
		Assert.Single(GameObject.FindGameObjectsWithTag("serverPlateDummy"));
		game.Carry(Game.Find("ketchup(Clone)"), Game.Tagged("serverPlate"));
		Assert.Equal("1", MainGameController.deliveryQueueItemsContent.ToString());
		Assert.Equal(1, Game.Find("bottomburger").transform.childCount);
		// Dropped on seat 2 and then tapped, the ketchup adds no layer and no second queue item,
		// and no exception text reaches the console.
		game.Carry(Game.Find("ketchup(Clone)"), Game.Find("seat 2"));
		game.Tap(Game.Find("ketchup(Clone)"));
		game.Run("wait 0.1");
		Assert.Equal("1", MainGameController.deliveryQueueItemsContent.ToString());
		Assert.Single(GameObject.FindGameObjectsWithTag("deliveryQueueItem"));
		Assert.DoesNotContain("Exception", game.Output);
	}

	[Fact]
	public void PattyCooksAndGoesOnThePlate()
	{
		var game = new Game();
		game.StartLevel(1, 1);
		game.Run("wait 4", "press Plate", "press Patty");
		Transform patty = Game.Tagged("CookieMania").transform;
		// Child 0 shows as soon as the patty is pressed, and child 1, the cooked state, shows
		// within 3.5 s.
		Assert.True(patty.GetChild(0).gameObject.activeSelf);
		game.Run("wait 3.5");
		Assert.True(patty.GetChild(1).gameObject.activeSelf);
		game.Carry(patty.GetChild(1).gameObject, Game.Tagged("serverPlate"));
		// A plate holding just the cooked patty reads "16", and the patty object is gone once it
		// is on the plate.
		Assert.Equal("16", MainGameController.deliveryQueueItemsContent.ToString());
		Assert.Null(Game.Tagged("CookieMania"));
		// Second patty: still not burned at 4.5 s, and child 2 shows by 8.1 s (4.5 + 3.6).
		game.Run("press Patty", "wait 4.5");
		patty = Game.Tagged("CookieMania").transform;
		Assert.True(patty.GetChild(1).gameObject.activeSelf);
		Assert.False(patty.GetChild(2).gameObject.activeSelf);
		game.Run("wait 3.6");
		Assert.True(patty.GetChild(2).gameObject.activeSelf);
	}

	[Fact]
	public void BurnedPattyGoesBackOrIntoTheTrash()
	{
		var game = new Game();
		game.StartLevel(1, 1);
		game.Run("wait 4", "press Patty", "wait 8");
		GameObject burned = Game.Tagged("burnedCookie");
		string home = Game.At(burned);
		game.Carry(burned, Game.Find("seat 2"));
		// Dropped off the trash bin, the burned patty is back on its starting screen point at
		// once.
		Assert.Equal(home, Game.At(burned));
		game.Run("wait 0.3");
		game.Carry(burned, Game.Tagged("trashbin"));
		Assert.Contains("sound: trash", game.Output);
		Assert.Null(Game.Tagged("CookieMania"));
		// In the trash, the patty leaves no CookieMania object and the controller's pattielimit
		// flag is true.
		Assert.True(Scene.Controller.pattielimit);
	}

	[Fact]
	public void ServedBurgerPaysByTimeLeftAndTheCustomerLeaves()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		GameObject customer = game.Waiting("Left1");
		game.MakeBurger();
		game.Drag(Game.Tagged("serverPlateDummy"), customer);
		game.Run("wait 0.1");
		// The burger reaches this customer about 3.6 s after it began waiting, pays 30 and puts
		// the coin at the first coin position.
		Assert.Equal(30, Scene.Coin.money);
		Assert.Equal(Scene.Controller.coinPositions[0], Game.Tagged("finalcoin").transform.position);
		Assert.Null(Game.Tagged("serverPlateDummy"));
		// Serving removes the plate and empties the static delivery content, and the HUD shows
		// served 1, customers left 7 and tips 10.
		Assert.Equal(0, MainGameController.deliveryQueueItemsContent.length);
		Assert.Equal(("1", "7", "10"), (Game.Text("served"), Game.Text("customers left"), Game.Text("tips")));
		// A new plate can be made at once, and 3.5 s later the customer is gone and seat index 1
		// is free.
		game.Run("press Plate");
		Assert.NotNull(Game.Tagged("serverPlateDummy"));
		game.Run("wait 3.5");
		Assert.True(customer == null);
		Assert.True(Scene.Controller.availableSeatForCustomers[1]);
	}
}

public class MainTests2
{
	[Fact]
	public void ColaGoesBackOrIsPaidForAndANewOneComes()
	{
		var game = new Game();
		game.StartLevel(1, 2);
		GameObject customer = game.Waiting("Right2");
		GameObject cola = Game.Tagged("Cola");
		string home = Game.At(cola);
		// Dropped off a customer the cola goes back to where it stood; dropped on the customer it
		// pays 20 and is used up.
		game.Carry(cola, Game.Find("seat 2"));
		Assert.Equal(home, Game.At(cola));
		game.Run("wait 0.3");
		game.Carry(cola, customer);
		Assert.Equal(20, Scene.Coin.money);
		Assert.Null(Game.Tagged("Cola"));
		game.Run("wait 5.1");
		Assert.NotNull(Game.Tagged("Cola"));
		// Two ready lines in all: one for the cola already standing before, one for the refill 5.1
		// s after delivery.
		Assert.Equal(2, game.Count("sound: cola ready"));
	}

	[Fact]
	public void ChipsCookAndFriesArePaidFor()
	{
		var game = new Game();
		game.StartLevel(4, 10);
		GameObject customer = game.Waiting("Right2");
		game.Run("press Chips");
		Assert.Equal(0.5f, Game.Find("Chips").GetComponent<Image>().color.a);
		game.Run("wait 5");
		// After 5 s the fries-ready line directly follows the chips-button line, and the button
		// alpha is back to 1 from 0.5. Removing carriage returns keeps this check independent of
		// the platform's line endings.
		Assert.Contains("sound: chips button\nsound: fries ready", game.Output.Replace("\r", ""));
		Assert.Equal(1f, Game.Find("Chips").GetComponent<Image>().color.a);
		game.Carry(Game.Tagged("friesPacket"), customer);
		// Fries pay 25, and 0.1 s later the controller's chipslimit is true.
		Assert.Equal(25, Scene.Coin.money);
		game.Run("wait 0.1");
		Assert.True(Scene.Controller.chipslimit);
	}

	[Fact]
	public void OnePacketBetweenTwoCustomersFillsOneOrder()
	{
		var game = new Game();
		game.StartLevel(4, 17);
		game.Waiting("Right1");
		var secondary = (SecondaryCustomerController)Scene.Script(game.Waiting("Left2"));
		game.Run("press Chips", "wait 5");
		// The packet is dropped on the fixed screen point 640 420, not on a customer. A coin
		// appears, but the Left2 customer got nothing, so only one order was filled.
		game.Run($"drag {Game.At(Game.Tagged("friesPacket"))} 640 420");
		Assert.NotNull(Scene.Coin);
		Assert.False(secondary.receivedfirstorder);
	}

	[Fact]
	public void TwoItemCustomerPaysOnlyWhenBothCame()
	{
		var game = new Game();
		game.StartLevel(2, 4);
		GameObject customer = game.Waiting("Right2");
		game.Carry(Game.Tagged("Cola"), customer);
		// The cola alone prints the incomplete-order line and gives no coin; the 50 coin only
		// comes after the burger.
		Assert.Contains("Order not Completed Yet!", game.Output);
		Assert.Null(Scene.Coin);
		game.MakeBurger();
		game.Drag(Game.Tagged("serverPlateDummy"), customer);
		Assert.Equal(50, Scene.Coin.money);
	}

	[Fact]
	public void WrongPlateIsRefusedAndTheRightOneLaterTaken()
	{
		var game = new Game();
		game.StartLevel(4, 4);
		GameObject customer = game.Waiting("Right2");
		game.Run("press Plate");
		game.Carry(Game.Find("ketchup(Clone)"), Game.Tagged("serverPlate"));
		game.Drag(Game.Tagged("serverPlateDummy"), customer);
		// A plate with only ketchup is refused: the plate remains and the customer still shows
		// child 0.
		Assert.Contains("Order not Completed Yet!", game.Output);
		Assert.NotNull(Game.Tagged("serverPlateDummy"));
		Assert.True(customer.transform.GetChild(0).gameObject.activeSelf);
		game.Run("wait 0.3");
		game.Drag(Game.Tagged("serverPlateDummy"), Game.Tagged("trashbin"));
		game.Run("press Chips", "wait 5");
		game.Carry(Game.Tagged("friesPacket"), customer);
		game.MakeBurger();
		game.Drag(Game.Tagged("serverPlateDummy"), customer);
		// After the refused plate is trashed, fries plus a proper burger complete the order.
		Assert.NotNull(Scene.Coin);
	}

	[Fact]
	public void BurgerWithOnlyOneRightLayerIsRefused()
	{
		var game = new Game();
		game.StartLevel(3, 4);
		GameObject customer = game.Waiting("Right2");
		game.Run("press Plate");
		game.Carry(Game.Find("ketchup(Clone)"), Game.Tagged("serverPlate"));
		game.Carry(Game.Find("ketchup(Clone)"), Game.Tagged("serverPlate"));
		game.Drag(Game.Tagged("serverPlateDummy"), customer);
		Assert.Null(Scene.Coin);
		Assert.True(customer.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void TrashTakesThePlateTheFriesAndTheCola()
	{
		var game = new Game();
		game.StartLevel(4, 1);
		game.Run("wait 5.1", "press Plate", "press Chips");
		game.Carry(Game.Find("ketchup(Clone)"), Game.Tagged("serverPlate"));
		game.Drag(Game.Tagged("serverPlateDummy"), Game.Tagged("trashbin"));
		Assert.Equal(1, game.Count("sound: trash"));
		Assert.Null(Game.Tagged("serverPlateDummy"));
		// Trashing the plate empties both static delivery counters and leaves platelimit true.
		Assert.Equal((0, 0), (MainGameController.deliveryQueueItems, MainGameController.deliveryQueueItemsContent.length));
		Assert.True(Scene.Controller.platelimit);
		game.Run("wait 5");
		game.Carry(Game.Tagged("friesPacket"), Game.Tagged("trashbin"));
		Assert.Null(Game.Tagged("friesPacket"));
		Assert.True(Scene.Controller.chipslimit);
		game.Carry(Game.Tagged("Cola"), Game.Tagged("trashbin"));
		Assert.Null(Game.Tagged("Cola"));
		// Plate, fries and cola give one trash sound each, three in all, and a new cola appears
		// 5.1 s after the old one went into the trash.
		Assert.Equal(3, game.Count("sound: trash"));
		game.Run("wait 5.1");
		Assert.NotNull(Game.Tagged("Cola"));
	}

	[Fact]
	public void TappingACoinAddsItsAmountAndShowsItRising()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		GameObject customer = game.Waiting("Left1");
		game.MakeBurger();
		game.Drag(Game.Tagged("serverPlateDummy"), customer);
		game.Tap(Game.Tagged("finalcoin"));
		// Tapping the coin adds its 30 to the static totalMoneyMade and removes the coin.
		Assert.Equal(30, MainGameController.totalMoneyMade);
		Assert.Contains("sound: coin", game.Output);
		Assert.Null(Game.Tagged("finalcoin"));
		Assert.Equal(("$30", "30", "30"), (Game.Find("money").GetComponent<TextMesh>().text, Game.Text("coins"), Scene.UI.earnings.text));
		GameObject rising = Game.Find("money text(Clone)");
		Assert.Equal("$30", rising.GetComponent<TextMesh>().text);
		// A clone of the money text shows "$30", is higher after 0.5 s and is destroyed within the
		// next 4 s.
		float y = rising.transform.position.y;
		game.Run("wait 0.5");
		Assert.True(rising.transform.position.y > y);
		game.Run("wait 4");
		Assert.True(rising == null);
	}

	[Fact]
	public void HudShowsClockMoneyAndCounts()
	{
		var game = new Game();
		game.StartLevel(1, 1);
		game.Run("wait 4.5");
		// 4.5 s into level 1 every counter is at its start value: 8 customers left, "$0" money and
		// mission, and an empty star bar.
		Assert.Equal("04 : 56", Game.Find("clock").GetComponent<TextMesh>().text);
		Assert.Equal(("$0", "$0"), (Game.Find("money").GetComponent<TextMesh>().text, Game.Find("mission").GetComponent<TextMesh>().text));
		Assert.Equal(("8", "0", "0", "0"), (Game.Text("customers left"), Game.Text("tips"), Game.Text("served"), Game.Text("lost")));
		Assert.Equal(0f, Game.Find("star bar").transform.localScale.x);
		game.Run("press Pause", "press Restart", "wait 4.5");
		// The same reading after Restart and the same wait shows the clock starts over.
		Assert.Equal("04 : 56", Game.Find("clock").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void PauseStopsGameTimeAndTheFryingSound()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		var customer = (InitialCustomerController)Scene.Script(game.Waiting("Left1"));
		game.Run("press Pause");
		Assert.True(Scene.Active("pause canvas"));
		Assert.Contains("sound paused: frying", game.Output);
		float fill = customer.shaderfillproperty;
		game.Run("wait 5");
		// The customer's shaderfillproperty stays fixed through 5 s of pause and is lower after 1
		// s of play.
		Assert.Equal(fill, customer.shaderfillproperty);
		game.Run("press Resume", "wait 1");
		Assert.Contains("sound resumed: frying", game.Output);
		Assert.False(Scene.Active("pause canvas"));
		Assert.True(customer.shaderfillproperty < fill);
	}

	[Fact]
	public void RestartResetsTheMoneyAndMainMenuAsksForTheAd()
	{
		var game = new Game();
		game.StartLevel(2, 4);
		game.Waiting("Right2");
		game.Carry(Game.Tagged("Cola"), Game.Find("Right2"));
		game.MakeBurger();
		game.Drag(Game.Tagged("serverPlateDummy"), Game.Find("Right2"));
		game.Tap(Game.Tagged("finalcoin"));
		Assert.Equal(50, MainGameController.totalMoneyMade);
		game.Run("press Pause", "press Restart", "wait 4.1");
		// Counting "scene: main" twice covers the first load and the restart. Level 2's goal reads
		// 140, and the 50 earned is back to 0.
		Assert.Equal(2, game.Count("scene: main"));
		Assert.Equal(("140", 0), (Scene.UI.goaltext.text, MainGameController.totalMoneyMade));
		game.Run("press Pause", "press Main menu");
		Assert.Equal("menu", Engine.loadedScene);
		Assert.Contains("ad stand-in: no ad is shown (back to main menu screen)", game.Output);
	}

	[Fact]
	public void LevelLostWhenEveryCustomerLeftUnserved()
	{
		var game = new Game();
		game.StartLevel(1, 2);
		while (!game.Output.Contains("game is finished")) game.Run("wait 1");
		Assert.Empty(GameObject.FindGameObjectsWithTag("ColaCustomer"));
		Assert.Contains("ad stand-in: no ad is shown (game complete screen)", game.Output);
		Assert.Contains("sound: objective failed", game.Output);
		Assert.Empty(GameObject.FindGameObjectsWithTag("finalcoin"));
		game.Run("wait 4");
		Assert.True(Scene.Active("level end canvas"));
		Assert.False(Game.Find("Next level").GetComponent<Image>().enabled);
		// A lost level shows the end canvas after another 4 s, with the next-level button image
		// disabled and all 8 customers counted as lost.
		Assert.Equal("8", Game.Text("lost"));
	}

	[Fact]
	public void WonLevelOpensTheNextOne()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		// ServeNext serves only cola and firstcustomer customers and taps every coin after each
		// pass. ServeUntilTheEnd repeats it until the finished line appears.
		game.ServeUntilTheEnd();
		game.Run("wait 2.5");
		Assert.True(MainGameController.totalMoneyMade >= 120);
		Assert.Contains("sound: objective complete", game.Output);
		Assert.True(Scene.Active("fireworks"));
		game.Run("wait 1.5", "press Next level", "wait 0.1");
		// Next level sets both the static currentLevel and the saved preference X to 2, and level
		// 2's goal of 140 is shown.
		Assert.Equal((2, 2), (leveldeterminerui.currentLevel, PlayerPrefs.GetInt("X")));
		Assert.Equal("140", Game.Text("goal"));
	}
}
