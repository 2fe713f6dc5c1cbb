/*
 * Runs a two-phase alpha fade on this object's UIPanel, timed by real time so it ignores
 * Time.timeScale. CrossFade must run first because it caches the panel and resets the clock. With
 * ModeIn the panel fades from 1 down past 0.3, sends CrossFadeMiddle to Target, climbs back past
 * 0.9, snaps to 1 and disables this component. Without ModeIn the object is activated at alpha 0,
 * rises past 0.7, sends CrossFadeMiddle, sinks below 0.1 and deactivates. Both modes end by
 * sending CrossFadeEnd.
 */
using UnityEngine;

public class MenuCrossFade : MonoBehaviour
{
    public GameObject Target;
    public bool ModeIn;

    private int step;
    private UIPanel panel;
    private float lastrealtime;

    public void CrossFade()
    {
        // Resetting the timestamp keeps the first Update delta from covering the whole time since
        // the last fade.
        lastrealtime = Time.realtimeSinceStartup;
        step = 0;
        panel = GetComponent<UIPanel>();

        if (ModeIn)
        {
            panel.alpha = 1;
            enabled = true;
        }
        else
        {
            panel.alpha = 0;
            gameObject.SetActive(true);
        }
    }

    void Update()
    {
        float deltaTime = Time.realtimeSinceStartup - lastrealtime;
        lastrealtime = Time.realtimeSinceStartup;

        if (ModeIn)
        {
            // Lerp toward the target only approaches it, so the thresholds end each phase; at 60
            // fps, t is about 0.16 per frame and alpha drops from 1 below 0.3 in about 7 frames.
            if (step == 0 && panel != null)
            {
                if (panel.alpha > 0.3f)
                    panel.alpha = Mathf.Lerp(panel.alpha, 0, deltaTime * 10);
                else
                {
                    Target.SendMessage("CrossFadeMiddle", SendMessageOptions.DontRequireReceiver);
                    step = 1;
                }
            }
            else if (step == 1)
            {
                if (panel.alpha < 0.9f)
                    panel.alpha = Mathf.Lerp(panel.alpha, 1, deltaTime * 7);
                else
                {
                    // Step 2 matches no branch, so later Updates do nothing until CrossFade resets
                    // the step.
                    step = 2;
                    panel.alpha = 1;
                    enabled = false;
                    Target.SendMessage("CrossFadeEnd", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        else
            if (step == 0 && panel != null)
            {
                if (panel.alpha < 0.7f)
                    panel.alpha = Mathf.Lerp(panel.alpha, 1, deltaTime * 10);
                else
                {
                    Target.SendMessage("CrossFadeMiddle", SendMessageOptions.DontRequireReceiver);
                    step = 1;
                }
            }
            else if (step == 1)
            {
                if (panel.alpha > 0.1f)
                    panel.alpha = Mathf.Lerp(panel.alpha, 0, deltaTime * 7);
                else
                {
                    step = 2;
                    panel.alpha = 0;
                    gameObject.SetActive(false);
                    Target.SendMessage("CrossFadeEnd", SendMessageOptions.DontRequireReceiver);
                }
            }
    }
}
