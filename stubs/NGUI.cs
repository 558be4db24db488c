// Stand-in for NGUI's widgets: a label, a 2D sprite, an anchor and a button's sprites, with the
// members the scripts use.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}

public class UIButton : MonoBehaviour
{
	public Sprite normalSprite2D;
	public Sprite pressedSprite2D;
}
