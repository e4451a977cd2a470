using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's stage on the stand-in's loop, as a player would.
public class StageTests {

	/// <summary>
	/// Resets the screen size, ApeDead, the level and every unlock flag, each an int so the boxed 0
	/// fits, then reloads preload and clears the log so its "loaded preload" entry isn't counted.
	/// </summary>
	public StageTests() {
		Screen.width = 800;
		Screen.height = 480;
		GameState.ApeDead = false;
		Menu1.levelgo = 1;
		foreach (var field in typeof(LoadStage).GetFields(BindingFlags.Public | BindingFlags.Static)) field.SetValue(null, 0);
		Stage.Start();
		Engine.Log.Clear();
	}

	static bool Drawn(string content) { return Engine.Drawn.Exists(d => d.content == content); }

	static int Count(string entry) { return Engine.Log.Count(e => e == entry); }

	static T Get<T>() { return Engine.Objects.SelectMany(o => o.components).OfType<T>().First(); }

	static int Ads() { return AdmobAdAndroid.Instance().InterstitialRequests; }

	/// <summary>
	/// Clicks the centre of that content's drawing from the last frame and steps so that frame's
	/// OnGUI sees it; content that wasn't drawn makes Find give null, failing the test at .rect.
	/// </summary>
	static void Click(string content) {
		Rect r = Engine.Drawn.Find(d => d.content == content).rect;
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
		Engine.Step();
	}

	/// <summary>
	/// The stage has three enemies, so a target of 3 wins; the win test sees the win by 3.4 s and
	/// the buttons 3 s later, 6.4 s in all.
	/// </summary>
	static void WinAndWaitForMenu() {
		GameState.AiTarget = 3;
		Engine.Play(6.4f);
	}

	[Fact]
	public void CountdownShowsThreeThenTwoThenTheRoundIsLive() {
		Engine.Play(0.9f);
		Assert.False(Drawn("3"));
		Engine.Play(0.2f);
		Assert.True(Drawn("3"));
		Assert.Equal(1, Count("played CollectSound"));
		Assert.Equal(0.5f, Get<GameStart>().audio.volume);
		Engine.Play(1.2f);
		Assert.True(Drawn("2"));
		Assert.False(GameStart.StartCanGo2);
		Engine.Play(1);
		Assert.False(Drawn("2"));
		Assert.True(GameStart.StartCanGo2);
	}

	[Fact]
	public void EachEnemyCountsOnceOnTheHud() {
		GameState.AiTarget = 5;
		Engine.Play(1);
		Assert.Equal(3, GameState.AiCount);
		Assert.True(Drawn("3/5"));
	}

	[Fact]
	public void WinShowsTheScreenUnlocksTheNextLevelAndThenTheButtons() {
		GameState.AiTarget = 3;
		Engine.Play(3.4f);
		Assert.True(GameState.Win);
		Assert.Contains("shown WinScreen", Engine.Log);
		Assert.Equal(1, LoadStage.level2go);
		Engine.Play(2.8f);
		Assert.False(Drawn("Menu"));
		Engine.Play(0.2f);
		Assert.True(Drawn("Menu") && Drawn("Retry") && Drawn("Next"));
		Assert.Equal(1, Count("played BoSound"));
		Assert.Equal(1, Count("played Win2Sound"));
	}

	[Fact]
	public void EqualCountsBeforeTheCountdownEndsAreNoWin() {
		// At 3.1 s the counts already match, but the round is not yet won; by 3.4 s it is.
		GameState.AiTarget = 3;
		Engine.Play(3.1f);
		Assert.False(GameState.Win);
	}

	[Fact]
	public void NextMovesOneLevelAClickAsksForAnAdAndLoadsPreload() {
		int ads = Ads();
		WinAndWaitForMenu();
		Click("Next");
		Assert.Equal(2, Menu1.levelgo);
		Assert.Equal(ads + 1, Ads());
		Assert.Contains("loaded preload", Engine.Log);
		Assert.False(GameState.Win);
		WinAndWaitForMenu();
		Assert.Equal(1, LoadStage.level3go);
		Click("Next");
		Assert.Equal(3, Menu1.levelgo);
	}

	[Fact]
	public void LevelFortyUnlocksNothingAndNextGoesToTheMenu() {
		// No flag exists past level40go, so a win here unlocks nothing; Next then moves to 41 and
		// loads Menu, whose empty builder leaves no objects.
		Menu1.levelgo = 40;
		WinAndWaitForMenu();
		Assert.All(typeof(LoadStage).GetFields(BindingFlags.Public | BindingFlags.Static), f => Assert.Equal(0, f.GetValue(null)));
		Click("Next");
		Assert.Equal(41, Menu1.levelgo);
		Assert.Contains("loaded Menu", Engine.Log);
		Assert.Empty(Engine.Objects);
	}

