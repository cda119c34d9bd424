using UnityEngine;

/// <summary>
/// Base of the menu screens the menu manager opens: they spring their components in and out and
/// register their observers while open.
/// </summary>
public class clSubMenu : MonoBehaviour
{
    public virtual void SpringInComponents()
    {
    }

    public virtual void SpringOutComponents()
    {
    }

    public virtual void RegisterObservers()
    {
    }

    public virtual void UnRegisterObservers()
    {
    }
}
