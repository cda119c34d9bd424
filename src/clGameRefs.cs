using UnityEngine;

/// <summary>
/// Static references to the scene's main objects. Its Awake fills them from the inspector fields and
/// creates the plain managers.
/// </summary>
public class clGameRefs : MonoBehaviour
{
    /// <summary>
    /// A scene object's script together with its transform.
    /// </summary>
    public class clObjectRef<T>
    {
        public T pScript;
        public Transform pTransform;

        public clObjectRef(T aScript, Transform aTransform)
        {
            pScript = aScript;
            pTransform = aTransform;
        }
    }

    public static clObjectRef<clEngine> pEngine;
    public static clObjectRef<Camera> pMainCamera;
    public static clSoundManager pSoundManager;
    public static clGameManager pGameManager;
    public static clProfileManager pProfileManager;
    public static clIAPManager pIAPManager;

    public clEngine engine;
    public Camera mainCamera;
    public clSoundManager soundManager;

    void Awake()
    {
        pEngine = new clObjectRef<clEngine>(engine, engine.transform);
        pMainCamera = new clObjectRef<Camera>(mainCamera, mainCamera.transform);
        pSoundManager = soundManager;
        pGameManager = new clGameManager();
        pProfileManager = new clProfileManager();
        pIAPManager = new clIAPManager();
    }
}
