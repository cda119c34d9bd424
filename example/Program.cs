// Plays the engine's part for the game's scripts: builds the scene that a scene file would hold,
// clicks the tutorial's GO button with the mouse, moves the main camera along the track in place of
// the player, and prints what happens, for a fixed number of frames.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// At 1/30 s a frame and 150 units a second the camera moves 5 units each frame, so it covers
    /// the dispenser's 150-unit lead in 30 frames, one second.
    /// </summary>
    const float cFRAME_TIME = 1f / 30f;
    const float cCAMERA_SPEED = 150f;

    /// <summary>
    /// The new object starts inactive in the hierarchy, since the scene root stays inactive until
    /// it is activated.
    /// </summary>
    static GameObject Child(string name, Transform parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }

    /// <summary>
    /// Creates count children named name plus index, e.g. Meshes("Mesh", 2, t) gives "Mesh 0" and
    /// "Mesh 1", each with a BoxCollider and a MeshRenderer.
    /// </summary>
    static GameObject[] Meshes(string name, int count, Transform parent)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject mesh = Child(name + " " + i, parent);
            mesh.AddComponent<BoxCollider>();
            mesh.AddComponent<MeshRenderer>();
            return mesh;
        }).ToArray();
    }

    static T Enemy<T>(string name, Transform pool) where T : clEnemyBase
    {
        return Child(name, pool).AddComponent<T>();
    }

    static void Main()
    {
        // A fixed seed makes the random draws, such as the factory's pick among free objects and
        // the time to the next one, the same on every run.
        UnityEngine.Random.InitState(4);

        // The scene is built inactive and then activated, as a loaded scene wakes up.
        GameObject scene = new GameObject("Scene");
        scene.SetActive(false);
        Transform root = scene.transform;

        Camera mainCamera = Child("Main Camera", root).AddComponent<Camera>();
        mainCamera.gameObject.tag = "MainCamera";
        Camera menuCamera = Child("Menu Camera", root).AddComponent<Camera>();

        clSoundManager soundManager = Child("Sound Manager", root).AddComponent<clSoundManager>();
        // clSoundManager.mPlaySound indexes this array directly, so ids 0 to 29 are valid; the GO
        // button's sound id 1 plays "sound 1".
        soundManager.sounds = Enumerable.Range(0, 30).Select(i => new AudioClip { name = "sound " + i }).ToArray();

        GameObject engineObject = Child("Engine", root);
        clEngine engine = engineObject.AddComponent<clEngine>();
        engine.jumper = Child("Jumper", engineObject.transform).AddComponent<clJumper>();
        engine.enemyDispenser = engineObject.AddComponent<clEnemyDispenser>();
        engine.enemyFactory = engineObject.AddComponent<clEnemyFactory>();

        // clGameRefs copies these fields into its statics in Awake, which the dispenser reads
        // through pEngine and pMainCamera, so they must be set before the scene is activated.
        clGameRefs gameRefs = Child("Game Refs", root).AddComponent<clGameRefs>();
        gameRefs.engine = engine;
        gameRefs.mainCamera = mainCamera;
        gameRefs.soundManager = soundManager;

        Transform pool = Child("Pool", root).transform;
        clEnemy_B enemyB = Enemy<clEnemy_B>("Enemy B", pool);
        enemyB.objectsToActivate = Meshes("Mesh", 17, enemyB.transform);
        clEnemy_C enemyC = Enemy<clEnemy_C>("Enemy C", pool);
        enemyC.objectsToActivate = Meshes("Mesh", 2, enemyC.transform);
        clEnemy_D enemyD = Enemy<clEnemy_D>("Enemy D", pool);
        enemyD.objectsToActivate = Meshes("Mesh", 2, enemyD.transform);
        clEnemy_G enemyG = Enemy<clEnemy_G>("Enemy G", pool);
        enemyG.animator = enemyG.gameObject.AddComponent<Animator>();
        clEnemy_H enemyH = Enemy<clEnemy_H>("Enemy H", pool);
        enemyH.monuments = Meshes("Monument", 2, enemyH.transform);
        enemyH.isle = Meshes("Isle", 2, enemyH.transform);
        clCoin coin = Enemy<clCoin>("Coin", pool);
        coin.theSprite = coin.gameObject.AddComponent<SpriteRenderer>();
        // Kept out of the first level: placed at the origin with no player to take it, a coin would
        // hold the level's only active slot for good.
        coin.enemyDifficultyLevel = 2;
        // The factory's Awake gives each object its index in this array as id, from Enemy A at 0
        // to the coin at 8, so the array must be filled before activation.
        engine.enemyFactory.enemies = new clEnemyBase[] {
            Enemy<clEnemy_A>("Enemy A", pool), enemyB, enemyC, enemyD, Enemy<clEnemy_E>("Enemy E", pool),
            Enemy<clEnemy_F>("Enemy F", pool), enemyG, enemyH, coin };

        clMenuManager menuManager = Child("Menu Manager", root).AddComponent<clMenuManager>();
        menuManager.pMenuCameraObject = menuCamera;
        clSubTutorial tutorial = Child("Tutorial", menuManager.transform).AddComponent<clSubTutorial>();
        tutorial.tutorialAnimator = tutorial.gameObject.AddComponent<Animator>();
        tutorial.pMainPivot = Child("Pivot", tutorial.transform).AddComponent<clMenuPositionComponent>();
        tutorial.pMainPivot.hiddenPosition = new Vector3(0, -20, 0);
        // The pivot starts at its hidden position, so the button under it is off its place until
        // the pivot moves.
        tutorial.pMainPivot.transform.localPosition = tutorial.pMainPivot.hiddenPosition;
        clMenuTouchComponent goButton = Child("GO Button", tutorial.pMainPivot.transform).AddComponent<clMenuTouchComponent>();
        goButton.transform.localPosition = new Vector3(0, -2, 0);
        goButton.touchEventsEnabled = true;
        goButton.touchUpNotification = "NTF_GO_GAME_BTN";
        goButton.touchDownSoundID = 1;
        menuManager.subMenus = new clSubMenu[] { tutorial };

        clBuoyancy buoy = Child("Buoy", root).AddComponent<clBuoyancy>();
        buoy.axisTiltZ = true;
        buoy.dip = true;
        buoy.transform.position = new Vector3(20, 0, 60);

        // Activation runs Awake on the components built above, in the way a loaded scene wakes up.
        scene.SetActive(true);

        // The GO button's place on the screen, through the menu camera.
        float pixelsPerUnit = Screen.height / (2f * menuCamera.orthographicSize);
        Vector3 goOnScreen = new Vector3(Screen.width / 2f, Screen.height / 2f - 2 * pixelsPerUnit, 0);

        AudioSource audio = soundManager.GetComponent<AudioSource>();
        int soundsHeard = 0;
        clEnemyBase[] enemies = engine.enemyFactory.enemies;
        // For each pool slot, the GUID it had when last seen placed; 0 means not on the track,
        // since the factory's GUIDs start at 1.
        int[] placedGUID = new int[enemies.Length];
        bool isRunning = false;
        for (int frame = 1; frame <= 900; frame++)
        {
            Input.mousePosition = goOnScreen;
            // The mouse stays on the button each frame, but fire1 is held only in frame 20, so the
            // press is seen in frame 20 and the release in frame 21.
            Input.fire1 = frame == 20;
            if (frame == 20)
                Console.WriteLine("frame " + frame + ": mouse pressed on the GO button");
            if (frame == 21)
                Console.WriteLine("frame " + frame + ": mouse released on the GO button");
            // The camera moves only once the first object is placed, standing in for the player's
            // travel.
            if (isRunning)
                mainCamera.transform.position = mainCamera.transform.position + new Vector3(0, 0, cCAMERA_SPEED * cFRAME_TIME);

            // Runs one frame of the scripts with cFRAME_TIME as its duration.
            Host.Frame(cFRAME_TIME);

            // soundsHeard counts the clips already printed, so each frame prints only the ones
            // played since the last.
            for (; soundsHeard < audio.played.Count; soundsHeard++)
                Console.WriteLine("frame " + frame + ": played " + audio.played[soundsHeard].name);
            // A new GUID means the object was handed out again, maybe in the frame it came back.
            for (int i = 0; i < enemies.Length; i++)
                if (placedGUID[i] != 0 && (enemies[i].IsAvailable() || enemies[i].GUID != placedGUID[i]))
                {
                    Console.WriteLine("frame " + frame + ": recycled " + enemies[i].gameObject.name + " with the camera at z " + (int)mainCamera.transform.position.z);
                    placedGUID[i] = 0;
                }
            // Runs after the recycle pass, so a slot handed out again in the frame it came back
            // prints as recycled and then as placed.
            for (int i = 0; i < enemies.Length; i++)
                if (!enemies[i].IsAvailable() && enemies[i].GUID != placedGUID[i])
                {
                    if (!isRunning)
                        Console.WriteLine("frame " + frame + ": the run starts");
                    isRunning = true;
                    Console.WriteLine("frame " + frame + ": placed " + enemies[i].gameObject.name + " (GUID " + enemies[i].GUID + ") at x " + enemies[i].transform.position.x + ", z " + enemies[i].transform.position.z);
                    placedGUID[i] = enemies[i].GUID;
                }
        }
        // 900 frames at 1/30 s each make 30 seconds of play.
        Console.WriteLine("ended after 900 frames; buoy tilt " + buoy.transform.localRotation.eulerAngles.z.ToString("0.00") + " degrees");
    }
}
