using UnityEngine;

/// <summary>
/// The game's keyboard/controller navigation link for menu buttons; menus chain the
/// selectOnUp/selectOnDown links of generated store and more-games items at run time.
/// </summary>
public class UIButtonKeysE : UIButtonKeys
{
}
