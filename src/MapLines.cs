/*
 * Draws a grid of lines around this object that keep a fixed on-screen thickness under an
 * orthographic camera. OnEnable spawns two sets of 13 copies of the Scene/ResourceName resource as
 * children, one spread along X and one along Z, and stores them in hLines and vLines. Update
 * rescales both sets whenever the camera's orthographicSize changes. OnDisable destroys the
 * children, and the next OnEnable builds fresh lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapLines : MonoBehaviour
{
    public Camera RefCamera;
    public string ResourceName = "mapline";
    public float LineWidth=1f;
    public float SpaceX = 10f;
    public float SpaceY = 10f;
    protected List<Transform> hLines=new List<Transform>();
    protected List<Transform> vLines=new List<Transform>();
    protected float lastOrthographicSize;

    void OnEnable()
    {

       hLines= new List<Transform>();
        for (int x = -6; x < 7; x++)
        {
            GameObject nLine;
            nLine = (GameObject)Instantiate(Resources.Load(string.Format("Scene/{0}", ResourceName)),
                transform.position+new Vector3(0.125f*x*RefCamera.orthographicSize*2f, 0, 0), Quaternion.identity);
            nLine.transform.parent = transform;

            // The camera shows 2 times orthographicSize units over Screen.height pixels, so the
            // thin axis is LineWidth pixels; size 100 at height 1000 gives 0.2 units for one
            // pixel, and the long axis of 3 times size spans the grid.
            nLine.transform.localScale = new Vector3(1f / Screen.height * RefCamera.orthographicSize *2f * LineWidth, RefCamera.orthographicSize * 3, 1);
            nLine.transform.localEulerAngles = Vector3.zero;
            nLine.renderer.enabled = true;
            hLines.Add(nLine.transform);
        }

        vLines = new List<Transform>();
        for (int x = -6; x < 7; x++)
        {
            GameObject nLine;
            nLine = (GameObject)Instantiate(Resources.Load(string.Format("Scene/{0}", ResourceName)),
                transform.position+new Vector3(0, 0, 0.125f * x * RefCamera.orthographicSize *2f), Quaternion.identity);
            nLine.transform.parent = transform;

            nLine.transform.localScale = new Vector3(RefCamera.orthographicSize * 3, 1f / Screen.height * RefCamera.orthographicSize *2f * LineWidth, 1);
            nLine.transform.localEulerAngles = Vector3.zero;
            nLine.renderer.enabled = true;
            vLines.Add(nLine.transform);
        }

    }

    void OnDisable()
    {
        // Every child is destroyed, not only the grid lines, so any other object parented here is
        // removed too.
        foreach(Transform t in transform)
        {
            Destroy(t.gameObject);
        }
    }

    void Update()
    {
        // Comparing against the last size limits the rescale to frames where the camera zoom has
        // changed.
        if (RefCamera.orthographicSize != lastOrthographicSize)
        {
            lastOrthographicSize = RefCamera.orthographicSize;

            foreach (Transform nLine in hLines)
                nLine.transform.localScale = new Vector3(1f / Screen.height * RefCamera.orthographicSize * LineWidth*2f, RefCamera.orthographicSize * 3, 1);

            foreach (Transform nLine in vLines)
                nLine.transform.localScale = new Vector3(RefCamera.orthographicSize * 3, 1f / Screen.height * RefCamera.orthographicSize * LineWidth*2f, 1);
        }
    }
}
