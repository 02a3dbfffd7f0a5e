/*
 * Walks the menus from the main screen through Levels, the level grid, Options, Shop and
 * Multiplayer, and checks the printed screen, the current scene and the state kept in GameData,
 * LevelLoader, SoundManager and PlayerPrefs. Each test boots anew with Game.Start. Every command
 * except wait is followed by one second of game time, so the timed checks count those seconds too.
 */
using UnityEngine;
using Xunit;

public class ScreenTests {
	[Fact]
	public void MainMenuShowsItsTextsAndPlayOpensTheLevels() {
		// Start boots the game and runs show in one call, returning its output.
		string main = Game.Start("show");
		Assert.Contains("[Play] Play", main);
		Assert.Contains("[Multiplayer] Multiplayer", main);
		Assert.Contains("[Shop] Get hints", main);

		Game.Run("click Play");
		Assert.Equal("Levels", Engine.scene);
		Assert.Equal(QUIZ_TYPE.LOGO_QUIZ, LevelLoader.instance.quizType);
		Assert.Contains("Title: Levels", Game.Show());
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScenesAndEscapeQuits() {
		Game.Start("click Options");
		Assert.Equal("Options", Engine.scene);
		Assert.Equal(CurrentScreen.OPTION, BackHandler.instance.currentScreen);
		Game.Run("click Back", "click Shop");
		Assert.Equal("Shop", Engine.scene);
		Game.Run("click Back", "click Multiplayer");
		Assert.Equal("Multiplayer", Engine.scene);
		// Escape on the main menu ends the run: Engine.quit stops the loop in Player.Main.
		Game.Run("click Back", "key Escape");
		Assert.Equal("Main", Engine.scene);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelTwoOpensOnceEveryLogoOfLevelOneIsOpen() {
		string levels = Game.Start("click Play", "show");
		// A fresh game has level 1 open with no points, and level 2 shows only its locked message.
		Assert.Contains("Name: Level 1\nPointsLabel: Points\nPoints: 0\nLogosLabel: Logos\nLogos: 0/3\nPercent: 0%\n[Play]\n", levels);
		Assert.Contains("Name: Level 2\nLocked: Answer every logo of Level 1 to open this level", levels);

		Game.Run("click Play 1", "click Logo 1");
		Game.Spell("apple");
		Game.Run("click Continue");
		Game.Spell("nike");
		Game.Run("click Continue");
		Game.Spell("cocacola");
		Game.Run("click Back", "click Back");

		levels = Game.Show();
		// Answering all three logos of level 1 gives 4 points and 100%, marks its Play with the
		// done art and opens level 2.
		Assert.Contains("Points: 4\nLogosLabel: Logos\nLogos: 3/3\nPercent: 100%\n[Play] (Textures/Done)", levels);
		Assert.Contains("Name: Level 2\nPointsLabel: Points\nPoints: 0", levels);
		Game.Run("click Play 2");
		Assert.Equal(2, LevelLoader.instance.level);
		Assert.Contains("Title: Level 2", Game.Show());
	}

	[Fact]
	public void LevelGridUnlocksTheNextLogoOnceOneIsAnswered() {
		string grid = Game.Start("click Play", "click Play 1", "show");
		// At the start only the first logo can be clicked. The second is not interactable and
		// carries the lock, so clicking it leaves the Level scene in place.
		Assert.Contains("[Logo] (Logos/apple)\nStar: (Textures/LogoStar1)\n[Logo] (Logos/nike) (not interactable)\nStar: (Textures/LogoStar1)\nLockIcon: locked\n[Locked]", grid);
		Game.Run("click Logo 2");
		Assert.Equal("Level", Engine.scene);

		string dialog = Game.Run("click Locked 1", "click Locked 1", "show");
		// Two clicks on Locked still leave a single dialog on screen.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(dialog, "Message: Answer the logos before this one"));

		Game.Run("click OK", "click Logo 1");
		Game.Spell("apple");
		grid = Game.Run("click Back", "show");
		// Answering the first logo completes its star, adds its check and unlocks the second,
		// while the third stays locked.
		Assert.Contains("[Logo] (Logos/apple)\nStar: (Textures/LogoStarComplete1)\nCheck: answered\n[Logo] (Logos/nike)\nStar: (Textures/LogoStar1)\n[Logo] (Logos/coca-cola) (not interactable)", grid);
		Game.Run("click Logo 2");
		Assert.Equal("Logo", Engine.scene);
		Assert.Contains("LevelInfo: Level 1 - 2", Game.Show());
	}

	[Fact]
	public void OptionsSoundFollowsItsSetting() {
		Game.Start("click Options");
		// Sound starts off with the music stopped. Each click toggles both, and leaving Options
		// keeps the music off.
		Assert.Contains("[Sound] Sound: off", Game.Show());
		Assert.False(SoundManager.instance.music.isPlaying);

		Game.Run("click Sound");
		Assert.Contains("[Sound] Sound: on", Game.Show());
		Assert.True(SoundManager.instance.music.isPlaying);

		Game.Run("click Sound");
		Assert.Contains("[Sound] Sound: off", Game.Show());
		Assert.False(SoundManager.instance.music.isPlaying);
		Game.Run("click Back");
		Assert.False(SoundManager.instance.music.isPlaying);
	}

	[Fact]
	public void ResetStagesClosesTheAnsweredLogos() {
		Game.Start();
		Game.OpenLogo(1);
		Game.Spell("apple");
		// Sound is turned on before Reset, and Reset is clicked twice so that the next line can
		// check only one dialog opened.
		Game.Run("click Back", "click Back", "click Back", "click Options", "click Sound", "click Reset", "click Reset");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Game.Show(), "Reset every stage"));

		Game.Run("click No");
		// No keeps the answered logo.
		Assert.Equal(1, GameData.instance.GetTotalOpenLogo());
		Game.Run("click Reset", "click Yes", "click Back", "click Play");
		Assert.Contains("Points: 0\nLogosLabel: Logos\nLogos: 0/3", Game.Show());
		// Yes closes every answered logo of level 1 but keeps the stored sound setting on.
		Assert.Equal(1, PlayerPrefs.GetInt(Language.stringSoundOn));
	}

