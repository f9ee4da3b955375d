/*
 * Runs the player's car through a run: spawning and fitting the chosen car, raising speed each
 * frame, scoring, burning gas, speed milestones, damage, and the crash-and-respawn cycle. Start
 * instantiates the saved prefab, applies saved paint, rims, spoilers and neon, resets the static
 * Score and the Nitro store, and places the car on the road. Update adds to Speed in bands while
 * IsAlive holds, adds Speed/50 to the score, burns gas and checks milestones that set the chest
 * multiplier and the stars. Setting damage to 1 or more starts DestroyAndCreate, or
 * DestroyAtCareer in career levels. That routine freezes the run, shows the end menu and waits for
 * Respawn or Quit. Alongside it are wheel suspension, car smoke, debug speed and nitro buttons,
 * and a spring follower.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

// this script allow to control the main player. 

public class PlayerManager : SingletonBehaviour<PlayerManager>
{
    /// <summary>
    /// This is replaced by the Parametrs component of each new car in SetUpPlayer.
    /// readCarPrefabSettings then adds the paint bonus to its damageResistance, so the bonus
    /// applies once per spawned car.
    /// </summary>
    public Parametrs _parametrs;

	// Player prefab
	public GameObject carPrefab;

	// Alert - score message
	public GameObject allerter;

	// Audio source for car
	public AudioSource EngineSound;
    public AudioSource Tires;

    /// <summary>
    /// Goes up once for each DestroyAndCreate run that gets past its killed guard.
    /// </summary>
    public int number_of_saveMeUsed;

    /// <summary>
    /// Instantiated at the crash position to take the place of the live car while the end menu is
    /// shown.
    /// </summary>
    public GameObject carDummyPrefab;

    // current player car
    [HideInInspector]
    public GameObject player;

    /// <summary>
    /// This is looked up on every access, so it always refers to whatever object player holds at
    /// that moment. DestroyAndCreate relies on this: it calls setDeath once on the crashed car and
    /// once again after player becomes the dummy.
    /// </summary>
    public CarMovement carMovement
    {
        get { return player.GetComponent<CarMovement>(); }
    }

    public CarCollisions carCollisions
    {
        get { return player.GetComponent<CarCollisions>(); }
    }

    // S #1 score
    public class Score
    {
        /// <summary>
        /// Score is static and kept as a double, so the small fractional amounts added every frame
        /// accumulate. value truncates the total to an int.
        /// </summary>
        static private double _Score;
        static public int Multiplier = 1;
        static public bool collected = false;

        /// <summary>
        /// Worked example: Multiplier 4, ability 3 value 2 and doublePack 1 give 4 × 2 × (1+1) = 16
        /// per chest.
        /// </summary>
        static public int ChestMultiplier { get {
                return Multiplier * GameSettings.abilities[3].currentVal() * (1+GameSettings.doublePack); 
            } }

        static public int value
        {
            get { return (int)_Score; }
        }

        /// <summary>
        /// Update calls this every frame with Speed/50. At Speed 40 that adds 0.8 per frame.
        /// </summary>
        static public void AddVelocityScore(float value)
        {
            _Score += value;
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateScore();
        }

        /// <summary>
        /// The multiplier is reset together with the score, so milestone multipliers from the last
        /// run do not carry into the next one. collected is left as it is.
        /// </summary>
        static public void ClearScore()
        {
            _Score = 0;
            Multiplier = 1;
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateScore();
        }

        /// <summary>
        /// The score grows by _value × ChestMultiplier. With the default _value of 1 and a
        /// multiplier of 16, one chest adds 16.
        /// </summary>
        static public void AddChestScore(int _value = 1)
        {
            Debug.Log("DOUBLE PACK : " + Multiplier + " " + GameSettings.abilities[3].currentVal() );
            _Score += _value * ChestMultiplier;
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateScore();
            collected = true;
        }
    }

    // S - nitro
    public class __Nitro
    {
        /// <summary>
        /// Nitro is held as a float so that burn can take off fractional amounts each frame.
        /// addNitro clamps it to boostCapacity.
        /// </summary>
        float _Nitro;
        // boost capacity
        public int boostCapacity;

        public void clearNitro()
        {
            _Nitro = 0;
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateBoost();
        }

        // set number of boosts
        public void setCapacity(int val)
        {
            boostCapacity = val;
        }

        // add boost nitro

        public void addNitro(int _val = 1)
        {
            // The total is clamped to the capacity, then mirrored, rounded, into
            // GameSettings.nitro. Example: capacity 3 and a current 2.6, plus 1, gives 3.6,
            // clamped to 3. Unlike clearNitro and burn, this method does not call UpdateBoost.
            _Nitro += _val;

            if (_Nitro > boostCapacity)
                _Nitro = boostCapacity;

            GameSettings.nitro = (int)(_Nitro + 0.5f);
        }

        // get number of boosts
        public float getNitro()
        {
            return _Nitro;
        }

        // burn delta of boost
        public void burn(float delta)
        {
            // The burn rate comes from the current car's Parametrs. Example: turboBurning 0.5 and
            // delta 0.02 take 0.01 off per call. Anything below 0.01 snaps to 0, so isEmpty and
            // the stored value agree.
            _Nitro -= SingletonBehaviour<PlayerManager>.instance._parametrs.turboBurning * delta;

            if (isEmpty)
                _Nitro = 0;

            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateBoost();
        }

        // return true if boost is empty
        public bool isEmpty
        {
            get
            {
                return _Nitro < 0.01f;
            }
        }
    }

    // damage to car - private access
    #region Damage

    float _damage = 0;

    /// <summary>
    /// Three cases. A value of 1 or more clamps damage to 1 and starts a crash. A value of 0 or
    /// less resets damage quietly. A value in between stores it, with a camera shake only if the
    /// value rose. Vibration follows when the flag is set, which happens in the non-career crash
    /// case and in every in-between case, including decreases.
    /// </summary>
    public float damage
    {
        // return public _damage
        get { return _damage; }

        // set _damage rations after setting
        set
        {
            bool newCarWasCreated = false;
            
            // check if value >1 overslap and new car should be created
            if (value >= 1)
            {
                // The first damage of the run settles the no-damage achievement for the speed
                // reached so far. The flag keeps it from being checked again.
                if (untouchable_so_far)
                {
                    AchievementNODMGcheck();
                    untouchable_so_far = false;
                }
                 
                _damage = 1;


                // Career levels end the run through DestroyAtCareer, with no shake and no
                // vibration. Other levels go through NewCar and the respawn flow.
                if (LevelsManager.currentLevel.type == Level.LevelType.career)
                {
                    StartCoroutine(DestroyAtCareer());
                }
                else
                {
                    //Destroy all current cars and create new
                    NewCar();
                  
                    // create shake effect
                    GameplayCameraManager.instance.Shake(0.3f, 8, 0.925f);
                    SingletonBehaviour<GuiManager>.instance.damageShake = 1;

                    newCarWasCreated = true;
                }
            }
            else if (value <= 0)
                   { _damage = 0; }
                    else
                    {
                    if (_damage < value)
                    {
                        if (untouchable_so_far)
                        {
                            AchievementNODMGcheck();
                            untouchable_so_far = false;
                        }

                        // Strength is 5 when damage rose by more than 0.2, otherwise 3. Example:
                        // going from 0.3 to 0.6 gives 5, and going from 0.3 to 0.45 gives 3.
                        GameplayCameraManager.instance.Shake(0.2f, value - _damage > 0.2f ? 5 : 3, 0.7f);
                        SingletonBehaviour<GuiManager>.instance.damageShake = 0.04f;
                    }

                    _damage = value;

                    newCarWasCreated = true;
                    }


            if (GameSettings.vibration && newCarWasCreated)
                Handheld.Vibrate();
        }
    }
    #endregion

    // increase number of games played
    // delete all cars
    void Awake()
    {
        // Every existing CarMovement object is destroyed here, so the only car in play is the one
        // Start instantiates.
        GameSettings.number_of_games_played_from_startup++;
        
        CarMovement[] temp = FindObjectsOfType(typeof(CarMovement)) as CarMovement[];
        foreach (CarMovement t in temp)
            Destroy(t.gameObject);
    }

    // S - use for countering player
    #region PrefabSettings

    private void readCarPrefabSettings()
    {
        // The paint index saved for this prefab can add damage resistance: +1 or +2. Prefabs 0 and
        // 2 use paints 9 and 10 for this, prefabs 1 and 3 use paints 8 and 9. SetupChestDamage is
        // called after the bonus has been applied. Any other prefab ID gets no bonus.
        int prefabId = this._parametrs.prefabId;
        int ind = GameSettings.loadCarpaint(prefabId);
        player.GetComponent<CarPaintChange>().setFromIndex(ind);

        switch (prefabId)
        {
            case 0:
                if (ind == 9) _parametrs.damageResistance += 1;
                if (ind == 10) _parametrs.damageResistance += 2;
                break;
            case 1:
                if (ind == 8) _parametrs.damageResistance += 1;
                if (ind == 9) _parametrs.damageResistance += 2;
                break;
            case 2:
                if (ind == 9) _parametrs.damageResistance += 1;
                if (ind == 10) _parametrs.damageResistance += 2;
                break;
            case 3:
                if (ind == 8) _parametrs.damageResistance += 1;
                if (ind == 9) _parametrs.damageResistance += 2;
                break;
        }

        carCollisions.SetupChestDamage();


        player.GetComponent<AttachWheels>().setFromIndex(GameSettings.loadRims(prefabId));
        player.GetComponent<AttachSpoiler>().setFromIndexFrontSpoiler(GameSettings.loadFrontSpoiler(prefabId));
        player.GetComponent<AttachSpoiler>().setFromIndexRearSpoiler(GameSettings.loadRearSpoiler(prefabId));
        player.GetComponent<AttachNeon>().setFromIndex(GameSettings.loadNeon(prefabId));
    }
    #endregion

    private void SetUpPlayer()
    {
        player.GetComponent<CarMovement>().enabled = true;

        player.GetComponent<Smoke>().smoke.SetActive(false);
        player.GetComponent<Smoke>().enabled = true;

        // _parametrs must be taken from the new car here, before readCarPrefabSettings reads and
        // changes it.
        _parametrs = player.GetComponent<Parametrs>();

        player.GetComponent<Rigidbody>().GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        readCarPrefabSettings();
    }

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
        // reset speed
        GameSettings.speed = 0;
        GameSettings.score = 0;

	    // The container is loaded before it is indexed with the saved GameSettings.carPrefab.
	    CarPrefabsContainer.instance.load();
        carPrefab = CarPrefabsContainer.instance[GameSettings.carPrefab].gameObject;

        // create new player, reset score and clear boost, max boost for player
        player = Instantiate(carPrefab, 
            Vector3.zero + Vector3.right * CarMovement.TrackToX(2) + Vector3.up * 0.001f, 
            Quaternion.Euler(0, 0, 0)) as GameObject;
        SetUpPlayer();

        // Nitro is first cleared and given its capacity from ability 1. The saved
        // GameSettings.nitro is then added back, clamped to that capacity.
        Score.ClearScore();
        Nitro.clearNitro();

        // load abilities for nitro
        // nitro capacity
        // nitro acuquire (in setup event) 
        Nitro.setCapacity(GameSettings.abilities[1].currentVal());
        Nitro.addNitro(GameSettings.nitro);

        player.GetComponent<CarMovement>().speed = Speed;

        
        carMovement.setLive();

        // This overrides the spawn position from Instantiate and puts the car at x 1.25, y 0, z
        // 75.
        MoveForward();
    
        // set default velocity
        carMovement.GetComponent<Rigidbody>().velocity = Vector3.forward*60;

        // The level's stars are reset to 0 at the start of every run.
        Level.SaveStars(0);

        SingletonBehaviour<StarsHardness>.instance.SetUp();
	}

    private void MoveForward()
    {
        player.transform.position = Vector3.right * 1.25f + Vector3.forward * 75;
    }
    
    // S - create new car
    private void NewCar()
    {
        // The coroutine is started by its string name.
        StartCoroutine("DestroyAndCreate");
    }

    // S - setters ad getters for killed Enemies
    private bool playerIsKilled;

    /// <summary>
    /// The killed state is copied to ChopperBehavior when one exists.
    /// </summary>
    public bool killed 
    {
        get {
            return playerIsKilled;
        }

        set {
            playerIsKilled = value;

            if (ChopperBehavior.instance != null)
                ChopperBehavior.instance.playerIsKilled = value; 
        } 
    }

    // S -  end of game
    private bool exit;

    /// <summary>
    /// Quit sets exit first. If a crash routine is already running, its wait loop sees exit:
    /// DestroyAndCreate saves and stops, and DestroyAtCareer just ends. Otherwise damage = 666
    /// takes the ≥1 path at once, and the end menu is skipped because exit is already set.
    /// </summary>
    public void Quit()
    {
        exit = true;

        if (killed)
            return;

        damage = 666;
    }

    // S - autosave
    public void Save()
    {
        // nNewGames
        GameSettings.totalGames++;

        // The comparisons are strict, so achievement 18 is checked from the 21st game on, 19 from
        // the 51st, and so on. Every threshold passed is checked again on each later game.
        if (GameSettings.totalGames > 20)
            Achievements.checkAndSet(18);
        if (GameSettings.totalGames > 50)
            Achievements.checkAndSet(19);
        if (GameSettings.totalGames > 100)
            Achievements.checkAndSet(20);
        if (GameSettings.totalGames > 1000)
            Achievements.checkAndSet(21);

        // game has over
        GameSettings.NewScore(Score.value);
        GameSettings.NewSpeed();
        GameSettings.Cash += GameSettings.CashErnedForNewScore;

        // Unlike addNitro, this truncates: 2.9 nitro is saved as 2.
        GameSettings.nitro = (int)Nitro.getNitro();

        // game score
        GameSettings.summary = true;

        GameSettings.Save();
        LevelsManager.currentLevel.End();
    }

    // S - destroy old car and after create new
    IEnumerator DestroyAndCreate()
    {
        // This guard stops a second crash while one is still being handled.
        if (killed)
            yield break;

        number_of_saveMeUsed++;	      

        GetComponent<CurvatureManager>().Parameters.ChangeCurveSpeed = 0;
        MobManager.instance.generationOn = false;

        killed = true;

        carMovement.EndTurbo();
        carMovement.enabled = false;
        // The track is clamped to 0–3 before setDeath. For example, -1 becomes 0 and 4 becomes 3.
        int track = carMovement.track;
        if (track < 0) {
            track = 0;
        }
        else if (track > 3) {
            track = 3;
        }
        // A reference to the crashed car is kept so it can be destroyed after the respawn. player
        // becomes a dummy at the same position.
        var oldCar = player;
        carMovement.track = track;
        carMovement.setDeath();
        player = Instantiate(carDummyPrefab, player.transform.position, Quaternion.identity) as GameObject;

        player.GetComponent<Rigidbody>().GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        carMovement.setDeath();

        // With _respawn false, IsAlive is false, so Update stops burning gas and stops raising
        // Speed until Respawn is called.
        _respawn = false;

        if (!exit)
        {
            SingletonBehaviour<GuiManager>.instance.EndGameMenu();
            Debug.Log("EndGameMenu playermanager");
        }

        allerter.GetComponent<Allerts>().ClearAll();


        // Waits each frame until Respawn is called. If the player quits meanwhile, Save runs once
        // and the wait ends.
        while (!_respawn)
        {
            carMovement.steerBlock = true;
            yield return new WaitForEndOfFrame();
            if (exit)
            {
                Save();
                yield break;
            }
        }

        // Damage is cleared before the new car appears, so the Smoke component on that car does
        // not show smoke from the old value.
        _damage = 0;

        // create new car

        yield return new WaitForSeconds(1.5f);
        // After a 1.5 s pause the crashed car is destroyed. The new car is placed 2 units up, on
        // track 2, at the dummy's z, and the dummy is removed.
        Destroy(oldCar);

        var newTrack = 2;
        var newCarPosition = (Vector3.up * 2.0f + Vector3.right * CarMovement.TrackToX(newTrack) + Vector3.forward * player.transform.position.z);
        Destroy(player);
        player = Instantiate(carPrefab, newCarPosition, Quaternion.identity) as GameObject;

        SetUpPlayer();

        MobManager.instance.generationOn = true;

        killed = false;
        GetComponent<CurvatureManager>().Parameters.ChangeCurveSpeed = 3;

        // SetSpeed runs one fixed timestep later. It gives the new car a forward velocity of Speed
        // and zero angular velocity.
        Invoke("SetSpeed", Time.fixedDeltaTime);
        
    }

    /// <summary>
    /// Freezes the run the same way as DestroyAndCreate, but spawns no dummy and has no respawn
    /// path. It just waits until exit is set, and calls neither Save nor any restore step.
    /// </summary>
    IEnumerator DestroyAtCareer()
    {
        Debug.Log ("DestroyAtCareer");

        if (killed)
            yield break;

        GetComponent<CurvatureManager>().Parameters.ChangeCurveSpeed = 0;
        MobManager.instance.generationOn = false;

        killed = true;

        carMovement.EndTurbo();
        carMovement.enabled = false;
        int track = carMovement.track;
        if (track < 0)
        {
            track = 0;
        }
        else if (track > 3)
        {
            track = 3;
        }
        carMovement.track = track;
        carMovement.setDeath();

        _respawn = false;

        if (!exit)
        {
            SingletonBehaviour<GuiManager>.instance.EndGameMenuAtCareer();
        }

        allerter.GetComponent<Allerts>().ClearAll();


        carMovement.steerBlock = true;

        while (!exit)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Steering is blocked 2 s before the success menu appears. With the default time of 4, the
    /// routine waits 2 s, blocks steering, and waits 2 s more.
    /// </summary>
    public IEnumerator FinishCareerLevel(float time = 4) 
    {
        yield return new WaitForSeconds(time-2);
        carMovement.steerBlock = true;
        yield return new WaitForSeconds(2);       
        SingletonBehaviour<GuiManager>.instance.SuccessfulLevelMenuAtCareer();
    }
    
    // S - set up player
	private void SetSpeed()
	{
        player.GetComponent<Rigidbody>().velocity = Vector3.forward*Speed;
        player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }

    // S - true if car is alive (respawn)
    private bool _respawn = true;

    // S - is alive (inver _respawn)
    public bool IsAlive
    {
        // True from the start of a run. False from a crash until Respawn is called.
        get
        {
            return _respawn;
        }
    }

    // S respawn
    public void Respawn()
    {
        // Ends the wait loop in DestroyAndCreate, which then builds the new car.
        _respawn = true;
    }

    /// <summary>
    /// Fires when truncated Speed × 2.5 equals velocity. For example, Speed 74 matches 185. The
    /// multiplier is raised only if chestVal is higher, and that also queues the delayed multiplier
    /// alert.
    /// </summary>
    private void velocityAllertIF(int velocity, int chestVal, string extra = "")
    {
        if ((int)(Speed * 2.5f) == velocity)
        {
            allerter.GetComponent<Allerts>().speedAllert(velocity, extra);

            if (chestVal > Score.Multiplier)
            {
                Score.Multiplier = chestVal;
                StartCoroutine(ChestMultiplyAlert());
            }
        }
    }

    private void ChestValChange_And_UpdateStars(int chestVal, int n)
    {
        // Speed stays on a milestone value for several frames, so this guard makes each milestone
        // take effect once. The first call goes through even when chestVal is not higher: at 185,
        // 1 > 1 is false, but first_star is still false. An n of -1 still reaches TurnOnStar but
        // skips SaveStars. Otherwise stars are saved as n + 1.
        if (chestVal > Score.Multiplier || !first_star)
        {
            Score.Multiplier = chestVal;
            StartCoroutine(ChestMultiplyAlert());
            SingletonBehaviour<StarsHardness>.instance.TurnOnStar(n);
            if (n >= 0)
                Level.SaveStars(n + 1);
            first_star = true;
        }
    }

    IEnumerator ChestMultiplyAlert()
    {
        // The multiplier alert appears 2 s after the milestone.
        yield return new WaitForSeconds(2);
        allerter.GetComponent<Allerts>().ChestMultiplier();
    }

    void velocityAllert()
    {

        float velocity = Speed;
        // Both values are rounded to nearest. Example: Speed 74 gives 185, and 185 × 0.6213712 ≈
        // 114.95 rounds to 115. Both are multiples of 5, so case 185 fires. When either value is
        // not a multiple of 5, no alert is shown.
        int velocity1 = (int)((velocity * 2.5f) + 0.5f);
        int velocity2 = (int)((velocity * 2.5f * 0.6213712f) + 0.5f);

        // magic show
        if (velocity1 % 5 == 0 && velocity2 % 5 == 0)
        {
            switch (velocity1)
            {
                case 185:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString() + "\nHARD llll");
                    ChestValChange_And_UpdateStars(1, 0);
                    break;
                case 225:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString() + "\nStill warming up");
                    ChestValChange_And_UpdateStars(3, 1);
                    break;
                case 250:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString() + "\nLITTLE HARDER");
                    ChestValChange_And_UpdateStars(4, 2);
                    break;
                case 290:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString());
                    ChestValChange_And_UpdateStars(5, -1);
                    break;
                case 305:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString());
                    ChestValChange_And_UpdateStars(8, -1);
                    break;
                case 330:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString() + "\n HARDER");
                    ChestValChange_And_UpdateStars(10, 3);
                    break;
                case 370:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString() + "\n HARDEST? NO!");
                    ChestValChange_And_UpdateStars(12, 4);
                    break;
                case 410:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString() + "HAAARR...DD...EE...ST?");
                    ChestValChange_And_UpdateStars(14, 5);
                    break;
                default:
                    allerter.GetComponent<Allerts>().speedAllert(velocity, " " + GameSettings.UnitString());
                    break;
            }
            return;
        }

    }

    void Update()
    {
        

        // Speed is pushed to whatever car player holds, including the dummy during a crash.
        carMovement.speed = Speed;

        // The score grows by Speed / 50 every frame.
        Score.AddVelocityScore(Speed/50);

        velocityAllert();

        // burn fuel all time, if it is possible
        if (IsAlive)
        {
            // Debug burn is Speed × dt / 100. For example, Speed 40 at dt 0.02 takes 0.008. The
            // normal burn is scaled by FloatBurning and divided by 100000 instead. OutOfGas is
            // true only when gas equals exactly 0.
            if(SingletonBehaviour<DebugManager>.instance.gasDebug)
                GameSettings.gas -= Speed * Time.deltaTime / 100;
            else
                GameSettings.gas -= ResourcesManager.FloatBurning * Speed * Time.deltaTime / 100000;
           
            if (OutOfGas)
            {
                OnOutOfGas();
            }
        }

        // Acceleration shrinks in bands of the displayed value Speed × 2.5 + 0.5. Example: Speed
        // 25 gives 63, so the first band adds 0.07 × dt × 50, which is 0.07 per frame at dt 0.02.
        // From 500 up Speed stops growing. speedShake grows with that value and with the square of
        // the turbo.
        if (_respawn)
        {
            // multiply by 2.5 and 0.6213712 for velocity of mps to mph
            float velocity = Speed * 2.5f + 0.5f;
            if (velocity < 100)
            {
                Speed += 0.07f * Time.deltaTime * 50;
            }
            else if (velocity < 110)
            {
                Speed += 0.06f * Time.deltaTime * 50;
            }
            else if (velocity < 130)
            {
                Speed += 0.04f * Time.deltaTime * 50;
            }
            else if (velocity < 150)
            {
                Speed += 0.017f * Time.deltaTime * 50;
            }
            else if (velocity < 200)
            {
                Speed += 0.009f * Time.deltaTime * 50;
            }
            else if (velocity < 250)
            {
                Speed += 0.006f * Time.deltaTime * 50;
            }
            else if (velocity < 300)
            {
                Speed += 0.003f * Time.deltaTime * 50;
            }
            else if (velocity < 350)
            {
                Speed += 0.002f * Time.deltaTime * 50;
            }
            else if (velocity < 450)
            {
                Speed += 0.0011f * Time.deltaTime * 50;
            }
            else if (velocity < 500)
            {
                Speed += 0.0003f * Time.deltaTime * 50;
            }
            SingletonBehaviour<GuiManager>.instance.speedShake = 0.005f * (velocity * Mathf.Pow(carMovement.turbo, 2)) / 500;
        }
        // GameSettings.speed keeps the highest Speed of the run. Start resets it to 0.
        if (GameSettings.speed < Speed)
            GameSettings.speed = Speed;

        // Once the car is more than 210 units past the current node's z, the world advances one
        // node.
        if (player.transform.position.z - 210 > WorldManager.instance.currentNode.transform.position.z)
        {
            GameObject.Find("WorldManager").GetComponent<WorldManager>().moveToNextNode();
        }
    }


    public bool OutOfGas { get { return GameSettings.gas == 0; } }
    /// <summary>
    /// Gives the seconds left until 600 s after the last gas time, or 30 s with gas debug on.
    /// Anything under 5 s, negative included, returns 0. Example: 597.8 s left gives 597, and 3.2 s
    /// gives 0.
    /// </summary>
    public int AmountOfTimeToWaitForGas {
        get {
            TimeSpan delta;
            if (!SingletonBehaviour<DebugManager>.instance.gasDebug)
            //FaГ§o assim para nunca ter 60seg ou 59.6 mesmo que tenham passado 2min e alguns milisegundos se passaram entre o calculo de delta e momento que o GUI esta sendo atualizado atualizar 
                delta = GameSettings.GetLastTimeForGas().AddSeconds(600) - System.DateTime.Now;
            else
                delta = GameSettings.GetLastTimeForGas().AddSeconds(30) - System.DateTime.Now;

            return delta.TotalSeconds < 5 ? 0 : (int)delta.TotalSeconds; 
        } 
    }

    private void OnOutOfGas()
    {
        // Skipped while timeScale is 0.1 or lower. Update calls this on every frame the tank is
        // empty. The pref flag makes sure the refill timer is started only once.
        if (Time.timeScale > 0.1f) {

            if (!GameSettings.IsGasRestartedTimerPreff)
            {
                GameSettings.SetLastTimeForGas();
                GameSettings.SetGasRestartedTimerPreff();
            }

            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateFillGas();
            
            //Gas em 0
            if (PlayerPrefs.GetInt("firstTimeGass", 1) == 1)
            {
                FillGasButton.first_free_gas = true;
                SingletonBehaviour<GuiManager>.instance.GasOutFirstTime();
            }
            else
            {
                SingletonBehaviour<GuiManager>.instance.GasOut(AmountOfTimeToWaitForGas);
            }
        }
    }

    void OnDestroy()
    {
        bool firstTimePlayed = false;
        // On the first destroy for a level, the time since level load is stored under a per-level
        // key and the first-time flag is cleared. Later destroys read that stored time back.
        if (PlayerPrefs.GetInt("first time level played" + LevelsManager.currentEndlessLevelId, 1) == 1)
        {
            firstTimePlayed = true;
        }
        PlayerPrefs.SetInt("first time level played" + LevelsManager.currentEndlessLevelId, 0);
        float time = 0;
        if (firstTimePlayed)
        {
            PlayerPrefs.SetFloat("fristTLL" + LevelsManager.currentEndlessLevelId, time = Time.timeSinceLevelLoad);
        }
        else
        {
            time = PlayerPrefs.GetFloat("fristTLL" + LevelsManager.currentEndlessLevelId, Time.timeSinceLevelLoad);
        }
    }

    private bool first_star = false;
    private float startTime;
    public __Nitro Nitro = new __Nitro();
    public float Speed = 25.0f;

    private bool untouchable_so_far = true;
    private void AchievementNODMGcheck()
    {
        // At the first damage of a run, the speed reached so far awards at most one of three
        // achievements: 7 from 330, 6 from 250, 5 from 185. Below 185 none is awarded.
        int velocity = (int)(Speed * 2.5f + 0.5f);
        if (velocity >= 330)
            Achievements.checkAndSet(7);
        else if (velocity >= 250)
            Achievements.checkAndSet(6);
        else if (velocity >= 185)
            Achievements.checkAndSet(5);
    }
}


/// <summary>
/// CAR SMOKE
/// </summary>
public class Smoke : MonoBehaviour
{

    public GameObject smoke;

    void Start()
    {

    }

    void Update()
    {
        // Each car's smoke object is shown while the player's damage is above 0.7 and hidden
        // otherwise. SetUpPlayer starts it hidden.
        if (PlayerManager.instance.damage > 0.7f)
        {
            smoke.SetActive(true);
        }
        else
        {
            smoke.SetActive(false);
        }
    }
}


public class WheelPhysics : MonoBehaviour
{
    #region Suspension

    public float maxSuspensionDistance = 0.1f;
    public float springStrength = 10;
    public float damping = 0;

    public float maxForce = 2.0f;
    #endregion

    #region variables

    private bool _rayHit;
    private RaycastHit _rayHitInfo;
    private Rigidbody _car;
    private Parametrs _car_parametrs;
    private bool inMainMenu;

    private float _d1;
    private float _d2;
    private float _suspensionVelocity;

    private Vector3 _force;

    private Vector3 _wheelAxisLocal = new Vector3(0, 0, 0);
    private Vector3 _wheelAxis = new Vector3(0, 0, 0);

    public float wheelRadius = 0.29f;

    #endregion

    float getVelocity()
    {
        if (inMainMenu)
        {
            return _car_parametrs.mainMenuVelocity;
        }
        else
        {
            return _car.velocity.magnitude;
        }
    }

    // Use this for initialization
    void Start()
    {
        // find car of wheels
        var parent = transform;
        while (true)
        {
            if (parent.GetComponent<Rigidbody>())
            {
                _car = parent.GetComponent<Rigidbody>();
                break;
            }
            else if (parent.parent)
            {
                parent = parent.parent;
            }
            else
            {
                break;
            }
        }
        _car = parent.GetComponent<Rigidbody>();

        inMainMenu = LevelsManager.IsInMainMenu;

        _car_parametrs = _car.gameObject.GetComponent<Parametrs>();

        // The wheel's axle is stored as the wheel's local position raised by its radius.
        _wheelAxisLocal = transform.localPosition + new Vector3(0, wheelRadius, 0);
    }

    void FixedUpdate()
    {
        // local position point of wheels
        _wheelAxis = _car.transform.TransformPoint(_wheelAxisLocal);

        _d1 = Vector3.Distance(_wheelAxis, transform.position + Vector3.up * wheelRadius);
        // The suspension velocity is the change in length since the last step, positive while the
        // length shrinks. _d2 starts at 0, so the first step's value is negative.
        _suspensionVelocity = (_d2 - _d1) / Time.fixedDeltaTime;
        _d2 = _d1;

        // find distance * 2 firity for place where car should stay

        Debug.DrawRay(_wheelAxis, -_car.transform.up * wheelRadius * 2);

        // The hit distance is capped at twice the radius, and the compression is 2r minus that
        // distance. Example: r 0.29 and a hit at 0.4 give 0.18, which times a spring of 10 makes
        // 1.8. The force is then capped at maxForce: a magnitude of 5 with a maxForce of 2 is
        // scaled down to 2.
        if (_rayHit)
        {
            // if distance bigger than wheel radius * 2 found distacne
            _rayHitInfo.distance = _rayHitInfo.distance > wheelRadius * 2 ? wheelRadius * 2 : _rayHitInfo.distance;

            // find final distance betwen car and surface
            float distance = wheelRadius * 2 - _rayHitInfo.distance;

            // add forces
            _force = (distance * springStrength - damping * _suspensionVelocity) * _car.transform.up;
            _force = _force.magnitude > maxForce ? _force * maxForce / _force.magnitude : _force;
            _car.AddForceAtPosition(_force, _wheelAxis, ForceMode.Acceleration);


            transform.position = _wheelAxis + (wheelRadius - _rayHitInfo.distance) * _car.transform.up;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // rotate wheels (tmp)

        transform.Rotate
        (

           (getVelocity()) * Time.deltaTime * wheelRadius * 2 * Mathf.PI * 60,
            0,
            0
        );


    }
}

/// <summary>
/// TMP
/// </summary>
public class s100 : MenuButton
{

    void Start()
    {
    }

    /// <summary>
    /// The wheel turns velocity × dt × 2πr × 60 degrees around local x each frame. In the main menu
    /// the velocity is the fixed mainMenuVelocity.
    /// </summary>
    void Update()
    {

    }

    public override void OnTouch()
    {
        // Speed 40 shows as 100 on the speed scale Speed × 2.5.
        SingletonBehaviour<PlayerManager>.instance.Speed = 40;
    }
}

public class s200 : MenuButton
{

    void Start()
    {
    }

    void Update()
    {

    }

    public override void OnTouch()
    {
        // Speed 80 shows as 200.
        SingletonBehaviour<PlayerManager>.instance.Speed = 80;
    }
}

public class s250 : MenuButton
{
    void Start()
    {
    }

    void Update()
    {

    }

    public override void OnTouch()
    {
        // Speed 100 shows as 250.
        SingletonBehaviour<PlayerManager>.instance.Speed = 100;
    }
}

public class s350 : MenuButton
{
    void Start()
    {
    }

    void Update()
    {

    }

    public override void OnTouch()
    {
        // Speed 140 shows as 350.
        SingletonBehaviour<PlayerManager>.instance.Speed = 140;
    }
}

public class health : MenuButton
{
    void Start()
    {
    }

    void Update()
    {

    }

    public override void OnTouch()
    {
    }
}

public class plusNitro : MenuButton
{
    void Start()
    {
    }

    void Update()
    {

    }

    public override void OnTouch()
    {
        // Adds 5 nitro, still clamped to the boost capacity.
        SingletonBehaviour<PlayerManager>.instance.Nitro.addNitro(5);
    }
}

// S spring animation for nitro
public class spring : MonoBehaviour
{
    public GameObject atach;

    void Start()
    {
        // The object is detached from its parent so it moves on its own in world space.
        transform.parent = null;
    }

    // rigid spring animation fot nitro
    void Update()
    {
        Vector3 direction = atach.transform.position - transform.position;
        // The acceleration points toward atach with a size of 1000 / distance. It grows stronger
        // as the object gets closer.
        GetComponent<Rigidbody>().AddForce(1000 * direction.normalized / Vector3.Distance(atach.transform.position, transform.position), ForceMode.Acceleration);
    }
}
