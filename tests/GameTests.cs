/*
 * Drives the game through Program.Do exactly as typed lines would, then reads objects, components
 * and statics to check the splash, title, HUD, abilities, enemies and scene changes. Each test
 * calls Open to load a fresh scene. Statics such as Input.last, GameValueManager and
 * HeroController.isBusy carry over between tests, so the tests run one after another. Every frame
 * lasts 0.02 s, so 50 frames make one second in the numbers below.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job through the scenes of the start, driven by typed lines as the host reads them
public class GameTests
{
	/// <summary>
	/// Load clears the scene's roots and runs Awake for the new scene.
	/// </summary>
	static void Open(string scene)
	{
		Scenes.Register();
		Engine.Load(scene);
	}

	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
	static float X(string name) => Find(name).transform.position.x;
	static string Scene => SceneManager.GetActiveScene().name;

	[Fact]
	public void SplashScalesInThenOpensTitle()
	{
		Open("SplashScreen");
		// 50 frames are 1 s, half of fadeInTime 2, when scale 0.5 is expected.
		Do("50");
		Assert.Equal(0.5f, Find("Splash").transform.localScale.x, 3);
		// 295 frames (5.9 s) still show the splash, and 305 frames (6.1 s) show the title.
		Do("245");
		Assert.Equal("SplashScreen", Scene);
		Do("10");
		Assert.Equal("TitleScreen", Scene);
	}

	[Fact]
	public void StartButtonStepsThroughIntroThenGameplay()
	{
		Open("TitleScreen");
		Do("click Button");
		// Find sees only active objects, so null here means the start button was hidden.
		Assert.Null(Find("Button"));
		Assert.Equal("Intro fireball", Get<Image>("IntroScreens").sprite.name);
		Do("click Next", "click Next", "click Next");
		Assert.Equal("Intro explosion", Get<Image>("IntroScreens").sprite.name);
		// The fourth Next leaves the last page. LoadScene takes effect at the end of the click's
		// frame, so the scene has changed by the time Do returns.
		Do("click Next");
		Assert.Equal("Gameplay", Scene);
	}

	[Fact]
	public void HelpHidesThenBringsBackTheButtons()
	{
		Open("TitleScreen");
		Do("click Button (1)");
		Assert.NotNull(Find("Help"));
		Assert.Null(Find("Button"));
		Assert.Null(Find("Button (1)"));
		Do("click Help");
		Assert.Null(Find("Help"));
		Assert.NotNull(Find("Button"));
		Assert.NotNull(Find("Button (1)"));
	}

	[Fact]
	public void AWithHelpOpenStartsTheIntro()
	{
		Open("TitleScreen");
		Do("click Button (1)");
		// Show's output line for the intro image proves that A started the intro on its first page
		// at full alpha.
		Assert.Contains("IntroScreens (0, 0) x1 Intro fireball a=1", Program.Do("1 A Button"));
		Assert.Null(Find("Button"));
		Assert.Null(Find("Button (1)"));
		// The empty frames between presses matter: GetButtonDown needs the button to be absent in
		// the previous frame, and two back-to-back "1 A Button" lines would hold it across frames.
		// Four more presses pass the remaining pages and leave the intro.
		Do("1", "1 A Button", "1", "1 A Button", "1", "1 A Button", "1", "1 A Button");
		Assert.Equal("Gameplay", Scene);
	}

	[Fact]
	public void UnreadableLinesAreReportedAndSkipped()
	{
		Open("TitleScreen");
		// None of these lines runs a frame, so level time stays 0, and Help is hidden when the
		// title opens.
		Assert.StartsWith("cannot read", Program.Do("walk"));
		Assert.StartsWith("cannot read", Program.Do("3 LeftStickX=fast"));
		Assert.StartsWith("no active button", Program.Do("click Help"));
		Assert.Equal(0f, Time.timeSinceLevelLoad);
	}

	[Fact]
	public void FaderClearsAndSwitchesOff()
	{
		Open("Gameplay");
		Assert.Equal(1f, Get<GUITexture>("Fader").color.a);
		// 100 frames are 2 s with fadeSpeed 2.
		Do("100");
		Assert.Equal(0f, Get<GUITexture>("Fader").color.a);
		Assert.False(Get<GUITexture>("Fader").enabled);
	}

	[Fact]
	public void LeftStickMovesHeroAndFlipsIt()
	{
		Open("Gameplay");
		Do("1 LeftStickX=-1");
		// Start is measured after one frame, so the next 25 frames at speed 5 move the hero 25 ×
		// 0.02 × 5 = 2.5 units left.
		float start = X("Hero");
		Do("25 LeftStickX=-1");
		Assert.Equal(start - 2.5f, X("Hero"), 3);
		Assert.True(Get<SpriteRenderer>("Hero").flipX);
	}

	[Fact]
	public void DashSpendsChargesThenWaitsForOne()
	{
		Open("Gameplay");
		var body = Get<Rigidbody2D>("Hero");
		// Dash velocity 15 is movementSpeed 5 times dashSpeed 3, and dashActiveTime 0.2 s is 10
		// frames.
		Do("10 Left trigger=1,LeftStickX=1");
		Assert.Equal(15f, body.velocity.x);
		Do("3 LeftStickX=1");
		Assert.Equal(5f, body.velocity.x);
		Assert.True(Get<ScreenShake>("Main Camera").amplitude > 0);
		// After 60 frames of holding the trigger, the hero walks at 5 again. The next 35 bring the
		// total since the first dash to 108 frames, past dashRegenTime 2 s (100 frames), and the
		// dash speed is expected back.
		Do("40 Left trigger=1,LeftStickX=1", "20 Left trigger=1,LeftStickX=1");
		Assert.Equal(5f, body.velocity.x);
		Do("35 Left trigger=1,LeftStickX=1");
		Assert.Equal(15f, body.velocity.x);
	}

	[Fact]
	public void DamageShrinksLifeBarAndDeathOpensGameOver()
	{
		Open("Gameplay");
		// 100 frames let the opening fade finish before any damage.
		Do("100");
		var hero = Get<HeroController>("Hero");
		hero.TakeDamage(30);
		Do("1");
		// 30 of 60 health leaves the bar at half its x scale.
		Assert.Equal(0.5f, Find("LifeBar").transform.localScale.x);
		// The second hit brings health to 0. The fader is expected partway in after 20 frames, and
		// GameOver after 60 more.
		hero.TakeDamage(30);
		Do("20");
		Assert.True(Get<GUITexture>("Fader").enabled);
		Assert.InRange(Get<GUITexture>("Fader").color.a, 0.3f, 0.9f);
		Do("60");
		Assert.Equal("GameOver", Scene);
	}

	[Fact]
	public void RestartOpensGameplayWithScoreZero()
	{
		Open("GameOver");
		GameValueManager.score = 500;
		// The click frame loads Gameplay at its end, and the extra frame runs the new scene's
		// Start.
		Do("click Restart", "1");
		Assert.Equal("Gameplay", Scene);
		Assert.Equal(0, GameValueManager.score);
	}

	[Fact]
	public void ScoreLabelsAddPointsThenRiseUntilGone()
	{
		Open("Gameplay");
		Do("1");
		var manager = Get<ScoreMananager>("ScoreManager");
		manager.Add50Score(new Vector2(2, 3));
		manager.Add75Score(new Vector2(2, 3));
		manager.Add100Score(new Vector2(2, 3));
		// 50 + 75 + 100 = 225, added at once.
		Assert.Equal(225, GameValueManager.score);
		Do("10");
		// Clones are appended to the roots in creation order, so labels[0] is the +50 label; after
		// 10 frames it is expected 0.1 above the spawn y of 3.
		var labels = Engine.Active().Where(g => g.name == "ScoreLabel(Clone)").ToList();
		Assert.Equal(new[] { "+50", "+75", "+100" }, labels.Select(label => label.GetComponent<Text>().text));
		Assert.Equal(3.1f, labels[0].transform.position.y, 3);
		Do("45");
		// 55 frames in all are 1.1 s, past lifeTime 1.
		Assert.Null(Find("ScoreLabel(Clone)"));
	}

	[Fact]
	public void HudDimsAbilityOnCooldownUntilReady()
	{
		Open("Gameplay");
		Do("1", "1 Y Button");
		// Y fires the smoke, so its icon is expected dim at alpha 0.15 while the coal icon stays
		// plain.
		Assert.Equal("Smoke dim", Get<Image>("SmokeCooldown").sprite.name);
		Assert.Equal(0.15f, Get<Image>("SmokeCooldown").color.a);
		Assert.Equal("Coal", Get<Image>("CoalCooldown").sprite.name);
		// The smoke cooldown of 5 s is 250 frames, so 251 frames later the icon is back.
		Do("251");
		Assert.Equal("Smoke", Get<Image>("SmokeCooldown").sprite.name);
		Assert.Equal(1f, Get<Image>("SmokeCooldown").color.a);
	}

	[Fact]
	public void SmokeParticlesDrawOnGameplayLayer()
	{
		Open("Gameplay");
		// The third line gives the cloned particle object a frame to run.
		Do("1", "1 Y Button", "1");
		Assert.Equal("Gameplay", Get<Renderer>("Smoke(Clone)").sortingLayerName);
		Assert.Equal(4, Get<Renderer>("Smoke(Clone)").sortingOrder);
	}

	[Fact]
	public void SoundsPlayForWalkingDamageDashAndSmoke()
	{
		Open("Gameplay");
		Do("3 LeftStickX=1");
		Assert.True(Get<AudioSource>("Footstep").isPlaying);
		Get<HeroController>("Hero").TakeDamage(10);
		Assert.True(Get<AudioSource>("Cry").isPlaying);
		Do("1 Left trigger=1");
		Assert.True(Get<AudioSource>("Dash").isPlaying);
		Do("1 Y Button");
		// Song4 is expected while the smoke runs; smoke activeTime 1 s is 50 frames, so 51 frames
		// later it has stopped.
		Assert.True(Get<AudioSource>("Song4").isPlaying);
		Do("51");
		Assert.False(Get<AudioSource>("Song4").isPlaying);
	}

	[Fact]
	public void HudFollowsScoreAndHighscoreKeepsTheBest()
	{
		// Highscore is static and survives earlier tests, so it is reset first.
		GameValueManager.highscore = 0;
		Open("Gameplay");
		Do("101");
		Assert.Equal("Score: 2", Get<Text>("ScoreText").text);
		Assert.Equal("Highscore: 2", Get<Text>("HighscoreText").text);
		// Reloading starts a new score, while GameValueManager's setter never lowers the
		// highscore.
		Open("Gameplay");
		Do("1");
		Assert.Equal("Score: 0", Get<Text>("ScoreText").text);
		Assert.Equal("Highscore: 2", Get<Text>("HighscoreText").text);
	}

	[Fact]
	public void RightStickLaunchesFireballsAtTheFireRate()
	{
		Open("Gameplay");
		Do("30 RightStickX=1");
		var fireballs = Engine.Active().Where(g => g.name == "Fireball(Clone)").ToList();
		// A fireRate of 0.5 s is 25 frames, so 30 frames hold two launches. The earlier fireball
		// has flown farther at 10 units per second.
		Assert.Equal(2, fireballs.Count);
		Assert.Equal(10f, fireballs[0].GetComponent<Rigidbody2D>().velocity.x);
		Assert.True(fireballs[0].transform.position.x > fireballs[1].transform.position.x);
	}

	[Fact]
	public void ExplosionGoesOffAtHeroThenCoolsDown()
	{
		Open("Gameplay");
		// The hero first moves off the origin. The second A press falls within the 3 s cooldown,
		// so only one explosion exists, and since the ability sits at the hero's local (0, 0) it
		// spawns at the hero's x.
		Do("10 LeftStickX=1", "1 A Button", "1", "1 A Button");
		Assert.Single(Engine.Active(), g => g.name == "Explosion(Clone)");
		Assert.Equal(X("Hero"), X("Explosion(Clone)"), 3);
		Assert.Equal("Explosion dim", Get<Image>("ExplosionCooldown").sprite.name);
		// 150 frames make up the 3 s cooldown.
		Do("150");
		Assert.Equal("Explosion", Get<Image>("ExplosionCooldown").sprite.name);
	}

	[Fact]
	public void HoldingBAimsAheadThenReleaseDropsMeteorite()
	{
		Open("Gameplay");
		// Holding B aims: the hero is expected to stand still while busy, with the indicator range
		// 3 ahead along the stick.
		Do("2 B Button,LeftStickX=1");
		float start = X("Hero");
		Do("20 B Button,LeftStickX=1");
		Assert.Equal(start, X("Hero"));
		Assert.Equal(start + 3, X("MeteoriteIndicator"), 3);
		// A frame without B releases the aim, and Update drops the meteorite at the indicator,
		// starts the cooldown and clears isBusy.
		Do("1");
		Assert.Equal(start + 3, X("Meteorite(Clone)"), 3);
		Assert.True(Get<MeteoriteIndicator>("MeteoriteIndicator").cooldownTimer > 0);
		Assert.False(HeroController.isBusy);
	}

	[Fact]
	public void HoldingXThenReleaseLaysCoalFieldAtHero()
	{
		Open("Gameplay");
		// Releasing X lays the field at the indicator, which never leaves its local (0, 0), so the
		// field matches the hero's x.
		Do("5 LeftStickX=1", "10 X Button", "1");
		Assert.Equal(X("Hero"), X("CoalField(Clone)"), 3);
		Assert.True(Get<CoalFieldIndicator>("CoalFieldIndicator").cooldownTimer > 0);
		Assert.False(HeroController.isBusy);
	}

	[Fact]
	public void EnemyAppearsChasesAndHurtsHeroToGameOver()
	{
		Open("Gameplay");
		// appearTime 1 s is 50 frames, so after 49 frames the enemy is still at x = 10.
		Do("49");
		Assert.Equal(10f, X("Enemy"));
		Do("100");
		// 100 chasing frames at speed 2 cover 4 units, putting the enemy near x = 6.
		Assert.InRange(X("Enemy"), 5.5f, 7f);
		Do("150");
		// The two enemies close in from both sides, and two hits of 30 take all 60 health.
		Assert.Equal(0f, Get<HeroController>("Hero").health);
		Do("80");
		Assert.Equal("GameOver", Scene);
	}

	[Fact]
	public void SmokeScaresEnemyUntilFearTimeEnds()
	{
		Open("Gameplay");
		// 50 appearing frames and 175 chasing frames at 0.04 per frame bring the first enemy from
		// x = 10 to about 3. Get finds that enemy, created first, for which positive velocity
		// means running away; after fearTime 1 s it chases again at -2.
		Do("225", "1 Y Button", "50");
		Assert.Equal(2f, Get<Rigidbody2D>("Enemy").velocity.x, 3);
		Do("50");
		Assert.Equal(-2f, Get<Rigidbody2D>("Enemy").velocity.x, 3);
	}
}