	[Fact]
	public void ShopAddsHintsOnlyForAPaidPurchase() {
		string shop = Game.Start("click Shop", "click Buy 1", "show");
		Assert.Contains("Title: Get hints\nHints: 10", shop);
		// While AppStore.pays is false, the purchase answers unpaid: a failure message shows and
		// the hints stay at 10.
		Assert.Contains("[MessageBox] The purchase failed", shop);
		Assert.Equal(10, GameData.instance.GetHint());

		UnityEngine.Purchasing.AppStore.pays = true;
		shop = Game.Run("click Buy 2", "show");
		// Once pays is set, the second Buy adds 30: 10 + 30 = 40.
		Assert.Contains("Hints: 40", shop);
		Assert.Equal(40, GameData.instance.GetHint());
	}

	[Fact]
	public void MultiplayerRoundEndsRightOrWhenTheTimeRunsOut() {
		Game.Start("click Multiplayer");
		Assert.True(LevelLoader.instance.multiplayerMode);
		// The one-character entries of logoTexts are spelled as the answer. A right multiplayer
		// answer shows "Correct answer!" but opens no logo in GameData.
		Game.Spell(string.Concat(LevelLoader.instance.logoTexts.FindAll(letter => letter.Length == 1)));
		Assert.Contains("PointPlus: Correct answer!", Game.Show());
		Assert.Equal(0, GameData.instance.GetTotalOpenLogo());

		Game.Run("click Back");
		// Back turns multiplayer mode off.
		Assert.False(LevelLoader.instance.multiplayerMode);
		// Each command other than wait adds one second, so the suggestions are still shown about
		// 26 seconds after entering, and by about 32 seconds the round has ended as a wrong
		// answer.
		Game.Run("click Multiplayer", "wait 25");
		Assert.Contains("[Suggestion]", Game.Show());
		Game.Run("wait 5");
		Assert.Contains("PointPlus: Wrong answer", Game.Show());
	}
}
