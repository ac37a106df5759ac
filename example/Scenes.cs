/*
 * Builds the four scenes in code. Register maps each scene name to a builder that Engine.Load
 * calls after clearing the scene, and each builder creates objects, adds components and sets their
 * fields. All wiring happens inside the builder, before Load's Awake pass, so a script that copies
 * fields in Awake, such as AudioController, sees them set. Prefabs are built the same way and then
 * pulled out of the scene, so they serve only as templates for Instantiate.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The game's four scenes, as the Unity editor holds them, with blank placeholder sprites and sounds
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["SplashScreen"] = () => New("Splash").AddComponent<SplashScreenFancy>().fadeInTime = 2;
		Engine.scenes["TitleScreen"] = TitleScreen;
		Engine.scenes["Gameplay"] = Gameplay;
		Engine.scenes["GameOver"] = () =>
		{
			var restart = New("Restart");
			// Wires the button straight to RestartGame.Restart on the same object.
			restart.AddComponent<Button>().onClick = restart.AddComponent<RestartGame>().Restart;
		};
	}

	static void TitleScreen()
	{
		var ui = New("UI").AddComponent<UIManagerScript>();
		// Four intro pages, in the order the tests step through them with Next.
		ui.introScreens = Sprites("Intro fireball", "Intro smoke", "Intro meteorite", "Intro explosion");
		// The image starts with no sprite, and the tests read the current intro page from it.
		New("IntroScreens").AddComponent<Image>();
		Click("Next", ui.StartGame);
		Click("Help", ui.DisplayHelp);
		// Button (1) and Help both call DisplayHelp, while Button and Next both call StartGame,
		// and the tests click them by these names.
		Click("Button (1)", ui.DisplayHelp);
		Click("Button", ui.StartGame);
	}

	static void Gameplay()
	{
		var hero = New("Hero");
		// Enemy finds the hero by this tag in Start and deals damage only to a collider whose
		// object has it.
		hero.tag = "Player";
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<CircleCollider2D>();
		hero.AddComponent<Animator>();
		var controller = hero.AddComponent<HeroController>();
		// With Enemy damage 30, two hits take all 60 health.
		controller.health = 60;
		controller.movementSpeed = 5;
		controller.dashRegenTime = 2;
		controller.dashActiveTime = 0.2f;
		controller.dashSpeed = 3;
		controller.maxDashCharges = 3;
		// A root object at (0, 1), not a child of the hero; the tests read its x scale as
		// remaining health, 0.5 after 30 damage.
		controller.life = New("LifeBar", 0, 1);
		controller.heroSpriteRenderer = hero.AddComponent<SpriteRenderer>();

		// Ability objects are children of the hero, so their world position is the hero's position
		// plus their local (0, 0) and they follow it.
		var fireball = New("FireballAbility", 0, 0, hero).AddComponent<FireballAbility>();
		fireball.fireball = Prefab("Fireball");
		// FireballAbility sets velocity on the clone's Rigidbody2D, which Instantiate copies from
		// this prefab; without it Fire would fail on null.
		fireball.fireball.AddComponent<Rigidbody2D>();
		fireball.speed = 10;
		// A fireRate of 0.5 s is 25 frames of 0.02 s between launches.
		fireball.fireRate = 0.5f;
		var smoke = New("SmokeAbility", 0, 0, hero).AddComponent<SmokeTrailAbility>();
		smoke.smokeParticleObject = Prefab("Smoke");
		smoke.smokeParticleObject.AddComponent<SmokeParticleObject>().aliveTime = 1;
		smoke.smokeParticleObject.AddComponent<ParticleSystem>();
		smoke.smokeParticleObject.AddComponent<Renderer>();
		smoke.smokeParticleObject.AddComponent<ParticleSystemManager>();
		// Radius 1 plus an enemy's default 0.5 means the smoke overlaps an enemy whose centre is
		// closer than 1.5.
		smoke.smokeParticleObject.AddComponent<CircleCollider2D>().radius = 1;
		smoke.deployRate = 0.2f;
		smoke.activeTime = 1;
		smoke.cooldown = 5;
		var coal = New("CoalFieldIndicator", 0, 0, hero).AddComponent<CoalFieldIndicator>();
		coal.coalField = Prefab("CoalField");
		coal.cooldown = 4;
		var meteorite = New("MeteoriteIndicator", 0, 0, hero).AddComponent<MeteoriteIndicator>();
		meteorite.meteorite = Prefab("Meteorite");
		// MeteoriteIndicator.Fire places the indicator 3 units from the hero along the aim
		// direction.
		meteorite.range = 3;
		meteorite.cooldown = 4;
		var explosion = New("ExplosionAbility", 0, 0, hero).AddComponent<ExplosionScript>();
		explosion.explosion = Prefab("Explosion");
		explosion.cooldown = 3;

		New("Main Camera").AddComponent<ScreenShake>().maxAmplitude = 0.5f;
		var fader = New("Fader");
		fader.AddComponent<GUITexture>().color = Color.black;
		fader.AddComponent<SceneSwitch>().fadeSpeed = 2;
		var score = New("ScoreManager").AddComponent<ScoreMananager>();
		score.score50 = Label("+50");
		score.score75 = Label("+75");
		score.score100 = Label("+100");
		var sound = New("Sound");
		// The sources are set here, before Load's Awake pass, when AudioController copies them
		// into its statics.
		var audio = sound.AddComponent<AudioController>();
		audio.footstep = Sound("Footstep", sound);
		audio.cry = Sound("Cry", sound);
		audio.dash = Sound("Dash", sound);
		// Song0 to Song4, each a child of Sound, indexed by PlaySong and StopSong.
		audio.songs = Enumerable.Range(0, 5).Select(song => Sound("Song" + song, sound)).ToArray();

		New("ScoreText").AddComponent<Text>();
		New("HighscoreText").AddComponent<Text>();
		foreach (string cooldown in new[] { "CoalCooldown", "ExplosionCooldown", "SmokeCooldown", "MeteoriteCooldown" })
			New(cooldown).AddComponent<Image>();
		// A plain and a dim sprite for each ability, in pairs.
		New("UI").AddComponent<UIManagerScript>().sprites = Sprites("Coal", "Coal dim", "Explosion", "Explosion dim", "Meteorite", "Meteorite dim", "Smoke", "Smoke dim");
		// Enemies at x = 10 and -10 with speed 2 need 4.5 s of chasing to come within 1 unit of
		// the hero, the sum of two default 0.5 radii.
		AddEnemy(10, 0);
		AddEnemy(-10, 0);
	}

	/// <summary>
	/// Sets the parent before the position, so x and y are world coordinates even for a child;
	/// setting a parent also drops the object from the scene's roots.
	/// </summary>
	static GameObject New(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var created = new GameObject(name);
		if (parent != null)
			created.transform.parent = parent.transform;
		created.transform.position = new Vector3(x, y, 0);
		return created;
	}

	// A prefab is kept out of the scene
	static GameObject Prefab(string name)
	{
		// The GameObject constructor adds the object to Engine.objects. Removing it keeps it out
		// of Active, so it gets no Awake, Start or Update and Find cannot see it, while
		// Instantiate can still copy it.
		var prefab = New(name);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	static Sprite[] Sprites(params string[] names) => names.Select(name => new Sprite { name = name }).ToArray();

	static void Click(string name, Action onClick) => New(name).AddComponent<Button>().onClick = onClick;

	static AudioSource Sound(string name, GameObject parent) => New(name, 0, 0, parent).AddComponent<AudioSource>();

	/// <summary>
	/// Each call builds its own ScoreLabel prefab, whose clones appear as ScoreLabel(Clone).
	/// </summary>
	static GameObject Label(string points)
	{
		var label = Prefab("ScoreLabel");
		label.AddComponent<ScoreLabel>().lifeTime = 1;
		label.AddComponent<Text>().text = points;
		return label;
	}

	static void AddEnemy(float x, float y)
	{
		var enemy = New("Enemy", x, y);
		enemy.tag = "Enemy";
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<CircleCollider2D>();
		var behaviour = enemy.AddComponent<Enemy>();
		behaviour.speed = 2;
		behaviour.damage = 30;
		behaviour.appearTime = 1;
		behaviour.fearTime = 1;
	}
}
