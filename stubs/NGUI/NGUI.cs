// Small replacement for NGUI (outside code, not served): the widgets and tweens that the game's
// scripts use, with only the members they call.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour { }

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITiledSprite : UISprite { }

public class UILabel : UIWidget
{
	public string text;
}

// Binds a key to its button; only its enabled flag is used.
public class UIButtonKeyBinding : MonoBehaviour { }

// Enabling a tween plays it once from the start over duration, in scaled time; then it turns off.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	private float factor;

	private void OnEnable() { factor = 0f; }

	private void Update()
	{
		factor = Math.Min(1f, factor + Time.deltaTime / duration);
		Apply(factor);
		if (factor >= 1f) enabled = false;
	}

	protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from, to;

	protected override void Apply(float factor) { GetComponent<UIWidget>().color = Color.Lerp(from, to, factor); }
}
