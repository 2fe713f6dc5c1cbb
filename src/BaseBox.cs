/*
 * Empty virtual OnEnable that subclasses can override to react when enabled.
 */
using UnityEngine;

public class BaseBox : MonoBehaviour
{
    public virtual void OnEnable()
    {
    }
}
