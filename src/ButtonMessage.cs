using UnityEngine;

/// <summary>
/// The game's own button message: it sends its message as NGUI's UIButtonMessage does.
/// </summary>
public class ButtonMessage : UIButtonMessage
{
}
