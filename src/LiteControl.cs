/*
 * Keeps this object active only when Master.LiteVersion is true.
 */
using UnityEngine;

public class LiteControl : MonoBehaviour
{
    void Awake()
    {
        gameObject.SetActive(Master.LiteVersion);
    }
}
