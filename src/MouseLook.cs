/*
 * Turns drag gestures into camera yaw and pitch, and runs the player's sniper weapon: trigger
 * input, scope zoom and sway, ammo and reload, hit raycasts, the final kill-shot cinematic and a
 * slow-motion meter. Start calls updateGun, which sets GunSelected, the trigger animator Left, the
 * muzzle flash and the gun stats that OnTap later reads. onDown and onUp, from the on-screen
 * button or the space key, toggle isPressed. While isPressed is set, Update calls OnTap every
 * frame. canFire, loading and the static Constants.Bullet_Fired counter limit that to one shot per
 * fire-rate cycle and one reload at a time. SloMoScale is kept at the inverse of Time.timeScale,
 * and waits and drag speeds multiply or divide by it so they keep their real-time pace during slow
 * motion.
 */
using UnityEngine;
using System.Collections;


[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	/// <summary>
	/// Multiplier for drag deltas in OnDrag. It is noZoomSensitivity at Start and after leaving the
	/// scope, and it becomes zoomSensitivity once OnScopeViewActive finishes.
	/// </summary>
	float currentSensitivity;
    /// <summary>
    /// OnDrag only acts on MouseXAndY. With either other value a drag rotates nothing.
    /// </summary>
    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    /// <summary>
    /// Bounds in degrees for the accumulated yaw. ±360 allows a full turn either way.
    /// </summary>
    public float minimumX = -360F;
    public float maximumX = 360F;

    /// <summary>
    /// Bounds for the accumulated pitch rotationY. It is written negated to the x euler angle, so
    /// the view stays within 60 degrees up or down.
    /// </summary>
    public float minimumY = -60F;
    public float maximumY = 60F;

    public float noZoomSensitivity = 1f;
	public float zoomSensitivity = 0.3f;

    /// <summary>
    /// Accumulated pitch, stored with the opposite sign to localEulerAngles.x. Start seeds it from
    /// the current orientation.
    /// </summary>
    float rotationY = 0F;

    public Bullet bulletPrefab;

    public Animator _SniperAnimator;

    bool isDown = false;

    public bool canFire;
    bool HitYes = false;

    public GameObject Player;

	public Canon Gun;

    float FIRE_RATE;
    /// <summary>
    /// Also used as a 0.2 s delay by disableBloodSplat, reloadEffectRoutine and SlowBarrel, and for
    /// the pause after the kill-shot blood splat.
    /// </summary>
    const float BLOODSPLAT_DISABLE_TIME = 0.2f;
    int mGrenadeLauncherReLoadingTime;
    int mGrenadeLauncherTotalDelay;
    FingerGestures.SwipeDirection direction;
    public float smoothing = 3.0f;
    float rotationX;
    /// <summary>
    /// Per-drag rotation increments in degrees. tempY is also reused for the scope slider's
    /// rotation step.
    /// </summary>
    float tempX = 0f, tempY = 0f;
    /// <summary>
    /// Trigger animator for the current non-special gun. Start defaults it to GunsAnimators[0], and
    /// updateGun replaces it unless the selected gun is special.
    /// </summary>
    Animator Left, Right;
    public GameObject[] GunsSection;
    public Animator[] GunsAnimators;
    /// <summary>
    /// Shared by WarnCivilianAim, OnTap and PerformRaycast. PlayKillShot's non-final branch reads
    /// this field's point rather than its own parameter, so it relies on OnTap having just filled
    /// it.
    /// </summary>
    RaycastHit hit;
    RaycastHit hit1, hit2, hit3, hit4;
    /// <summary>
    /// Origin of every hit raycast in this component. The direction is always the camera's
    /// transform.forward, not this transform's forward.
    /// </summary>
    public Transform bulletCastPoint;
    public Transform bulletCastPointLeft;
    public Transform bulletCastPointRight;
    public Transform bulletCastPointUp;
    public Transform bulletCastPointDown;

    // Gun Variables
    float mBulletDamage;
    bool isTouchOver = true;

    bool SwitchMuzzle = true;
    public GameObject Gun1MuzzleLeft, Gun1MuzzleRight;
    public GameObject Gun2MuzzleLeft, Gun2MuzzleRight;
    public GameObject Gun3MuzzleLeft, Gun3MuzzleRight;
    public GameObject Gun4MuzzleLeft, Gun4MuzzleRight;
    public GameObject Gun5MuzzleLeft, Gun5MuzzleRight;

    public GameObject BloodSplat;

    public DragRecognizer drag;
	Vector3 MuzzleScale,MuzzleScale1,MuzzleScale2,MuzzleScale3,MuzzleScale4,MuzzleScale5;

    

    



    public bool isEnabled;

    /// <summary>
    /// 1-based gun id, always GunSelected + 1. It builds the pooled sound name in loadGunSound and
    /// is passed to getAirgunRate.
    /// </summary>
    int CurrentGun = 0;

    public bool isMovementDisabled;
    public bool isZoomSlider;
    public AudioSource[] gunSounds;
    AudioSource cg1Sound, cg2Sound;
    public AudioSource shellSound;

    HudScript hud;
    float AirGunCapacity;
    float AirGunReloadtime;

    Vector2 pos = new Vector2(20, 40);
    Vector2 size = new Vector2(96, 96);
    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;
    /// <summary>
    /// Next bullets index for drawNow. reloadBullets resets it to 0.
    /// </summary>
    int Count = 0;
    float progress = 0;
    /// <summary>
    /// True only during reloadBullets' wait. It stops OnTap from starting a second reload and
    /// suppresses special-gun fire and stop animations.
    /// </summary>
    bool loading;
    public GameObject[] bullets;
    public LevelSwitchHandler LevelSwitcher;
    public GameObject Guns;
    public Texture FrontBlue, SideBlue;
    public Texture FrontGreen, SideGreen;
    public Texture FrontRed, SideRed;
    public Texture FrontViolet, SideViolet;
    public Texture FrontFire, SideFire;
    public GameObject MuzzleFront;

    public GameObject MuzzleSide;
    public GameObject MuzzleSide2;

    /// <summary>
    /// Set by onDown and cleared by onUp. While it is true, Update calls OnTap every frame, which
    /// gives automatic fire paced by canFire.
    /// </summary>
    bool isPressed = false;

    public tk2dSprite[] FireButton;
    public GameObject reloadText;
    float b2width = 80f;
    float b2height = 40f;
    Rect box2;
    GameObject[] gos;

    /// <summary>
    /// CalculateZoomMin overwrites both FOV bounds on every updateGun call, so the inspector values
    /// only matter before then.
    /// </summary>
    public float minFOV = 10f;
    public float maxFOV = 45f;

    /// <summary>
    /// Position between minFOV (0) and maxFOV (1) for the zoomed field of view that Update eases
    /// toward.
    /// </summary>
    [Range(0f, 1f)]
    public float zoomLevel = 0.1f;

    public float defaultFOV = 60f;

    /// <summary>
    /// Narrows the horizontal sway range in ShakeZoom from both ends.
    /// </summary>
    [Range(0, 1f)]
    public float Stability = 0.5f;

    /// <summary>
    /// Recomputed in updateGun unless overrideStability is set. A stability of 80 gives 5 * (1 -
    /// 0.8) = 1 degree.
    /// </summary>
    public float maxStabilityOffset = 5f;

    AudioSource emptyGunSound;

    /// <summary>
    /// Start replaces this default with the gun rig's actual local position.
    /// </summary>
    Vector3 GunPosition = new Vector3(0,0,-0.96f);

    /// <summary>
    /// Length in seconds of one shot cycle. enableFireWRTRateOfFire spends half of it before
    /// releasing the trigger animation and half before re-enabling fire, so 0.5 gives 0.25 + 0.25.
    /// </summary>
    float rateOfFire = 1f;

    public Transform[] firePoints;
    int firePtIndex = 0;


    int fireMaterialId = 0;  
    /// <summary>
    /// Set by OnScopeViewActive after its first delay, not at the moment ToggleZoom is called.
    /// </summary>
    public bool isZoomed;
    public float minStabilityOffset;
    public bool overrideStability;
    public GameObject CameraParent;
    public ScopeZoomScript scopeSlider;
    /// <summary>
    /// Reads the tutorial flag before starting WarnCivilianAim, which checks it to choose between
    /// the civilian warning loop and the tutorial aim loop.
    /// </summary>
    void Start()
    {
        Constants.SNIPER_3D_GAMEPLAY_TUTORIAL = Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial();

        _SniperAnimator.SetTrigger("DrawGunPose");

        // Seeding both angles from the current orientation makes the first drag continue from
        // where the camera already points.
        rotationX = transform.localEulerAngles.y;
		rotationY = -transform.localEulerAngles.x;

        // Without level data, the enemy count, objective text and message text keep their previous
        // values.
        if (LMC.currentLevelData != null)
        {
            totalEnemyCount = Methods.calculateSum(LMC.currentLevelData.enemyCount);
			this.beginScreenObjective.text = LMC.calculateKp(LMC.currentLevelData) + "";
			d2txt.text = Constants.ResolveTextSize(Constants.Level_Message, 32);
        }

        GunPosition = Guns.transform.localPosition;
        // A box2width by box2height rectangle centred on screen. At 1920x1080 it starts at (920,
        // 520).
        box2 = new Rect(Screen.width / 2 - b2width / 2, Screen.height / 2 - b2height / 2, b2width, b2height);
        Debug.Log("Gun Selected : " + PreferenceManager.getSelectedGun());
        // Requires an object tagged "Hud" with a HudScript. Many later methods use hud without a
        // null check.
        hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
        StartCoroutine(WarnCivilianAim());
        // Creates pools for the bullet prefab and the explosion prefab it references.
        ObjectPoolExtensions.CreatePool<Bullet>(bulletPrefab);
        ObjectPoolExtensions.CreatePool<Explosion>(bulletPrefab.explosionPrefab);
        setGunsFiringRate();
        // Make the rigid body not change rotation
        if (rigidbody)
			rigidbody.freezeRotation = true;
        // Default trigger animator. It remains in place if updateGun selects a special gun.
        Left = GunsAnimators[0];
        AirGunCapacity = PreferenceManager.getAirGunCapacity(CurrentGun);
        // The first five entries of bullets must exist.
        for (int i = 0; i < 5; i++)
        {
            bullets[i].SetActive(false);
        }

        currentSensitivity = noZoomSensitivity;
		// updateGun reloads AirGunCapacity for GunSelected, and the ammo labels below use that
		// value.
		updateGun();
        gunCapacity.text = "/" + AirGunCapacity.ToString();
        gunBullets.text = AirGunCapacity.ToString();

        // Rest position of the gun rig. ToggleZoom restores it when leaving the scope, and
        // OnScopeViewActive lowers a copy of it.
        orignalPosBeforeAnim = Guns.transform.localPosition;
    }

    void spawnFireEffect()
    {

    }

    /// <summary>
    /// The gun's zoom factor divides the default 60 degree view, so a factor of 4 gives minFOV 15.
    /// maxFOV is always 40.
    /// </summary>
    void CalculateZoomMin(int Gun)
    {
        float defaultZoom = 60f;
        float currentZoom = PreferenceManager.getAirGunZoom(Gun);
        float startZoom = defaultZoom * (1f / currentZoom);
        minFOV = startZoom;
        maxFOV = 40f;
        
    }
    /// <summary>
    /// Chooses the gun, either the promotional weapon or the stored selection, then loads that
    /// gun's stats, visuals and animator and sets the firing rate.
    /// </summary>
    void updateGun()
    {
        // The promo gun is forced only when discount info exists, promotion is on, it hasn't been
        // played and the gun is still locked. Its id is 1-based, hence the subtraction.
        if(Constants.discountedWeaponInfo != null
           && Constants.shouldShowPromoWeapon 
           && !Constants.hasPlayedWithPromo 
           && !Constants.getIsGunUnLocked((int)Constants.discountedWeaponInfo.id))
        {
            GunSelected = (int)Constants.discountedWeaponInfo.id - 1;
            promoPanel.SetActive(true);
            // Makes OnBeginPressed spend its first press on closing the promo panel.
            Constants.DoubleFoldBegin = true;   
            FindObjectOfType<HudScript>().ShowMissionDetailDialog(false);
        }
        else
        {
            GunSelected = PreferenceManager.getSelectedGun() - 1;
            promoPanel.SetActive(false);
        }
        CurrentGun = GunSelected + 1;

        // currentGunSound stays unset for one second, until loadGunSound runs.
        Invoke("loadGunSound", 1f);
        AirGunCapacity = PreferenceManager.getAirGunCapacity(GunSelected);
        AirGunReloadtime = 2f;
        fireMaterialId = GunSelected+1;
        
        mBulletDamage = PreferenceManager.getAirGunDamage(GunSelected);
        if (!overrideStability)
        {
            maxStabilityOffset = 5f * (1 - (PreferenceManager.getAirGunStability(GunSelected) / 100f));
        }

        CalculateZoomMin(GunSelected);

        rateOfFire = PreferenceManager.getAirGunRateOfFire(GunSelected);
        // Exactly one of GunsSection[0..23] ends up active, so the array needs at least 24
        // entries.
        for (int i = 0; i < 24; i++)
        {
            if (i == GunSelected)
            {
                GunsSection[i].SetActive(true);
                if (!isSpecialGun(i))
                    Left = GunsAnimators[i];
            }
            else
            {
                GunsSection[i].SetActive(false);
            }
        }

        // Update muzzle flash
        if (MuzzleFlash[GunSelected] != null)
        {
            // When the selected gun has no muzzle flash, currentMuzzle keeps whatever it held
            // before.
            currentMuzzle = MuzzleFlash[GunSelected];
        }
        setGunsFiringRate();
    }

    /// <summary>
    /// Shows the muzzle flash for 0.05 s of scaled time.
    /// </summary>
    IEnumerator animateMuzzle()
    {
        currentMuzzle.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        currentMuzzle.SetActive(false);
    }

    public void updateGunAndRate()
    {

    }

    /// <summary>
    /// Re-arms firing and subscribes OnDrag. OnDisable removes the handler so re-enabling does not
    /// add it twice.
    /// </summary>
    void OnEnable()
    {
        canFire = true;
        drag.OnGesture += OnDrag;
    }

    void OnDisable()
    {
        drag.OnGesture -= OnDrag;
    }
    bool isTweening = false;
    /// <summary>
    /// Sways the scope parent over 5 s using estimated unscaled time, so slow motion does not slow
    /// the sway. Update starts a new sway with fresh random amplitudes each time one completes.
    /// With defaults min 0, max 5 and Stability 0.5, the first axis ranges from 0.5 to 4.5 before
    /// the sine factor.
    /// </summary>
    void ShakeZoom()
    {
        isTweening = true;
        LeanTween.rotateLocal(CameraParent,
            new Vector2(Mathf.Sin(Time.time * 0.5f) * Random.Range(minStabilityOffset + Stability, maxStabilityOffset - Stability),
                Mathf.Sin(Time.time * 0.5f) * Random.Range(minStabilityOffset, maxStabilityOffset)),
            5f)
            .setOnComplete(ShakeDone)
            .setEase(LeanTweenType.easeInOutCubic)
            .setUseEstimatedTime(true);
    }

    void ShakeDone()
    {
        isTweening = false;
    }
    /// <summary>
    /// The space key mirrors the on-screen button. fDown makes the key release call onUp only after
    /// a key press.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            onDown();
            fDown = true;
        }

        if (fDown && Input.GetKeyUp(KeyCode.Space))
        {
            onUp();

            fDown = false;
        }

        if(isZoomed)
        {
            // Eases toward the zoomed view. With minFOV 15, maxFOV 40 and zoomLevel 0.1, the
            // target is 25 * 0.1 + 15 = 17.5. SloMoScale cancels the smaller deltaTime during slow
            // motion.
            camera.fieldOfView =
                Mathf.Lerp(camera.fieldOfView, (maxFOV - minFOV) * zoomLevel + minFOV, Time.deltaTime * SloMoScale * 2f);
        }

        // Zooming out while a sway is running cancels the tween so the scope parent stops moving.
        if (isZoomed && !isTweening)
        {
            ShakeZoom();
        }
        else if (!isZoomed && isTweening)
        {
            LeanTween.cancel(CameraParent);
            isTweening = false;
        }

        // Firing is skipped while paused or while movement is disabled, even if the button is
        // held.
        if (isPressed)
        {
            if (Methods.isPaused())
            {
                return;
            }
            if (isMovementDisabled)
            {
                return;
            }
            
            OnTap();
        }

        if (Input.GetMouseButtonUp(0))
        {
        }
       
    }

    /// <summary>
    /// Each wait is divided by SloMoScale, so at timeScale 0.1 and SloMoScale 10 the first wait is
    /// 0.01 scaled seconds, still 0.1 real seconds.
    /// </summary>
    IEnumerator OnScopeViewActive()
    {
        yield return new WaitForSeconds(0.1f / SloMoScale);
        isZoomed = true;
        yield return new WaitForSeconds(0.3f / SloMoScale);
        Guns.transform.localPosition = new Vector3(0, -40, -0.96f);
        SkinnedMeshRenderer model = _SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>();
        model.enabled = false;
        
        // Lowers the gun rig to y -40, keeping its rest x and z, and hides the arm model so only
        // the scope overlay shows.
        Vector3 pos = orignalPosBeforeAnim;
        pos.y = -40;
        
        Guns.transform.localPosition = pos;
        currentSensitivity = zoomSensitivity;
        Constants.ZoomPressed = true;
        hud.aim.SetActive(false);
        hud.zoomScope.SetActive(true);
    }

    /// <summary>
    /// Leaving the scope reverses each change OnScopeViewActive made. Entering starts the aim pose
    /// and delegates the delayed scope switch to ToggleZoomOld.
    /// </summary>
    void ToggleZoom()
    {
        if (isZoomed)
        {
            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
            {
                FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceElimination();
            }

            SkinnedMeshRenderer model = _SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>();
            model.enabled = true;

            Guns.transform.localPosition = orignalPosBeforeAnim;
            currentSensitivity = noZoomSensitivity;
            isZoomed = false;
            camera.fieldOfView = defaultFOV;
            hud.aim.SetActive(true);
            hud.zoomScope.SetActive(false);
            // Once no enemies remain, the Aim pose is left on.
            if (LMC.g_enemyUnitsRemaining > 0)
				_SniperAnimator.SetBool("Aim", false);
        }
        else
        {
            _SniperAnimator.SetBool("Aim", true);
            ToggleZoomOld();
        }
    }

    /// <summary>
    /// Only the not-zoomed branch does anything. The scope view is started as a coroutine by name.
    /// </summary>
    void ToggleZoomOld()
    {
        if (isZoomed)
        {
            
        }
        else
        {
            if (!Constants.SNIPER_3D_GAMEPLAY_TUTORIAL){
                FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomScope();
            }
            StartCoroutine("OnScopeViewActive");
        }
    }

    public void SlowThenStopGuns()
    {
    }

    bool fDown = false;
    /// <summary>
    /// Sprite 17 is the pressed button look and onUp's 18 the released one. The shot itself is
    /// fired from Update through OnTap while isPressed is set.
    /// </summary>
    public void onDown()
    {
        FireButton[0].SetSprite(17);
        FireButton[1].SetSprite(17);
        isPressed = true;
        if (!isZoomed)
        {
            _SniperAnimator.SetTrigger("Fire");
        }
        else
        {
            // The scope recoil plays only while more than one enemy remains.
            if (LMC.g_enemyUnitsRemaining > 1)
                hud.RecoilScope();
        }
		if (!canFire)
			return;
        
    }

    public void onUp()
    {
        if (isSpecialGun(GunSelected))
        {
            if (!loading)
            {
                specialGunAnimationStop(GunSelected);
            }

        }
        else
        {
            Left.SetBool("FireUP", true);
            Left.SetBool("FireDown", false);
        }
        FireButton[0].SetSprite(18);
        FireButton[1].SetSprite(18);
		isTouchOver = true;
        isPressed = false;
    }

    /// <summary>
    /// Maps the special gun ids 8–11 and 20–23 to SGAnimation slots 0–7, so id 21 gives slot 5. Any
    /// other id falls back to slot 0.
    /// </summary>
    void specialGunAnimationPlay(int id)
    {
        int index = 0;
        switch (id)
        {
            case 8: index = 0; break;
            case 9: index = 1; break;
            case 10: index = 2; break;
            case 11: index = 3; break;
            case 20: index = 4; break;
            case 21: index = 5; break;
            case 22: index = 6; break;
            case 23: index = 7; break;
        }
        SGAnimation[index].playAnim(SpecialGunAnimScript.GunState.Fire);
    }

    /// <summary>
    /// Same id-to-slot mapping as specialGunAnimationPlay, playing the Stop state.
    /// </summary>
    void specialGunAnimationStop(int id)
    {
        int index = 0;
        switch (id)
        {
            case 8: index = 0; break;
            case 9: index = 1; break;
            case 10: index = 2; break;
            case 11: index = 3; break;
            case 20: index = 4; break;
            case 21: index = 5; break;
            case 22: index = 6; break;
            case 23: index = 7; break;
        }
        SGAnimation[index].playAnim(SpecialGunAnimScript.GunState.Stop);
    }

    /// <summary>
    /// Same id-to-slot mapping, playing the Reload state.
    /// </summary>
    void specialGunAnimationReload(int id)
    {
        int index = 0;
        switch (id)
        {
            case 8: index = 0; break;
            case 9: index = 1; break;
            case 10: index = 2; break;
            case 11: index = 3; break;
            case 20: index = 4; break;
            case 21: index = 5; break;
            case 22: index = 6; break;
            case 23: index = 7; break;
        }
        SGAnimation[index].playAnim(SpecialGunAnimScript.GunState.Reload);
    }


    void setGunsFiringRate()
    {
        float rateOfFire = getAirgunRate(CurrentGun); //0-100
        if (rateOfFire < 90)
            FIRE_RATE = 1f - (float)(rateOfFire * 0.01);
        else
            FIRE_RATE = 0.1f;
        FIRE_RATE = BLOODSPLAT_DISABLE_TIME;
    }


    /// <summary>
    /// Splits the shot cycle in two, each half divided by SloMoScale. The first half ends the fire
    /// animation and the second re-enables canFire for the next OnTap.
    /// </summary>
    IEnumerator enableFireWRTRateOfFire(float rof)
    {
        yield return new WaitForSeconds(rof / (2f * SloMoScale));

        if (isSpecialGun(GunSelected))
        {
            if (!loading)
            {
                specialGunAnimationStop(GunSelected);
            }
        }
        else
        {

            Left.SetBool("FireUP", true);
            Left.SetBool("FireDown", false);
        }

        yield return new WaitForSeconds(rof / (2f * SloMoScale));
        canFire = true;
    }

    IEnumerator drawNow()
    {
        int i = 0;
        while (i < 5)
            bullets[i++].gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        while (Count < 5)
        {
            bullets[Count++].gameObject.SetActive(false);
            if (Count == 5)
                yield return true;
            yield return new WaitForSeconds(AirGunReloadtime / 5f);
        }
    }

    IEnumerator reloadEffectRoutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
            reloadText.SetActive(!reloadText.activeSelf);
        }
    }

    /// <summary>
    /// Waits AirGunReloadtime, then clears the shared Bullet_Fired counter so OnTap's capacity
    /// check passes again. If OnTap forced the scope closed for this reload, it reopens it.
    /// </summary>
    IEnumerator reloadBullets()
    {
        Methods.playSound(shellSound);
        _SniperAnimator.SetTrigger("Reload");
        loading = true;
        yield return new WaitForSeconds(AirGunReloadtime);
        Constants.Bullet_Fired = 0;
        loading = false;
        Count = 0;
        if (ZoomBack)
        {
            ZoomBack = false;
            ToggleZoom();
        }
        reloadText.SetActive(false);
        gunCapacity.text = "/"+AirGunCapacity.ToString();
        gunBullets.text = AirGunCapacity.ToString();
    }

    void playReloadSound()
    {
        // These ranges use the 0-based GunSelected; the last pair is isSpecialGun's.
        if ((GunSelected >= 0 && GunSelected <= 3) || (GunSelected >= 12 && GunSelected <= 15))
        {
            // Started by name, so the reload sound plays one second after the reload begins.
            StartCoroutine("PlayDelayedReloadSound");
        }
        else if ((GunSelected >= 4 && GunSelected <= 7) || (GunSelected >= 16 && GunSelected <= 19))
        {
            Methods.playSound(Constants.getAudioFromContainer("AutoReload"));
        }
        else if ((GunSelected >= 8 && GunSelected <= 11) || (GunSelected >= 20 && GunSelected <= 23))
        {
            Methods.playSound(Constants.getAudioFromContainer("SniperReload"));
        }
    }

    /// <summary>
    /// While the tutorial flag is set, raycasts every 0.1 s and shows the civilian warning only
    /// when an enemy or Head under the crosshair is a civilian. Otherwise it runs TutorialAim and
    /// exits. The loop has no exit of its own and runs until the component's coroutines are
    /// stopped.
    /// </summary>
    private IEnumerator WarnCivilianAim()
    {
        var Break = false;

        if(!Constants.SNIPER_3D_GAMEPLAY_TUTORIAL){
            StartCoroutine(TutorialAim());
            Break = true;
        }

        while (!Break)
        {
            if (Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
            {
                if (hit.collider.gameObject.name.Equals("Head") || hit.transform.tag.Equals("enemy"))
                {
                    EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();

                    if (enemy.isCivilian)
                    {
                        hud.ShowCivilianWarning(true);
                    }
                    else
                    {
                        hud.ShowCivilianWarning(false);
                    }
                }
                else
                {
                    hud.ShowCivilianWarning(false);
                }
            }
            else
            {
                hud.ShowCivilianWarning(false);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// RaycastAll passes through blockers, so a TutorialEnemy behind other geometry still counts.
    /// The loop ends after the first match has forced the zoom button.
    /// </summary>
    private IEnumerator TutorialAim(){
        var Break = false;

        while (!Break)
        {
            var hits = Physics.RaycastAll(bulletCastPoint.position, transform.forward);
            foreach (var hit in hits)
            {
                if (hit.collider.tag.Equals("TutorialEnemy"))
                {
                    FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();
                    Break = true;
                    break;
                }

            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    IEnumerator PlayDelayedReloadSound()
    {
        yield return new WaitForSeconds(1f);
        Methods.playSound(Constants.getAudioFromContainer("SniperReload"));
    }

    /// <summary>
    /// Fires one shot when ammo remains and canFire allows it: animation, shell, fire-rate timer,
    /// counter, effects, sound and the hit raycast. With capacity 5 and Bullet_Fired at 5, the else
    /// branch starts a reload instead.
    /// </summary>
    public void OnTap()
    {
        if (AirGunCapacity > Constants.Bullet_Fired)
        {

            if (canFire)
            {
                isDown = true;
                canFire = false;

                if (isSpecialGun(GunSelected))
                {
                    if (!loading)
                    {
                        specialGunAnimationPlay(GunSelected);
                    }

                }
                else
                {
                    if (Left.GetBool("FireUP"))
                    {
                        Left.SetBool("FireUP", false);
                    }
                    Left.SetBool("FireDown", true);

                    // Only non-special guns eject a shell.
                    PoolHandler.Instance.spawnShell(shellTransform.position);
                }
                StartCoroutine(enableFireWRTRateOfFire(rateOfFire));

                Constants.Bullet_Fired++;

                if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                {
                    FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
                }

                if (currentMuzzle != null)
                {
                    StartCoroutine(animateMuzzle());
                }

                if (fireEffectTransform[GunSelected] != null)
                {
                    PoolHandler.Instance.spawnFireEffect(fireEffectTransform[GunSelected].transform.position,
                        fireEffectTransform[GunSelected].transform.eulerAngles, GunSelected % 4);
                }

                Methods.playPoolSound(currentGunSound);
                // Remaining ammo, so capacity 5 after two shots shows 3.
                gunBullets.text = (AirGunCapacity - Constants.Bullet_Fired).ToString();
                if (Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
                {
                    // A hit on a collider named Head deals double damage. Civilians flag a player
                    // kill before damage is applied.
                    if (hit.collider.gameObject.name.Equals("Head"))
                    {
                        Constants.HeadShots++;
                        hud.ShowHeadShot();

                        EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();

                        if(enemy.isCivilian)
                        {
                            Constants.IsKilledByPlayer = true;
                        }
                        // When setDamage reports true and the target is a non-civilian soldier,
                        // PlayKillShot decides between the final kill cinematic and a blood splat.
                        // Otherwise soldiers get a pooled splat at the hit point.
                        if (enemy.setDamage(mBulletDamage * 2, bulletCastPoint.position))
                        {
                            if (enemy.isSoldier && !enemy.isCivilian)
                            {
                                if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                                {
                                    FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
                                }

                                PlayKillShot(hit, enemy);
                            }
                        }
                        else
                        {
                            animateBloodSplat(hit.point, enemy.isSoldier);
                        }
                    }

                    // Firing-range dummies take the hit by tag through the FiringRangeDummy on
                    // their parent.
                    if (hit.transform.tag.Equals("DummyHead") || hit.transform.tag.Equals("DummyBase"))
                    {
                        Debug.Log(hit.transform.tag);
                        hit.transform.parent.GetComponent<FiringRangeDummy>().OnHit(hit.transform.tag);
                    }
                    // Body hits use the tag rather than the collider name and deal normal damage.
                    if ((hit.transform.tag.Equals("enemy")))
                    {
                        EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();

                        if(enemy.isCivilian)
                        {
                            Constants.IsKilledByPlayer = true;
                        }


                        if (enemy.setDamage(mBulletDamage, bulletCastPoint.position))
                        {
                            if (enemy.isSoldier && !enemy.isCivilian)
                            {
                                PlayKillShot(hit, enemy);

                                if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                                {
                                    FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
                                }
                            }
                        }
                        else
                        {
                            animateBloodSplat(hit.point, enemy.isSoldier);
                        }
                    }
                }
            
            }
        }
        else
        {
            // Starts the reload only once per loading period. When zoomed, it closes the scope and
            // sets ZoomBack so reloadBullets reopens it.
            if (!loading)
            {
                StartCoroutine(drawNow());
                StartCoroutine("reloadBullets");
                playReloadSound();
                if (isZoomed)
                {
                    ToggleZoom();
                    ZoomBack = true;
                }
                if (isSpecialGun(GunSelected))
                {
                    specialGunAnimationReload(GunSelected);
                }
            }

        }
    }

    public void showGuns()
    {
        Guns.SetActive(true);
    }

    /// <summary>
    /// Only soldiers get a pooled splat.
    /// </summary>
    void animateBloodSplat(Vector3 pos, bool isSoldier)
    {
		if(isSoldier){
            PoolHandler.Instance.showSplat(pos);
		}
    }

    IEnumerator disableBloodSplat()
    {
        yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
        BloodSplat.SetActive(false);
    }

    IEnumerator StopBarrel()
    {
        yield return new WaitForSeconds(0.5f);
    }

    IEnumerator SlowBarrel()
    {
        yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
    }

    /// <summary>
    /// Multiplying by SloMoScale keeps turn speed the same in slow motion. A 20 px drag at
    /// deltaTime 0.016 and sensitivity 1 turns 0.32 degrees, and at timeScale 0.1 it becomes 20 *
    /// 0.0016 * 10, the same amount.
    /// </summary>
    void OnDrag(DragGesture gesture)
    {
        if (Methods.isPaused())
        {
            return;
        }
		if (isMovementDisabled)
		{
			return;
		}
		isTouchOver = false;
		if (axes == RotationAxes.MouseXAndY)
		{
            // In slider mode a vertical drag rotates the scope slider about z within its low and
            // top limits and updates the zoom level, without turning the camera.
            if (isZoomSlider)
            {
                tempY = gesture.DeltaMove.y * (Time.deltaTime * SloMoScale * scopeSlider.rotTol);
                float lerped = scopeSlider.transform.localRotation.eulerAngles.z + tempY;
                lerped = Mathf.Clamp(lerped, scopeSlider.lowZRot, scopeSlider.topZRot);
                scopeSlider.transform.localRotation = Quaternion.Euler(0, 0, lerped);
                scopeSlider.UpdateZoomLevel();
                
                
                return;
            }
            
            if (MovementTutorialOverride)
                return;
            
            tempX = gesture.DeltaMove.x * (Time.deltaTime * SloMoScale * currentSensitivity);
            tempY = gesture.DeltaMove.y * (Time.deltaTime * SloMoScale * currentSensitivity);

            rotationX += tempX;
            rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

            rotationY += tempY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
			// Pitch is negated so that a positive rotationY turns the view upward.
			Vector3 r = new Vector3 (-rotationY, rotationX, 0);
			
            transform.localEulerAngles = r;
		}
    }

    public void disableFireControl()
    {
        canFire = false;
    }

    public void enableFireControl()
    {
        canFire = true;
    }

	/// <summary>
	/// Only ids 1 to 4 have a stored rate. Any other id returns -1.
	/// </summary>
	public int getAirgunRate(int id)
    {
        if (id == 1) return PreferenceManager.getAirGunRate1();
        else if (id == 2) return PreferenceManager.getAirGunRate2();
        else if (id == 3) return PreferenceManager.getAirGunRate3();
        else if (id == 4) return PreferenceManager.getAirGunRate4();
        else return -1;
    }
	
	public void resetRotations()
	{
		rotationX = rotationY = 0;
	}

	/// <summary>
	/// gunSounds holds two entries per 1-based gun, so gun 3 uses indexes 4 and 5.
	/// </summary>
	public void setSound(int selectedGun)
	{
		selectedGun--;
		cg1Sound = gunSounds[selectedGun * 2];
		cg2Sound = gunSounds[selectedGun * 2 + 1];
    }
    /// <summary>
    /// With no enemies left, this kill plays the cinematic: close the scope, stop every coroutine
    /// on this component including slow motion and the aim checks, reset time, hide the HUD and run
    /// killShot. Otherwise it attaches a pooled blood splat to the enemy at hit.point.
    /// </summary>
    public void PlayKillShot(RaycastHit pos, EnemyScript enemy)
	{
		if(LMC.g_enemyUnitsRemaining < 1)
		{
			if(isZoomed)
			{
				ToggleZoom();
			}
	        StopAllCoroutines();
			
			// Resets both values together so later waits divided by SloMoScale use normal time.
			Time.timeScale = SloMoScale = 1f;
	        Material[] m = GetComponentInChildren<SkinnedMeshRenderer>().materials;
	        m[0].color = new Color(255, 255, 255, 255);
	        Player.GetComponent<PlayerScript>().BloodSplat.gameObject.SetActive(false);
	        this.enemy = enemy;
            if (enemy.GetComponent<Sniper3DClimberZombie>() == null)
            {
                enemy.GetComponent<ModelAnimatorScript>().playAnim(ANIMSTATES.Infantry.IDLE);
            }

	        hud.gameItems.SetActive(false);
	        hud.hudItems.SetActive(false);
			StartCoroutine(killShot(pos));
            hud.hudItems.SetActive(false);
		}
		else
		{
			BloodSplatScript bl = PoolHandler.Instance.CreateSplat(hit.point);
			bl.transform.parent = enemy.transform;
			bl.gameObject.SetActive(true);
			bl.playSplat();
		}

	}

    /// <summary>
    /// Moves blur.blurAmount linearly from one value to another over time scaled seconds, one step
    /// per frame.
    /// </summary>
    IEnumerator LerpBlur(MotionBlur blur, float from, float to, float time) 
    {
        float timer = 0f;
        while(timer < time)
        {
            timer += Time.deltaTime;
            blur.blurAmount = Mathf.Lerp(from, to, timer / time);
            yield return new WaitForEndOfFrame();
        }
    }

	/// <summary>
	/// Slow-motion bullet cam. The cannon hierarchy moves to layer 31, time nearly freezes, and the
	/// bullet tweens toward the hit point over 6 estimated real seconds regardless of timeScale.
	/// The loops raise timeScale as the bullet travels. When it is within 1 unit, the enemy dies
	/// and the splat plays, then time returns to normal.
	/// </summary>
	IEnumerator killShot(RaycastHit hit)
	{
	    if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
	    {
            Constants.EventTutorialString += ":TapFire2";
            Constants.LogGAEvent(Constants.EventTutorialString);
	    }
        MotionBlur blur = FindObjectOfType<MotionBlur>();
        Sniper3DCannonEmitPoint cannonEmission = FindObjectOfType<Sniper3DCannonEmitPoint>();
        cannonEmission.SetCannonEmitPoint();

        Transform[] hierarchyNodes = cannonEmission.transform.parent.GetComponentsInChildren<Transform>();
        foreach (Transform child in hierarchyNodes)
        {
            child.gameObject.layer = 31;
        }

        // Constants.DontPause is set for the whole cinematic and cleared at the end.
        Time.timeScale = 0.005f;
        Constants.DontPause = true;
		Vector3 pos = new Vector3(hit.point.x,hit.point.y+0.1f,hit.point.z);
		Vector3 origPos = killShotBullet.transform.position;
        
        killShotBullet.SetActive(true);

		KillShotCamera.Play (KillShotAnimations [UnityEngine.Random.Range (0, KillShotAnimations.Length)]);
        Transform fireBurst = killShotBullet.transform.FindChild("Fire Burst");
        fireBurst.parent = killShotBullet.transform.parent;

        yield return new WaitForSeconds(0.005f);
		LeanTween.move(killShotBullet,pos,6f).setOnComplete(killShotAnimFinish).useEstimatedTime = true;
        
        Time.timeScale = 0.01f;
		
		Vector3 initialEulers = enemy.transform.rotation.eulerAngles;
		float stopWatch = 0f;
		// For a 90-unit flight this is 30, so the first loop ends when two thirds of the distance
		// is covered. Meanwhile each frame adds its scaled deltaTime to timeScale.
		float OneThirdDistance = Vector3.Distance(killShotBullet.transform.position,pos)/3;
		BloodSplatScript bl = PoolHandler.Instance.CreateSplat(pos);
		bl.transform.parent = enemy.transform;
		bool isClimber = (enemy.GetComponent<Sniper3DClimberZombie>() != null);
		while (Vector3.Distance(killShotBullet.transform.position,pos) > OneThirdDistance) 
		{
			stopWatch += Time.deltaTime;
            yield return null;
            Time.timeScale += Time.deltaTime;
		}
        killshotParticle.gameObject.SetActive(false);
        // Ramps by 0.24 per frame, 0.01 → 0.25 → 0.49 → 0.73 → 0.97, and the line after the loop
        // sets exactly 0.75.
        while (Time.timeScale < 0.75f)
        {
            Time.timeScale += 0.24f;
            yield return null;
        }
        Time.timeScale = 0.75f;
		while (Vector3.Distance(killShotBullet.transform.position,pos) > 1f) 
		{
			stopWatch += Time.deltaTime;
            yield return null;
		}
        enemy.playDeathAnimation();
        if(blur != null)
        {
            blur.blurAmount = 0f;
        }
		bl.gameObject.SetActive(true);
		bl.playSplat();
		killshotShell.gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
		// timeScale 0.1 makes the 0.1 s wait last about one real second before normal speed
		// returns.
		Time.timeScale = 0.1f;
		yield return new WaitForSeconds(0.1f);
        Time.timeScale = 1f;
        Constants.DontPause = false;
	}

    /// <summary>
    /// Completion callback of the kill-shot bullet tween.
    /// </summary>
    void killShotAnimFinish()
    {
        waiting = false;
    }

    /// <summary>
    /// Two-step begin. When updateGun forced the promo gun, the first press only closes the promo
    /// panel and reopens the mission dialog. The next press draws the gun, enables movement, shows
    /// the HUD and logs the mission start.
    /// </summary>
    public void OnBeginPressed()
    {
        if (Constants.DoubleFoldBegin)
        {
            promoPanel.gameObject.SetActive(false);
            Constants.DoubleFoldBegin = false;
            FindObjectOfType<HudScript>().ShowMissionDetailDialog(true);
        }
        else
        {
            _SniperAnimator.SetTrigger("DrawGun");
            if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()){
                FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceDrag();
            }
            Constants.BeginPressed = false;
            Constants.BeginPressed = true;
            isMovementDisabled = false;

            if (PreferenceManager.getStoreTutorialShown() && Constants.Selected_Level == 1)
            {
            }
            // The tutorial panel appears while any one of the three tutorial flags is still unset.
            if (!PreferenceManager.getStoreTutorialShown() || !PreferenceManager.getLevel5TutorialShowin() || !PreferenceManager.getLevel3TutorialShowin())
                hud.TutorialPanel.SetActive(true);
            else
                hud.TutorialPanel.SetActive(false);
            beginScreen.SetActive(false);
            hud.hudItems.SetActive(true);
            hud.gameItems.SetActive(true);
            hud.updateHUD();

            Constants.AppendIfContainsAndLog(ref Constants.EventTutorialString, ":Begin", "Welcome");
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Begin", ":Play");
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":PlayArea", ":Play");

            // Logs "{LevelType}:Mission{n}:Begin" with n = Selected_Level - 1, so level 3 logs
            // Mission2. Survival leaves n empty.
            Constants.LogGAEvent(string.Format("{0}:Mission{1}:Begin", Constants.LevelType, Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()) ? string.Empty : (Constants.Selected_Level - 1).ToString() ));
        }
	}

    /// <summary>
    /// Takes the 0-based GunSelected index. These eight ids play through SGAnimation instead of the
    /// Left animator.
    /// </summary>
    public bool isSpecialGun(int gunId)
    {
        return gunId == 8 || gunId == 9 || gunId == 10 || gunId == 11 || gunId == 20 || gunId == 21 || gunId == 22 || gunId == 23;
    }

    /// <summary>
    /// Looks up the pooled sound named after the 1-based gun, for example "Gun3".
    /// </summary>
    void loadGunSound()
    {
        poolingSystem = PoolingSystem.Instance;
        currentGunSound = poolingSystem.InstantiateAPS("Gun" + CurrentGun);
    }

	/// <summary>
	/// Pushes with a horizontal impulse of 100 along the view direction. A hit on a jointed body
	/// part pushes that part's rigidbody, and anything else pushes the first rigidbody found under
	/// ragDoll.
	/// </summary>
	public void PerformRaycast(GameObject ragDoll)
	{
        if (Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
		{
			Vector3 dir = transform.forward;
			dir = new Vector3(dir.x, 0, dir.z);
            if (hit.collider.gameObject.GetComponent<CharacterJoint>())
            {
                hit.rigidbody.AddForce(dir * 100, ForceMode.Impulse);
            }
			
			else
			{
				ragDoll.GetComponentInChildren<Rigidbody>().AddForce(dir * 100, ForceMode.Impulse);
			}
		}
	}

    /// <summary>
    /// The player animator switches to unscaled time so it keeps full speed. SloMoScale 10 is the
    /// inverse of timeScale 0.1.
    /// </summary>
    public void StartSloMo()
    {
        _SniperAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
        Time.timeScale = 0.1f;
        SloMoScale = 10f;
        StartCoroutine("ConsumeSloMo");
    }

    /// <summary>
    /// Multiplying scaled deltaTime by SloMoScale counts real seconds, so the 10 s meter drains in
    /// about 10 real seconds while the HUD bar shrinks from 1 to 0.
    /// </summary>
    IEnumerator ConsumeSloMo()
    {
        float timer = SloMoTime;
        while(timer > 0f)
        {
            timer -= Time.deltaTime * SloMoScale;
            hud.BreatherBar.localScale = new Vector3(Mathf.Clamp(timer / SloMoTime, 0f, 1f), 1f, 1f);
            yield return new WaitForEndOfFrame();
        }
        StopSloMo();
    }

    /// <summary>
    /// Refills the bar over SloMoRefillTime, then lets the HUD offer slow motion again.
    /// </summary>
    IEnumerator RefillSloMo()
    {
        float timer = 0f;
        while (timer < SloMoRefillTime)
        {
            timer += Time.deltaTime * SloMoScale;
            hud.BreatherBar.localScale = new Vector3(Mathf.Clamp(timer / SloMoRefillTime, 0f, 1f), 1f, 1f);
            yield return new WaitForEndOfFrame();
        }
        hud.AllowSloMo();
    }

    /// <summary>
    /// Restores normal time and starts the refill by name.
    /// </summary>
    public void StopSloMo()
    {
        _SniperAnimator.updateMode = AnimatorUpdateMode.Normal;
        Time.timeScale = 1f;
        SloMoScale = 1f;
        StartCoroutine("RefillSloMo");
    }
	
	public DragonsSceneBehaviour dragonsController;

    public GameObject beginScreen;
    public GameObject beginScreenCamera;

    public TextMesh beginScreenObjective;

    public AnimateTweenUsingPositionArray Fire1;
    public AnimateTweenUsingPositionArray Fire2;

    public AnimateTweenUsingPositionArray ZoomButton;

    /// <summary>
    /// 1 at normal speed and 10 during slow motion. Waits divide by it and drag and zoom speeds
    /// multiply by it.
    /// </summary>
    float SloMoScale = 1f;
    float SloMoTime = 10f;
    float SloMoRefillTime = 10f;

    public TextMesh gunCapacity;
    public TextMesh gunBullets;
    public SpecialGunAnimScript[] SGAnimation;
    public TextMesh d2txt;

    int totalEnemyCount;
    public Transform shellTransform;
    public GameObject[] MuzzleFlash;
    GameObject currentMuzzle;
    public GameObject[] fireEffectTransform;

    public GameObject killshotShell;
    public GameObject killshotParticle;
    public GameObject promoPanel;
    public bool MovementTutorialOverride;

    public Animation KillShotCamera;
    /// <summary>
    /// Random.Range with int bounds excludes the upper one, so one of the three clips is picked.
    /// </summary>
    string[] KillShotAnimations = new string[3] { "KillshotCamera", "KillshotCamera 1", "KillshotCamera 2" };
    /// <summary>
    /// 0-based gun index into GunsSection, MuzzleFlash, fireEffectTransform and the
    /// PreferenceManager getters.
    /// </summary>
    int GunSelected;

    bool waiting = true;
	Vector3 orignalPosBeforeAnim;

    #region KillShot Variables

    bool found = false;
    /// <summary>
    /// Set when OnTap closes the scope to reload. reloadBullets reopens the scope and clears it.
    /// </summary>
    bool ZoomBack = false;

    public GameObject killShotBullet;
    EnemyScript enemy;
	#endregion

    private PoolingSystem poolingSystem;
	private GameObject currentGunSound;
}
