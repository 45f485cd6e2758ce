// Stand-in for the 2D toolkit's sprites and UI items (tk2d): they keep their values; nothing is
// drawn. A tk2dUIItem is touched by the start (Touch), which raises OnDown.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public tk2dSpriteDefinition CurrentSprite { get; private set; } = new tk2dSpriteDefinition();

	public void SetSprite(string spriteName) { CurrentSprite = new tk2dSpriteDefinition { name = spriteName }; }
}

public class tk2dSlicedSprite : tk2dSprite
{
	public Vector2 dimensions;
}

public class tk2dUIProgressBar : MonoBehaviour
{
	public float Value;
}

public class tk2dUIToggleButton : MonoBehaviour { }

public class tk2dUIItem : MonoBehaviour
{
	public event System.Action OnDown;

	/// <summary>A finger comes down on the item.</summary>
	public void Touch()
	{
		if (OnDown != null) OnDown();
	}
}
