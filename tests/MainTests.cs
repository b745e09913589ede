using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests
{
	[Fact]
	public void G1_LevelIntroShowsTheGoalAndUnlocksThenStartsTheController()
	{
		var game = new Game();
		game.StartLevel(12, 1);
		Assert.Contains("sound: frying", game.Output);
		Assert.Equal("240", Game.Text("goal"));
		Assert.Equal("19", Game.Text("customers left"));
		Assert.All(new[] { "ketchup(Clone)", "mustard(Clone)", "green chilli(Clone)", "chips container", "prod1", "prod6" }, n => Assert.True(Scene.Active(n), n));
		Assert.False(Game.Find("green chilli lock").GetComponent<Image>().enabled);
		Assert.False(Scene.Active("GameController"));
		game.Run("wait 4");
		Assert.False(Scene.Active("goal canvas"));
		Assert.Equal(5.757f, Game.Tagged("trashbin").transform.position.x, 3);
		Assert.Equal(-4.545f, Scene.Controller.seatPositions[0].x, 3);
		Assert.Equal(0.404f, Scene.Controller.coinPositions[3].y, 3);
		Assert.Contains("sound: cola bell", game.Output);
	}

	[Fact]
	public void G2_CustomersComeToAFreeSeatAndWaitThere()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		game.Run("wait 6");
		GameObject first = Game.Find("Left1");
		Assert.Equal("firstcustomer", first.tag);
		Assert.StartsWith("face ", first.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Scene.Script(first).enabled);
		Assert.False(Scene.Controller.availableSeatForCustomers[1]);
		game.Seated("Left1");
		Assert.True(first.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(first.transform.GetChild(2).gameObject.activeSelf);
		Assert.Null(Game.Find("Left2"));
		game.Run("wait 9");
		Assert.NotNull(Game.Find("Left2"));
	}

	[Fact]
	public void G3_ImpatientThenAngryThenLost()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		GameObject customer = game.Seated("Left1");
		Transform faces = customer.transform.GetChild(1);
		game.Run("wait 15");
		Assert.True(faces.GetChild(1).gameObject.activeSelf);
		game.Run("wait 10");
		Assert.True(faces.GetChild(2).gameObject.activeSelf);
		game.Run("wait 5.5");
		Assert.Equal(1, game.Count("sound: angry customer"));
		Assert.Equal("1", Game.Text("lost"));
		Assert.Equal("7", Game.Text("customers left"));
		Assert.Equal(0.875f, Game.Find("customer bar").transform.localScale.x, 3);
		game.Run("wait 3.5");
		Assert.True(customer == null);
		Assert.True(Scene.Controller.availableSeatForCustomers[1]);
	}

	[Fact]
	public void G4_PlateOnceAndIngredientsStackOnItOrAreThrownAway()
	{
		var game = new Game();
		game.StartLevel(3, 1);
		game.Run("wait 4", "press Plate", "press Plate");
		Assert.Equal(1, game.Count("sound: plate"));
		Assert.Single(GameObject.FindGameObjectsWithTag("serverPlateDummy"));
		game.Carry(Game.Find("ketchup(Clone)"), Game.Tagged("serverPlate"));
		Assert.Equal("1", MainGameController.deliveryQueueItemsContent.ToString());
		Assert.Equal(1, Game.Find("bottomburger").transform.childCount);
		game.Carry(Game.Find("ketchup(Clone)"), Game.Find("seat 2"));
		Assert.Equal("1", MainGameController.deliveryQueueItemsContent.ToString());
		Assert.Single(GameObject.FindGameObjectsWithTag("deliveryQueueItem"));
	}

	[Fact]
	public void G5_PattyCooksAndGoesOnThePlate()
	{
		var game = new Game();
		game.StartLevel(1, 1);
		game.Run("wait 4", "press Plate", "press Patty");
		Transform patty = Game.Tagged("CookieMania").transform;
		Assert.True(patty.GetChild(0).gameObject.activeSelf);
		game.Run("wait 3.5");
		Assert.True(patty.GetChild(1).gameObject.activeSelf);
		game.Carry(patty.GetChild(1).gameObject, Game.Tagged("serverPlate"));
		Assert.Equal("16", MainGameController.deliveryQueueItemsContent.ToString());
		Assert.Null(Game.Tagged("CookieMania"));
		game.Run("press Patty");
		Assert.NotNull(Game.Tagged("CookieMania"));
	}

	[Fact]
	public void G6_BurnedPattyGoesBackOrIntoTheTrash()
	{
		var game = new Game();
		game.StartLevel(1, 1);
		game.Run("wait 4", "press Patty", "wait 8");
		GameObject burned = Game.Tagged("burnedCookie");
		string home = Game.At(burned);
		game.Carry(burned, Game.Find("seat 2"));
		Assert.Equal(home, Game.At(burned));
		game.Run("wait 0.3");
		game.Carry(burned, Game.Tagged("trashbin"));
		Assert.Contains("sound: trash", game.Output);
		Assert.Null(Game.Tagged("CookieMania"));
		Assert.True(Scene.Controller.pattielimit);
	}

	[Fact]
	public void G7_ServedBurgerPaysByTimeLeftAndTheCustomerLeaves()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		GameObject customer = game.Seated("Left1");
		game.MakeBurger();
		game.Drag(Game.Tagged("serverPlateDummy"), customer);
		game.Run("wait 0.1");
		Assert.Equal(30, Scene.Coin.money);
		Assert.Equal(Scene.Controller.coinPositions[0], Game.Tagged("finalcoin").transform.position);
		Assert.Null(Game.Tagged("serverPlateDummy"));
		Assert.Equal(0, MainGameController.deliveryQueueItemsContent.length);
		Assert.Equal(("1", "7", "10"), (Game.Text("served"), Game.Text("customers left"), Game.Text("tips")));
		game.Run("press Plate");
		Assert.NotNull(Game.Tagged("serverPlateDummy"));
		game.Run("wait 3.5");
		Assert.True(customer == null);
		Assert.True(Scene.Controller.availableSeatForCustomers[1]);
	}
}
