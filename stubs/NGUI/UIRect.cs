// Stand-in for NGUI's UIRect: the base of widgets and panels.
using UnityEngine;

public abstract class UIRect : MonoBehaviour { }
