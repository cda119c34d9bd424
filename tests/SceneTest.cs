using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene's core as a scene file would hold it (cameras, sound manager, engine with its
/// dispenser and factory, game refs, menu manager), inactive until Play wakes it up; a test adds its
/// own objects first.
/// </summary>
public abstract class SceneTest
{
    protected readonly GameObject scene;
    protected readonly Camera mainCamera;
    protected readonly Camera menuCamera;
    protected readonly clSoundManager soundManager;
    protected readonly clEngine engine;
    protected readonly clMenuManager menuManager;
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        // Host, Input, Console and statics like clMissionSystem.missionSlot are shared by every
        // test, so each test resets them here and the assembly runs tests one at a time.
        Host.Clear();
        // A fixed seed keeps random lane and obstacle choices the same on every run.
        UnityEngine.Random.InitState(3);
        Input.touches = new Touch[0];
        Input.fire1 = false;
        // Console output is captured so tests can look for lines such as the haptic messages.
        Console.SetOut(log);
        scene = new GameObject("Scene");
        // The root is inactive before any child is added, so no component wakes until Play and
        // tests can set fields first.
        scene.SetActive(false);
        mainCamera = Child("Main Camera").AddComponent<Camera>();
        // Camera.main finds the camera by this tag.
        mainCamera.gameObject.tag = "MainCamera";
        menuCamera = Child("Menu Camera").AddComponent<Camera>();
        soundManager = Child("Sound Manager").AddComponent<clSoundManager>();
        // Clips are named by index, so Played() reports "sound 25" for index 25; tests use indices
        // up to 28, so keep at least 29.
        soundManager.sounds = Enumerable.Range(0, 30).Select(i => new AudioClip { name = "sound " + i }).ToArray();
        GameObject engineObject = Child("Engine");
        engine = engineObject.AddComponent<clEngine>();
        engine.jumper = engineObject.AddComponent<clJumper>();
        engine.enemyDispenser = engineObject.AddComponent<clEnemyDispenser>();
        engine.enemyFactory = engineObject.AddComponent<clEnemyFactory>();
        // An empty pool until Play hands in the one a test wants.
        engine.enemyFactory.enemies = new clEnemyBase[0];
        clGameRefs gameRefs = Child("Game Refs").AddComponent<clGameRefs>();
        gameRefs.engine = engine;
        gameRefs.mainCamera = mainCamera;
        gameRefs.soundManager = soundManager;
        menuManager = Child("Menu Manager").AddComponent<clMenuManager>();
        menuManager.pMenuCameraObject = menuCamera;
        menuManager.subMenus = new clSubMenu[] { Child("Main Menu").AddComponent<clSubMenu>() };
    }

    /// <summary>
    /// With no parent the object goes under the root, so it stays inactive along with the scene
    /// until Play.
    /// </summary>
    protected GameObject Child(string name, Component parent = null)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent == null ? scene.transform : parent.transform;
        return child;
    }

    protected T Child<T>(string name, Component parent = null) where T : Component
    {
        return Child(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Meshes start inactive and with a collider, so a test can see which one an obstacle turns on.
    /// </summary>
    protected GameObject[] Meshes(int count, Component parent)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject mesh = Child("Mesh " + i, parent);
            mesh.AddComponent<BoxCollider>();
            mesh.SetActive(false);
            return mesh;
        }).ToArray();
    }

    /// <summary>
    /// Gives each empty inspector field of a view type a new child of its own, named after the field.
    /// </summary>
    protected T Filled<T>(T component) where T : Component
    {
        // Only null public fields of the static type T are filled; fields already set are kept and
        // other field types stay null.
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.GetValue(component) == null))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(component, Child(field.Name, component));
            else if (field.FieldType == typeof(Transform))
                field.SetValue(component, Child(field.Name, component).transform);
            else if (field.FieldType == typeof(Sprite))
                field.SetValue(component, new Sprite { name = field.Name });
            else if (field.FieldType == typeof(TextMeshPro))
                field.SetValue(component, Child<TextMeshPro>(field.Name, component));
            else if (field.FieldType == typeof(SpriteRenderer))
                field.SetValue(component, Child<SpriteRenderer>(field.Name, component));
            else if (field.FieldType == typeof(clMenuTouchComponent))
                field.SetValue(component, Child<clMenuTouchComponent>(field.Name, component));
            else if (field.FieldType == typeof(clMenuPositionComponent))
                field.SetValue(component, Child<clMenuPositionComponent>(field.Name, component));
        }
        return component;
    }

    /// <summary>Wakes the scene up and runs its first frame.</summary>
    protected void Play(params clEnemyBase[] pool)
    {
        // The pool is set before activation so the factory has it when it wakes.
        engine.enemyFactory.enemies = pool;
        scene.SetActive(true);
        Frames(1);
    }

    /// <summary>
    /// The default step is one frame at 30 fps.
    /// </summary>
    protected static void Frames(int count, float deltaTime = 1f / 30f)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(deltaTime);
    }

    /// <summary>
    /// Clip names in the order the sound manager's AudioSource played them.
    /// </summary>
    protected string[] Played()
    {
        return soundManager.GetComponent<AudioSource>().played.Select(c => c.name).ToArray();
    }

    /// <summary>Where a world point shows on the screen through the camera.</summary>
    protected static Vector3 OnScreen(Camera camera, Vector3 world)
    {
        // An orthographic camera shows 2 × orthographicSize units over the screen height; with a
        // height of 1080 and size 5 that is 108 pixels per unit, used for both axes, and z is
        // dropped.
        float pixelsPerUnit = Screen.height / (2f * camera.orthographicSize);
        Vector3 offset = world - camera.transform.position;
        return new Vector3(Screen.width / 2f + offset.x * pixelsPerUnit, Screen.height / 2f + offset.y * pixelsPerUnit, 0);
    }

    protected void MoveCamera(float z)
    {
        // x and y go back to 0, so only distance along the track changes.
        mainCamera.transform.position = new Vector3(0, 0, z);
    }
}
