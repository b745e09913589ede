/*
 * Plays levels through Game helpers that start a level, wait, carry, drag and tap objects. The
 * tests then check the money paid, tips, order matching, star progress, level capping and
 * per-level unlocks. Scene.Coin is read for the coin of the latest served order before that coin
 * is collected by tapping finalcoin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void PayTiersByTimeLeftWithATipOnlyWhenQuick()
	{
		var game = new Game();
		game.StartLevel(1, 2);
		// Serves a cola to the next waiting customer after the given delay and returns the coin's
		// money before collecting it.
		int Serve(float delay)
		{
			GameObject customer = game.Waiting();
			game.Run("wait " + delay);
			game.Carry(Game.Tagged("Cola"), customer);
			int money = Scene.Coin.money;
			game.Tap(Game.Tagged("finalcoin"));
			return money;
		}
		// Pay is expected to fall from 20 to 10 to 5 as the delay grows from 0 to 9 to 19 seconds,
		// while tips total only 10.
		Assert.Equal(20, Serve(0));
		Assert.Equal(10, Serve(9));
		Assert.Equal(5, Serve(19));
		game.Run("wait 0.1");
		Assert.Equal("10", Game.Text("tips"));
	}

	[Fact]
	public void TwoItemCustomerTakesTheBurgerFirstAndPaysWithTheFries()
	{
		var game = new Game();
		game.StartLevel(4, 4);
		GameObject customer = game.Waiting();
		game.Run("press Chips");
		game.MakeBurger();
		// Handing over the burger first is accepted without payment: the log reports the order as
		// incomplete and no coin exists until the fries arrive, which brings the pay to 55.
		game.Drag(Game.Tagged("serverPlateDummy"), customer);
		Assert.Contains("Order not Completed Yet!", game.Output);
		Assert.Null(Scene.Coin);
		game.Run("wait 1.5");
		game.Carry(Game.Tagged("friesPacket"), customer);
		Assert.Equal(55, Scene.Coin.money);
	}

	[Fact]
	public void RefusedOrderDoesNotRefuseTheNextRightOne()
	{
		var game = new Game();
		game.StartLevel(4, 10);
		game.Run("wait 4.1", "press Patty");
		GameObject first = game.Waiting("Right2");
		game.Run("press Chips", "wait 5");
		game.Carry(Game.Tagged("friesPacket"), first);
		game.Run("press Chips");
		// A wrong item placed on seat 2 is logged as incorrect, and the next customer's correct
		// fries must still produce a coin and use up the packet.
		game.Carry(Game.Tagged("burnedCookie"), Game.Find("seat 2"));
		Assert.Contains("Order is not correct.", game.Output);
		game.Tap(Game.Tagged("finalcoin"));
		GameObject second = game.Waiting("Right1");
		game.Carry(Game.Tagged("friesPacket"), second);
		Assert.NotNull(Scene.Coin);
		Assert.Null(Game.Tagged("friesPacket"));
	}

	[Fact]
	public void FriesAreTakenJustAfterAColaWasServed()
	{
		var game = new Game();
		game.StartLevel(4, 8);
		GameObject colaCustomer = game.Waiting("Right2");
		game.Run("wait 6", "press Chips");
		GameObject friesCustomer = game.Waiting("Left2");
		game.Run("wait 1");
		// The cola is served and its coin collected before the fries, and the fries customer is
		// expected to pay 25 after that.
		game.Carry(Game.Tagged("Cola"), colaCustomer);
		game.Tap(Game.Tagged("finalcoin"));
		game.Carry(Game.Tagged("friesPacket"), friesCustomer);
		Assert.Equal(25, Scene.Coin.money);
	}

	[Fact]
	public void StarsShowAsTheMoneyPassesEachQuarterOfTheGoal()
	{
		var game = new Game();
		game.StartLevel(1, 3);
		float[] marks = { 0, 0.31f, 0.52f, 0.73f, 1 };
		string[] stars = { "star 1", "star 2", "star 3", "star 4" };
		while (MainGameController.totalMoneyMade < 120)
		{
			game.ServeNext();
			game.Run("wait 2");
			// Each 30 of the 120 goal adds one star. For example, 70 money gives reached 2, so
			// stars 1 and 2 must be active and the bar scale must be 0.52, compared to three
			// decimal places.
			int reached = MainGameController.totalMoneyMade / 30;
			Assert.Equal(stars.Take(reached), stars.Where(Scene.Active));
			Assert.Equal(marks[reached], Game.Find("star bar").transform.localScale.x, 3);
		}
	}

	[Fact]
	public void NextLevelStopsAtTwelveWhileXKeepsTheHighest()
	{
		var game = new Game();
		game.StartLevel(12, 1);
		// Calling nextLevel on level 12 keeps currentLevel at 12 while X rises to 13, and the goal
		// text stays at level 12's 240.
		Scene.UI.nextLevel();
		game.Run("wait 0.1");
		Assert.Equal((12, 13), (leveldeterminerui.currentLevel, PlayerPrefs.GetInt("X")));
		Assert.Equal("240", Game.Text("goal"));
	}

	/// <summary>
	/// Each row gives a level, an object that must be active on that level, and an object that must
	/// still be inactive on it.
	/// </summary>
	[Theory]
	[InlineData(3, "ketchup(Clone)", "chips container")]
	[InlineData(4, "chips container", "prod1")]
	[InlineData(5, "prod1", "prod2")]
	[InlineData(11, "mustard(Clone)", "green chilli(Clone)")]
	public void EachLevelUnlocksItsOwnAndNotTheNext(int level, string unlocked, string stillLocked)
	{
		var game = new Game();
		game.StartLevel(level, 1);
		Assert.True(Scene.Active(unlocked));
		Assert.False(Scene.Active(stillLocked));
	}
}