	[Fact]
	public void MenuAndRetryAskForAnAdAndLoadTheirLevels() {
		int ads = Ads();
		Engine.Press(KeyCode.Escape);
		Engine.Play(0.1f);
		Click("Menu");
		Assert.Contains("loaded Menu", Engine.Log);
		// Menu emptied the scene, so the stage is rebuilt to try Retry; the two clicks make two ad
		// requests.
		Stage.Start();
		Engine.Log.Clear();
		Engine.Press(KeyCode.Escape);
		Engine.Play(0.1f);
		Click("Retry");
		Assert.Contains("loaded preload", Engine.Log);
		Assert.Equal(ads + 2, Ads());
	}

	[Fact]
	public void LosePlaysTheDeathSoundsThenTheScreenThenTheButtons() {
		GameState.Lose = true;
		// LoseScreen appears between 1.9 s and 2.1 s, and the buttons between 4.9 s and 5.1 s.
		Engine.Play(1.9f);
		Assert.DoesNotContain("shown LoseScreen", Engine.Log);
		Engine.Play(0.2f);
		Assert.Contains("shown LoseScreen", Engine.Log);
		Engine.Play(2.8f);
		Assert.False(Drawn("Menu"));
		Engine.Play(0.2f);
		Assert.True(Drawn("Menu") && Drawn("Retry"));
		Assert.False(Drawn("Next"));
		Assert.Equal(1, Count("played DeadSound"));
		Assert.Equal(1, Count("played Dead2Sound"));
		Assert.Equal(1, Count("played BoSound"));
	}

	[Fact]
	public void TimeOverShowsItsScreenPlaysOnceAndThenTheButtons() {
		GameState.Timer = true;
		Engine.Step();
		Assert.Contains("shown TimeOverScreen", Engine.Log);
		Engine.Play(2.9f);
		Assert.False(Drawn("Menu"));
		Engine.Play(0.2f);
		Assert.True(Drawn("Menu") && Drawn("Retry"));
		Assert.Equal(1, Count("played BoSound"));
		Assert.Equal(1, Count("played DeadSound"));
		Assert.Equal(1, Count("played Dead2Sound"));
	}

	[Fact]
	public void LoseAfterWinPlaysNoDeathSoundAndStartsNoSecondMenuDelay() {
		// After a win, a later lose shows its screen but adds no death sound, and MenuCan is still
		// printed once.
		WinAndWaitForMenu();
		GameState.Lose = true;
		Engine.Play(5.5f);
		Assert.Contains("shown LoseScreen", Engine.Log);
		Assert.Equal(0, Count("played DeadSound"));
		Assert.Equal(1, Count("played BoSound"));
		Assert.Equal(1, Count("printed MenuCan"));
	}

	[Fact]
	public void TimeOverAfterWinShowsTheScreenOnly() {
		WinAndWaitForMenu();
		GameState.Timer = true;
		Engine.Play(3.5f);
		Assert.Contains("shown TimeOverScreen", Engine.Log);
		Assert.Equal(0, Count("played DeadSound"));
		Assert.Equal(1, Count("played BoSound"));
		Assert.Equal(1, Count("printed MenuCan"));
	}

	[Fact]
	public void EscapePausesAtEachPressAndResumeHidesThePause() {
		Engine.Press(KeyCode.Escape);
		// 0.04 s is two frames, enough to open the pause; a second Escape plays PauseSound a
		// second time.
		Engine.Play(0.04f);
		Assert.Contains("shown PauseGui", Engine.Log);
		Assert.True(Drawn("Resume") && Drawn("Menu") && Drawn("Retry"));
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.Equal(2, Count("played PauseSound"));
		Click("Resume");
		Engine.Step();
		Assert.Contains("hidden PauseGui", Engine.Log);
		Assert.False(Drawn("Resume") || Drawn("Menu") || Drawn("Retry"));
	}

	[Fact]
	public void PauseIsIgnoredOnceTheApeIsDeadOrTheRoundIsWon() {
		// PauseOk is set by hand, as a touch on the pause button would set it; with the ape dead,
		// and later with the round won, no pause screen is drawn and no pause sound plays.
		GameState.ApeDead = true;
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		GameButton.PauseOk = true;
		Engine.Step();
		Assert.False(Drawn("Resume"));
		GameState.ApeDead = false;
		GameButton.PauseOk = false;
		WinAndWaitForMenu();
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		GameButton.PauseOk = true;
		Engine.Step();
		Assert.False(Drawn("Resume"));
		Assert.Equal(0, Count("played PauseSound"));
	}

	[Fact]
	public void AHeldTouchOnThePauseButtonPlaysPauseSoundOnce() {
		// (40, 30) is inside the pause button's inset; held for 25 frames and then released, it
		// plays the sound once.
		Engine.TouchDown(40, 30);
		Engine.Play(0.5f);
		Engine.TouchUp(40, 30);
		Engine.Step();
		Assert.True(GameButton.PauseOk);
		Assert.Equal(1, Count("played PauseSound"));
	}

