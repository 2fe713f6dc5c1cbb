/*
 * On start, passes the active state manager's current target name back through SetTargetName.
 */
using UnityEngine;


    public class GUILabelTarget : MonoBehaviour {
        void Start() 
        {
            StateManager.ActiveStateManager.SetTargetName(StateManager.ActiveStateManager.TargetName);
        }
    }
