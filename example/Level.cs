// The engine's part: builds the level a scene would hold, feeds it typed commands as input and plays its frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Level
{
	/// <summary>
	/// Each frame advances this much real time; Play turns a duration into a whole number of such
	/// frames.
	/// </summary>
	public const float FrameTime = 1f / 60f;
	public MouseLook sniper;
	public HudScript hud;
	public Sniper3DGameplayTutorialManager tutorial;
	public EnemyScript soldier, headSoldier, civilian;
	public FiringRangeDummy dummy;
	public GameObject ragdoll;
	/// <summary>
	/// The State line checks these objects under showing. Each one is named there, in registration
	/// order, whenever it is active in the hierarchy.
	/// </summary>
	List<GameObject> shown = new List<GameObject>();
	/// <summary>
	/// The State line names these sources under playing while isPlaying is true. Only sources
	/// passed through Sound are listed, so the 48 gun sources on the camera never appear.
	/// </summary>
	List<AudioSource> sounds = new List<AudioSource>();

	/// <summary>Arguments KEY=VALUE set PlayerPrefs first; promo=ID offers that weapon as the promo would.</summary>
	public Level(params string[] args)
	{
		// Static game state lives on between levels in one process, so it is reset before any
		// argument is applied. PlayerPrefs are wiped as well, so the arguments are the only stored
		// preferences.
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		Constants.Bullet_Fired = Constants.HeadShots = LMC.g_enemyUnitsRemaining = 0;
		Constants.IsKilledByPlayer = Constants.DoubleFoldBegin = Constants.shouldShowPromoWeapon = false;
		Constants.discountedWeaponInfo = null;
		// Each argument is split at every '='. A value that parses as an int is stored with
		// SetInt, and any other value as a float with a dot decimal. For example, SelectedGun=3
		// stores the int 3 and AirGunZoom0=2.5 stores the float 2.5.
		foreach (string[] pair in args.Select(a => a.Split('='))) {
			int i;
			if (pair[0] == "promo") {
				Constants.discountedWeaponInfo = new Constants.WeaponInfo { id = long.Parse(pair[1]) };
				Constants.shouldShowPromoWeapon = true;
			} else if (int.TryParse(pair[1], out i))
				PlayerPrefs.SetInt(pair[0], i);
			else
				PlayerPrefs.SetFloat(pair[0], float.Parse(pair[1], CultureInfo.InvariantCulture));
		}
		// LMC.calculateKp sums enemyCount, so the level asks for 2 kills, matching the two
		// soldiers built below.
		LMC.currentLevelData = new LMC.LevelData { enemyCount = new int[] { 2 } };
		Constants.Level_Message = "Two soldiers guard the checkpoint. Take both of them out before they raise the alarm, and spare the civilians.";

		// Everything is built under an inactive root, which is switched on only at the end, after
		// every reference below is wired.
		GameObject root = Hidden(Make("Level", null));
		Transform level = root.transform;
		GameObject hudObject = Make("Hud", level);
		hudObject.tag = "Hud";
		hud = hudObject.AddComponent<HudScript>();
		hud.aim = Shown(Make("aim", hudObject.transform));
		// Hidden and then registered: it starts inactive and appears under showing only once
		// something activates it.
		hud.zoomScope = Shown(Hidden(Make("zoomScope", hudObject.transform)));
		hud.zoomScope.AddComponent<Animation>();
		hud.TutorialPanel = Shown(Hidden(Make("TutorialPanel", hudObject.transform)));
		hud.hudItems = Shown(Hidden(Make("hudItems", hudObject.transform)));
		hud.gameItems = Shown(Hidden(Make("gameItems", hudObject.transform)));
		// The State line reports its local x scale as breather.
		hud.BreatherBar = Make("BreatherBar", hud.hudItems.transform).transform;
		hud.enemiesLeft = Make("enemiesLeft", hud.hudItems.transform).AddComponent<TextMesh>();
		hud.headShot = Shown(Hidden(Make("headShot", hud.hudItems.transform)));
		hud.civilianWarning = Shown(Hidden(Make("civilianWarning", hud.hudItems.transform)));
		hud.sloMoButton = Shown(Make("sloMoButton", hud.gameItems.transform));
		tutorial = Make("Tutorial", hudObject.transform).AddComponent<Sniper3DGameplayTutorialManager>();
		// The hints are built in the index order that ForceDrag through ForceElimination use, and
		// each one starts hidden.
		tutorial.hints = new string[] { "DragHint", "ZoomButtonHint", "ZoomScopeHint", "EliminationHint" }.Select(n => Shown(Hidden(Make(n, tutorial.transform)))).ToArray();

		// The camera stands 1.5 units up, so a target that At places at height 1.5 is level with
		// it.
		GameObject cameraParent = Make("CameraParent", level, new Vector3(0, 1.5f, 0));
		GameObject cam = Make("Camera", cameraParent.transform);
		cam.AddComponent<Camera>();
		cam.AddComponent<MotionBlur>();
		sniper = cam.AddComponent<MouseLook>();
		sniper.drag = cam.AddComponent<DragRecognizer>();
		sniper.CameraParent = cameraParent;
		sniper.isMovementDisabled = true;
		sniper._SniperAnimator = Make("Sniper", cam.transform).AddComponent<Animator>();
		Make("Model", sniper._SniperAnimator.transform).AddComponent<SkinnedMeshRenderer>().materials = new Material[] { new Material() };
		sniper.bulletCastPoint = Make("BulletCastPoint", cam.transform).transform;
		sniper.shellTransform = Make("ShellPoint", cam.transform, new Vector3(0.2f, -0.2f, 0.5f)).transform;
		sniper.shellSound = Sound(Make("ShellSound", cam.transform));
		sniper.gunSounds = Enumerable.Range(0, 48).Select(i => cam.AddComponent<AudioSource>()).ToArray();
		sniper.scopeSlider = Make("ScopeSlider", hud.zoomScope.transform).AddComponent<ScopeZoomScript>();
		sniper.scopeSlider.rotTol = 60f;
		sniper.FireButton = new tk2dSprite[] { Make("FireButton", hud.gameItems.transform).AddComponent<tk2dSprite>(), Make("FireButton2", hud.gameItems.transform).AddComponent<tk2dSprite>() };
		sniper.reloadText = Shown(Hidden(Make("reloadText", hud.gameItems.transform)));
		// There are five bullet icons, as many as the default capacity that
		// PreferenceManager.getAirGunCapacity gives.
		sniper.bullets = Enumerable.Range(0, 5).Select(i => Make("bullet", hud.gameItems.transform)).ToArray();
		sniper.gunBullets = Make("gunBullets", hud.gameItems.transform).AddComponent<TextMesh>();
		sniper.gunCapacity = Make("gunCapacity", hud.gameItems.transform).AddComponent<TextMesh>();
		sniper.beginScreen = Shown(Make("beginScreen", hudObject.transform));
		hud.missionDialog = Shown(Make("missionDialog", sniper.beginScreen.transform));
		sniper.beginScreenObjective = Make("objective", hud.missionDialog.transform).AddComponent<TextMesh>();
		sniper.d2txt = Make("levelMessage", hud.missionDialog.transform).AddComponent<TextMesh>();
		sniper.promoPanel = Shown(Hidden(Make("promoPanel", hudObject.transform)));
		sniper.Player = Make("Player", level);
		sniper.Player.AddComponent<PlayerScript>().BloodSplat = Make("PlayerBloodSplat", sniper.Player.transform);
		sniper.bulletPrefab = Hidden(Make("BulletPrefab", level)).AddComponent<Bullet>();
		sniper.bulletPrefab.explosionPrefab = Make("Explosion", sniper.bulletPrefab.transform).AddComponent<Explosion>();
		// The kill-shot bullet and shell hang under this emit point, so they follow it whenever
		// Sniper3DCannonEmitPoint moves it.
		Transform emitPoint = Make("EmitPoint", Make("KillShotRig", level).transform).AddComponent<Sniper3DCannonEmitPoint>().transform;
		sniper.killShotBullet = Hidden(Make("KillShotBullet", emitPoint));
		Make("Fire Burst", sniper.killShotBullet.transform);
		sniper.killshotParticle = Make("KillShotParticle", sniper.killShotBullet.transform);
		sniper.killshotShell = Make("KillShotShell", emitPoint);
		sniper.killshotShell.AddComponent<Renderer>();
		sniper.KillShotCamera = Make("KillShotCamera", level).AddComponent<Animation>();

		GameObject pools = Make("Pools", level);
		PoolingSystem pool = pools.AddComponent<PoolingSystem>();
		pools.AddComponent<PoolHandler>();
		// Each pooled item is made inactive under Pools and registered by its name. PoolHandler
		// asks for BloodSplat, Shell and FireEffect0 to FireEffect3, so every name built here must
		// match the name it asks for.
		Func<string, GameObject> pooled = name => {
			GameObject item = Hidden(Make(name, pools.transform));
			pool.pooledObjects.Add(item);
			return item;
		};
		sniper.Guns = Make("Guns", cam.transform, new Vector3(0, -0.3f, 0.5f));
		// These four parallel arrays are indexed by gun from 0 to 23, while object names count
		// from 1. Index 0 is GunSection1, whose pooled sound is Gun1.
		sniper.GunsSection = new GameObject[24];
		sniper.GunsAnimators = new Animator[24];
		sniper.MuzzleFlash = new GameObject[24];
		sniper.fireEffectTransform = new GameObject[24];
		List<SpecialGunAnimScript> special = new List<SpecialGunAnimScript>();
		for (int i = 0; i < 24; i++) {
			GameObject gun = sniper.GunsSection[i] = Make("GunSection" + (i + 1), sniper.Guns.transform);
			sniper.GunsAnimators[i] = gun.AddComponent<Animator>();
			sniper.MuzzleFlash[i] = Hidden(Make("Muzzle", gun.transform, new Vector3(0, 0, 1)));
			sniper.fireEffectTransform[i] = Make("FirePoint", gun.transform, new Vector3(0, 0, 1));
			// SGAnimation keeps only the guns that isSpecialGun accepts, in index order, so its
			// positions do not line up with gun indices.
			if (sniper.isSpecialGun(i))
				special.Add(gun.AddComponent<SpecialGunAnimScript>());
			Sound(pooled("Gun" + (i + 1)));
		}
		sniper.SGAnimation = special.ToArray();
		// The four rounds give four blood splats, four shells and two copies of each fire effect
		// type 0 to 3. The type is the number that spawnFireEffect appends to the name. Each splat
		// needs BloodSplatScript because PoolHandler reads that component from what it spawns.
		for (int i = 0; i < 4; i++) {
			pooled("BloodSplat").AddComponent<BloodSplatScript>();
			pooled("Shell");
			pooled("FireEffect" + i);
			pooled("FireEffect" + i);
		}
		// Constants.getAudioFromContainer finds this object by the name AudioContainer and finds
		// its sources by child name.
		GameObject container = Make("AudioContainer", level);
		Sound(Make("SniperReload", container.transform));
		Sound(Make("AutoReload", container.transform));

		// Both soldiers are soldiers and not civilians, so EnemyScript.Start counts them into
		// g_enemyUnitsRemaining. The civilian is not counted.
		soldier = Enemy("Soldier", level, At(0, 1.5f), true, false);
		headSoldier = Enemy("HeadSoldier", level, At(20, 0.8f), true, false);
		// The head sits 0.7 above a body placed at 0.8, which puts it at 1.5, level with the
		// camera. The head has no Rigidbody, so a raycast hit on it reports the HeadSoldier body,
		// the nearest parent that has one.
		Make("Head", headSoldier.transform, new Vector3(0, 0.7f, 0)).AddComponent<SphereCollider>().radius = 0.25f;
		civilian = Enemy("Civilian", level, At(-20, 1.5f), false, true);
		dummy = Make("Dummy", level, At(40, 1.5f)).AddComponent<FiringRangeDummy>();
		// FiringRangeDummy.OnHit counts DummyHead as a head hit and counts DummyBase, like any
		// other name, as a base hit.
		Part("DummyHead", dummy.transform, new Vector3(0, 0, 0)).tag = "DummyHead";
		Part("DummyBase", dummy.transform, new Vector3(0, -1, 0)).tag = "DummyBase";
		// This target is straight ahead at 30 units, farther than At's 20. It has no Rigidbody, so
		// a hit reports this object itself.
		Part("TutorialEnemy", level, new Vector3(0, 1.5f, 30)).tag = "TutorialEnemy";
		ragdoll = Make("Ragdoll", level, At(-40, 1.5f));
		// Both ragdoll parts carry a Rigidbody, so a raycast hit on either one reports that part
		// rather than the Ragdoll object.
		Part("Pelvis", ragdoll.transform, new Vector3(0, -0.6f, 0)).AddComponent<Rigidbody>();
		GameObject spine = Part("Spine", ragdoll.transform, new Vector3(0, 0, 0));
		spine.AddComponent<Rigidbody>();
		spine.AddComponent<CharacterJoint>();

		SoundManager weather = Make("SoundManager", level).AddComponent<SoundManager>();
		weather.Rain = Sound(Make("Rain", weather.transform));
		weather.Thunder1 = Sound(Make("Thunder1", weather.transform));
		weather.Thunder2 = Sound(Make("Thunder2", weather.transform));
		weather.Thunder3 = Sound(Make("Thunder3", weather.transform));

		root.SetActive(true);
		// One second is 60 frames, and they are played before the first command, so the first
		// State line comes after them.
		Play(1f);
	}

	static GameObject Make(string name, Transform parent, Vector3 position = default(Vector3))
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		made.transform.localPosition = position;
		return made;
	}

	static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Returns its argument so that it can wrap Make inline, as Hidden and Sound do.
	/// </summary>
	GameObject Shown(GameObject g)
	{
		shown.Add(g);
		return g;
	}

	AudioSource Sound(GameObject g)
	{
		AudioSource sound = g.AddComponent<AudioSource>();
		sounds.Add(sound);
		return sound;
	}

	// A point 20 units from the camera's foot, the given degrees to the right of straight ahead.
	static Vector3 At(float degrees, float height)
	{
		// For example, At(20, 0.8) rotates (0, 0, 20) by 20 degrees about y to about (6.84, 0,
		// 18.79), then lifts it to (6.84, 0.8, 18.79).
		return Quaternion.Euler(0, degrees, 0) * new Vector3(0, 0, 20) + new Vector3(0, height, 0);
	}

	static GameObject Part(string name, Transform parent, Vector3 position)
	{
		GameObject part = Make(name, parent, position);
		part.AddComponent<SphereCollider>().radius = 0.3f;
		return part;
	}

	static EnemyScript Enemy(string name, Transform level, Vector3 position, bool isSoldier, bool isCivilian)
	{
		GameObject body = Make(name, level, position);
		body.tag = "enemy";
		body.AddComponent<SphereCollider>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<Animation>();
		body.AddComponent<ModelAnimatorScript>();
		EnemyScript enemy = body.AddComponent<EnemyScript>();
		enemy.isSoldier = isSoldier;
		enemy.isCivilian = isCivilian;
		return enemy;
	}

	/// <summary>Plays frames of FrameTime real seconds for about the given real time.</summary>
	public void Play(float seconds)
	{
		// Rounds to the nearest whole frame: 0.5 seconds plays 30 frames, while 0.005 seconds,
		// zero or a negative time plays none.
		for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
			Engine.Frame(FrameTime);
	}

	/// <summary>
	/// DragRecognizer reports a move only in a frame after one in which it already saw the button
	/// held. The press therefore gets a frame of its own before the pointer moves, and the release
	/// follows in a third frame.
	/// </summary>
	void Drag(float dx, float dy)
	{
		Input.SetKey(KeyCode.Mouse0, true);
		Play(FrameTime);
		Input.mousePosition = Input.mousePosition + new Vector3(dx, dy, 0);
		Play(FrameTime);
		Input.SetKey(KeyCode.Mouse0, false);
		Play(FrameTime);
	}

	/// <summary>
	/// The press lasts at least one frame, so hold 0 still presses Space once. A frame with the key
	/// up follows, so the next command starts with the key released.
	/// </summary>
	void Hold(float seconds)
	{
		Input.SetKey(KeyCode.Space, true);
		Play(Math.Max(seconds, FrameTime));
		Input.SetKey(KeyCode.Space, false);
		Play(FrameTime);
	}

	/// <summary>
	/// A missing or unreadable number reads as 0. For example, drag 5 drags by (5, 0), and wait
	/// with no number plays no frames.
	/// </summary>
	static float Arg(string[] words, int i)
	{
		float value;
		return i < words.Length && float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
	}

	/// <summary>Runs one command and answers with the state line, or says that the command is unknown.</summary>
	public string Run(string line)
	{
		// Repeated spaces are ignored. A blank line matches no case and is answered as unknown.
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
		case "begin":
			sniper.OnBeginPressed();
			Play(FrameTime);
			break;
		case "drag":
			Drag(Arg(words, 1), Arg(words, 2));
			break;
		case "fire":
			// A shot is a one-frame hold of Space.
			Hold(FrameTime);
			break;
		case "hold":
			Hold(Arg(words, 1));
			break;
		case "zoom":
			sniper.SendMessage("ToggleZoom");
			// After the message is sent, half a second (30 frames) is played.
			Play(0.5f);
			break;
		case "slider":
			// The flag is raised only for the length of the drag, which moves the pointer
			// vertically by the given amount.
			sniper.isZoomSlider = true;
			Drag(0, Arg(words, 1));
			sniper.isZoomSlider = false;
			break;
		case "slomo":
			// The button is hidden as slow motion starts; HudScript.AllowSloMo is what activates
			// it.
			hud.sloMoButton.SetActive(false);
			sniper.StartSloMo();
			Play(FrameTime);
			break;
		case "wait":
			Play(Arg(words, 1));
			break;
		case "rain":
			// The rain, thunder and quiet commands only call SoundManager and play no frame, so
			// the state that follows is read at once.
			SoundManager.GetInstance().Play(SoundManager.Sound.RAIN);
			break;
		case "thunder":
			SoundManager.GetInstance().Play(SoundManager.Sound.THUNDER);
			break;
		case "quiet":
			SoundManager.GetInstance().StopAllSounds();
			break;
		default:
			// An unknown command plays no frame and returns no state line.
			return "unknown command: " + line;
		}
		return State();
	}

	static float Signed(float degrees)
	{
		// Maps 0 to 360 onto -180 to 180: 350 becomes -10, and 180 stays 180.
		return degrees > 180 ? degrees - 360 : degrees;
	}

	public string State()
	{
		// Unity's x angle grows as the view tilts down, so pitch is negated to read positive
		// upward. An x of 350 gives a pitch of 10.
		Vector3 look = sniper.transform.localEulerAngles;
		// The invariant culture keeps dots as decimal separators. Bullets prints the two texts
		// side by side with nothing between them.
		return string.Format(CultureInfo.InvariantCulture,
			"yaw {0:F1} pitch {1:F1} | fov {2:F1} zoomed {3} | bullets {4}{5} | enemies left {6} head shots {7} civilian killed {8} | time scale {9:F3} breather {10:F2} | showing: {11} | playing: {12}",
			Signed(look.y), 0 - Signed(look.x), sniper.camera.fieldOfView, sniper.isZoomed, sniper.gunBullets.text, sniper.gunCapacity.text,
			LMC.g_enemyUnitsRemaining, Constants.HeadShots, Constants.IsKilledByPlayer, Time.timeScale, hud.BreatherBar.localScale.x,
			string.Join(" ", shown.Where(g => g.activeInHierarchy).Select(g => g.name)),
			string.Join(" ", sounds.Where(s => s.isPlaying).Select(s => s.name)));
	}
}
