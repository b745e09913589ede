/*
 * Drives a fresh Game through menu button presses and checks the sound icons, which canvases
 * exist, the links opened, the level-list sprites and the saved level values. Each test builds its
 * own Game, feeds it commands through Run, and reads the results from Game.Output text, Game.Find
 * lookups and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// An icon counts as shown when its Image component is enabled; the named object must exist,
	/// since calling GetComponent on a null result throws instead of failing the assertion.
	/// </summary>
	static bool Shown(string name) => Game.Find(name).GetComponent<Image>().enabled;

	[Fact]
	public void MenuOpensWithMusicAndOnlyTheSoundOnIcon()
	{
		var game = new Game();
		Assert.Contains("sound: menu music", game.Output);
		Assert.True(Shown("sound on icon"));
		Assert.False(Shown("sound off icon"));
	}

	[Fact]
	public void PlayShowsTheSelectionAndSelectLevelTheLevels()
	{
		var game = new Game();
		game.Run("press Play");
		Assert.NotNull(Game.Find("Selection canvas"));
		// Play is expected to replace the main canvas, while Select level later adds the level
		// list and keeps the selection canvas.
		Assert.Null(Game.Find("Main canvas"));
		game.Run("press Select level");
		Assert.NotNull(Game.Find("Level selection canvas"));
		Assert.NotNull(Game.Find("Selection canvas"));
	}

	[Fact]
	public void SoundOffPausesTheMusicAndSoundOnResumesIt()
	{
		var game = new Game();
		game.Run("press Sound off");
		Assert.Contains("sound paused: menu music", game.Output);
		Assert.True(Shown("sound off icon"));
		Assert.False(Shown("sound on icon"));
		game.Run("press Sound on");
		Assert.Contains("sound resumed: menu music", game.Output);
		Assert.True(Shown("sound on icon"));
		Assert.False(Shown("sound off icon"));
	}

	[Fact]
	public void LinksOpenTheDeveloperPageAndTheGamesOwnStorePage()
	{
		var game = new Game();
		game.Run("press More apps", "press Rate us");
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=Example+Studio", game.Output);
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=" + Application.identifier, game.Output);
	}

	/// <summary>
	/// Reads the sprite name of each of the twelve level buttons in order, so index 0 belongs to
	/// Level 1.
	/// </summary>
	static string[] LevelSprites() => new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }
		.Select(n => Game.Find("Level " + n).GetComponent<Image>().sprite.name).ToArray();

	[Fact]
	public void LevelListMarksLevelOneWhenNothingIsReachedAndEveryLevelUpToTheHighest()
	{
		var game = new Game();
		game.Run("press Play", "press Select level");
		// With no progress, only Level 1 shows the red sprite and the later buttons keep their
		// numbered sprites.
		Assert.Equal(new[] { "red", "level 2", "level 3" }, LevelSprites().Take(3));
		// After Level 5 is started and left through the pause menu, levels 1 to 5 should be red
		// and level 6 should stay numbered.
		game.Run("press Level 5", "wait 0.1", "press Pause", "press Main menu", "press Play", "press Select level");
		string[] sprites = LevelSprites();
		Assert.All(sprites.Take(5), s => Assert.Equal("red", s));
		Assert.Equal("level 6", sprites[5]);
	}

	[Fact]
	public void ChoosingALevelKeepsItRaisesXAndStartsTheMainScene()
	{
		var game = new Game();
		game.Run("press Play", "press Select level", "press Level 3", "wait 0.1");
		Assert.Equal("main", Engine.loadedScene);
		// Carriage returns are stripped so that the loading-then-main scene check holds whatever
		// line ending Output uses.
		Assert.Contains("scene: loading\nscene: main", game.Output.Replace("\r", ""));
		Assert.Equal(3, leveldeterminerui.currentLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("X"));
		// Choosing the lower level 2 sets currentLevel to 2 but leaves X at 3, so X is expected to
		// keep the highest level chosen, not the latest.
		game.Run("press Pause", "press Main menu", "press Play", "press Select level", "press Level 2", "wait 0.1");
		Assert.Equal(2, leveldeterminerui.currentLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("X"));
	}
}
