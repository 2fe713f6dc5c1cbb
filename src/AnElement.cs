/*
 * Sizes and places a screen element inside its parent once, at Start. It picks the tablet or
 * generic scale factor and sets localScale so the element keeps its proportions on any screen
 * aspect, cancelling the parent's world scale. It then anchors the element to a parent edge, which
 * is treated as spanning 0 to 1. Outside play mode nothing is deactivated.
 */
using UnityEngine;

public class AnElement : MonoBehaviour
{
    public eAnControlAlign Align;
    public eAnControlVAlign VAlign;
    public float Offset;
    public float OffsetH;
    public float VOffset;
    public bool PlatformIOS = true;
    public bool PlatformANDROID = true;
    public bool PlatformSTANDALONE = true;
    public eAnControlScaleType ScaleType = eAnControlScaleType.SCALEBYHEIGHT;
    public float ScaleFactor = 1f; //Fattore di ridimensionamento (generico)
    public float ScaleTabletFactor = 1f; //Fattore di ridimensionamento per i tablet
    protected float scale = 1;

    protected virtual void Awake()
    {
    }

    protected void InitializePlatform()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (!PlatformSTANDALONE)
        {
            // Only the standalone flag is tested here, and it turns off the whole hierarchy under
            // this object.
            gameObject.SetActiveRecursively(false);
        }
    }

    public virtual void Start()
    {
        InitializePlatform();
        if (Master.IsTablet)
        {
            scale = ScaleTabletFactor;
        }
        else
        {
            scale = ScaleFactor;
        }
        float Off;
        Off = Offset;

        if (ScaleType == eAnControlScaleType.SCALEBYWIDTH)
        {
            // Width stays at scale and height is multiplied by width/height. At 1920x1080 with
            // scale 0.2, y becomes 0.2 * 1.78 ≈ 0.356.
            transform.localScale = new Vector3(scale / transform.parent.lossyScale.x, scale * Screen.width/ Screen.height / transform.parent.lossyScale.y, 1);
        }
        else if (ScaleType == eAnControlScaleType.SCALEBYHEIGHT)
        {
            transform.localScale = new Vector3(scale * Screen.height / Screen.width / transform.parent.lossyScale.x, scale / transform.parent.lossyScale.y, 1);
            // The cast keeps the aspect division in floats. At 1920x1080 OffsetH is multiplied by
            // 0.5625, where integer division would give 1.
            Off = Offset + OffsetH / ((float)Screen.width / Screen.height) ;
        }


        if (Align == eAnControlAlign.LEFT)
        {
            // Half the scaled width plus the offset puts the element's left edge at Off. With a
            // width of 0.1125 and Off 0, x = 0.05625.
            transform.localPosition= new Vector3(transform.localScale.x/2 + Off, transform.localPosition.y, transform.localPosition.z);
        }
        else if (Align == eAnControlAlign.RIGHT)
        {
            transform.localPosition = new Vector3(1 - (transform.localScale.x / 2 + Off) , transform.localPosition.y, transform.localPosition.z);
        }

        if (VAlign == eAnControlVAlign.TOP)
        {
            // This mirrors the bottom case, so the top edge sits VOffset below 1.
            transform.localPosition = new Vector3(transform.localPosition.x, 1 - transform.localScale.y / 2 - VOffset, transform.localPosition.z);
        }
        else if (VAlign == eAnControlVAlign.BOTTOM)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localScale.y / 2+VOffset, transform.localPosition.z);
        }

    }
}
