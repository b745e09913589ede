// Test helper: starts the example as a player would and drives it through its own commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
	readonly StringWriter output = new StringWriter();

	public Game()
	{
		Console.SetOut(output);
		Host.Start();
	}

	public string Output => output.ToString();

	public void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	/// <summary>Seeds the customer and seat picks, then chooses the level from the menu.</summary>
	public void StartLevel(int level, int seed)
	{
		UnityEngine.Random.InitState(seed);
		Run("press Play", "press Select level", "press Level " + level, "wait 0.1");
	}

	public static string At(GameObject go, float dy = 0)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return $"{p.x:0} {p.y + dy:0}";
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);
	public static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

	/// <summary>Drags a held item (shown 100 px above the pointer) onto a target.</summary>
	public void Carry(GameObject item, GameObject target) => Run($"drag {At(item)} {At(target, -100)}");

	public void Drag(GameObject item, GameObject target) => Run($"drag {At(item)} {At(target)}");

	public void Tap(GameObject go) => Run($"tap {At(go)}");

	static readonly string[] CustomerTags = { "ColaCustomer", "firstcustomer", "customer", "friesCustomer", "secondarycustomer" };

	/// <summary>Waits until a customer (in the named seat, if one is named) sits and waits for its order.</summary>
	public GameObject Waiting(string seat = null)
	{
		for (int i = 0; i < 60 * 50; i++)
		{
			GameObject customer = CustomerTags.SelectMany(GameObject.FindGameObjectsWithTag).FirstOrDefault(c =>
				(seat == null || c.name == seat) && Scene.Script(c).enabled && c.transform.GetChild(0).gameObject.activeSelf);
			if (customer != null) return customer;
			Run("wait 0.02");
		}
		throw new Exception("no customer is waiting");
	}

	/// <summary>Plate, patty, cooked patty on the plate: a one-patty burger.</summary>
	public void MakeBurger()
	{
		Run("press Plate", "press Patty", "wait 3.6");
		Carry(Tagged("CookieMania").transform.GetChild(1).gameObject, Tagged("serverPlate"));
	}

	/// <summary>Serves the first waiting cola or burger customer, if any, and collects the coins.</summary>
	public void ServeNext()
	{
		GameObject customer = CustomerTags.Take(2).SelectMany(GameObject.FindGameObjectsWithTag)
			.FirstOrDefault(c => Scene.Script(c).enabled && c.transform.GetChild(0).gameObject.activeSelf);
		if (customer != null && customer.tag == "ColaCustomer" && Tagged("Cola") != null)
			Carry(Tagged("Cola"), customer);
		else if (customer != null && customer.tag == "firstcustomer")
		{
			MakeBurger();
			Drag(Tagged("serverPlateDummy"), customer);
		}
		Run("wait 0.5");
		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("finalcoin")) Tap(coin);
	}

	public void ServeUntilTheEnd()
	{
		while (!Output.Contains("game is finished")) ServeNext();
	}

	public int Count(string text) => Output.Split('\n').Count(l => l.Trim() == text);
}

public static class Scene
{
	public static MainGameController Controller => Game.Find("GameController").GetComponent<MainGameController>();
	public static MonoBehaviour Script(GameObject customer) => (MonoBehaviour)customer.GetComponent(typeof(MonoBehaviour));
	public static gameplayui UI => Game.Find("UIHandler").GetComponent<gameplayui>();
	public static coins Coin => Game.Tagged("finalcoin")?.GetComponent<coins>();
	public static bool Active(string name) => Game.Find(name) != null;
}