	[Fact]
	public void FadeOverlayIsOnTopAndFadesOutAndBackIn() {
		// Drawn is sorted back to front, so Last is topmost: the full-screen black overlay at
		// alpha 0.7 after 1 s, 0 after 4 s, and back to 1 four seconds after fadeOut().
		Engine.Play(1);
		Drawing overlay = Engine.Drawn.Last();
		Assert.Equal("Black", overlay.content);
		Assert.Equal(new Rect(0, 0, 800, 480), overlay.rect);
		Assert.Equal(0.7, overlay.alpha, 3);
		Engine.Play(3);
		Assert.Equal(0, Engine.Drawn.Last().alpha);
		Get<Fade>().fadeOut();
		Engine.Play(4);
		Assert.Equal(1, Engine.Drawn.Last().alpha);
	}

	[Fact]
	public void FailEffectIsHiddenThenShrinksOneAFrameToZero() {
		GameObject fail = Get<FailAn>().gameObject;
		Assert.False(fail.active);
		fail.SetActiveRecursively(true);
		// One frame takes the scale from 10 to 9; the next 0.2 s, ten frames, reach 0 and stay
		// there.
		Engine.Step();
		Assert.Equal(new Vector3(9, 9, 9), fail.transform.localScale);
		Engine.Play(0.2f);
		Assert.Equal(new Vector3(0, 0, 0), fail.transform.localScale);
	}

	[Fact]
	public void FailEffectFromAFractionalScaleEndsAtExactlyZero() {
		GameObject fail = Get<FailAn>().gameObject;
		fail.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
		fail.SetActiveRecursively(true);
		Engine.Play(0.1f);
		Assert.Equal(new Vector3(0, 0, 0), fail.transform.localScale);
	}

	[Fact]
	public void FireButtonTouchSetsFireOkAndAReleaseClearsIt() {
		// Lifting the finger that is off the button clears FireOk even while another finger still
		// holds the button.
		Engine.TouchDown(300, 200);
		Engine.Step();
		Engine.TouchDown(700, 400);
		Engine.Step();
		Assert.True(Hit.FireOk);
		Engine.TouchUp(300, 200);
		Engine.Step();
		Assert.False(Hit.FireOk);
		Engine.TouchDown(720, 420);
		Engine.Step();
		Engine.TouchUp(720, 420);
		Engine.TouchUp(700, 400);
		Engine.Step();
		Assert.False(Hit.FireOk);
	}

	[Fact]
	public void ATouchThatBeginsOffTheFireButtonClearsFireOk() {
		Engine.TouchDown(700, 400);
		Engine.Step();
		Engine.TouchDown(300, 200);
		Engine.Step();
		Assert.False(Hit.FireOk);
		Engine.TouchUp(700, 400);
		Engine.TouchUp(300, 200);
		Engine.Step();
	}

	[Fact]
	public void StartButtonIsDrawnUntilClickedOrDesStartsItClicked() {
		Engine.Step();
		Click("");
		Engine.Step();
		Assert.True(StartButton.StartClicked);
		Assert.False(Drawn(""));
		// Replaces the preload builder so des is set before Start runs, since Load builds and then
		// starts; the next test's Stage.Start puts the usual builder back.
		Engine.Scenes["preload"] = delegate {
			Stage.Build();
			Get<StartButton>().des = true;
		};
		Engine.Load("preload");
		Engine.Step();
		Assert.False(Drawn(""));
	}

	[Fact]
	public void VectorLoggerPrintsAtEachPhysicsStepAfterStartResetsIt() {
		VectorDebugger.OriginVector = new Vector2(1, 2);
		VectorDebugger.DebugVector = new Vector2(1, 2);
		// After Stage.Start both vectors are zero; then each of the 5 frames in 0.1 s prints
		// DebugVector once, in Vector2's "(3, 4)" form.
		Stage.Start();
		Assert.Equal(Vector2.zero, VectorDebugger.OriginVector);
		Assert.Equal(Vector2.zero, VectorDebugger.DebugVector);
		VectorDebugger.DebugVector = new Vector2(3, 4);
		Engine.Play(0.1f);
		Assert.Equal(5, Count("printed (3, 4)"));
	}

	[Fact]
	public void At1600x960ButtonsAreTwiceAsLargeAndAClickInsideTheScaledRectHits() {
		Screen.width = 1600;
		Screen.height = 960;
		Stage.Start();
		Engine.Play(1.1f);
		// Everything doubles: the 120x120 "3" centred on (400, 240) becomes (680, 360, 240, 240),
		// and the start button centred on (400, 60) spans x 700 to 900 and y 80 to 160, so the
		// click at (790, 150) hits it.
		Assert.Equal(new Rect(1380, 20, 200, 80), Engine.Drawn.Find(d => d.content == "3/0").rect);
		Assert.Equal(new Rect(680, 360, 240, 240), Engine.Drawn.Find(d => d.content == "3").rect);
		Assert.Equal(new Rect(700, 80, 200, 80), Engine.Drawn.Find(d => d.content == "").rect);
		Engine.Click(790, 150);
		Engine.Step();
		Assert.True(StartButton.StartClicked);
	}
}
