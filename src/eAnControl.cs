/// <summary>AnElement layout: horizontal edge the element sticks to (NONE keeps its position).</summary>
public enum eAnControlAlign
{
	NONE,
	LEFT,
	RIGHT
}

/// <summary>AnElement layout: vertical edge the element sticks to (NONE keeps its position).</summary>
public enum eAnControlVAlign
{
	NONE,
	TOP,
	BOTTOM
}

/// <summary>AnElement layout: which screen side its scale is relative to (NONE keeps its scale).</summary>
public enum eAnControlScaleType
{
	NONE,
	SCALEBYWIDTH,
	SCALEBYHEIGHT
}
