// Stand-in for the NGUI widgets the game's scripts use: components that hold their state, no drawing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public UIAtlas atlas;
}

public class UIAtlas : MonoBehaviour { }

// A panel with a lower depth is drawn behind the others.
public class UIPanel : MonoBehaviour
{
    public int depth;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UISpriteAnimation : MonoBehaviour
{
    public int frameIndex;

    public void Reset() { frameIndex = 0; }
}
