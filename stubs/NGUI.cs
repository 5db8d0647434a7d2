// Stand-in for NGUI's widgets: they hold what the scripts set and draw nothing. It is not NGUI.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;

    public void MarkAsChanged()
    {
    }
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIPlaySound : MonoBehaviour
{
    public void Play()
    {
    }
}

public class UICamera : MonoBehaviour
{
    public static Camera mainCamera;
}
