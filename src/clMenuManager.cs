using UnityEngine;

/// <summary>
/// Opens one submenu at a time, starting with the first of its list.
/// </summary>
public class clMenuManager : MonoBehaviour
{
    private static clMenuManager instance;

    public Camera pMenuCameraObject;
    public clSubMenu[] subMenus;

    private clSubMenu currentSubMenu;

    public static clMenuManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        mOpenSubMenu(subMenus[0]);
    }

    /// <summary>
    /// The open submenu springs out and stops observing; the new one observes and springs in.
    /// </summary>
    public void mOpenSubMenu(clSubMenu aSubMenu)
    {
        if (currentSubMenu != null)
        {
            currentSubMenu.SpringOutComponents();
            currentSubMenu.UnRegisterObservers();
        }
        currentSubMenu = aSubMenu;
        currentSubMenu.RegisterObservers();
        currentSubMenu.SpringInComponents();
    }
}
