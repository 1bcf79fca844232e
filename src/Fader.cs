using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Covers the screen with an overlay, loads a scene and uncovers it again. Each call queues one
/// step, so the calls chain: Fader.Instance.FadeIn(1f).LoadLevel("menu").FadeOut(1f).
/// </summary>
public class Fader : MonoBehaviour
{
	private static Fader instance;
	// The overlay's alpha: 0 clear, 1 covers the screen.
	public float alpha;
	// Each step runs every frame until it returns true.
	private Queue<System.Func<bool>> steps = new Queue<System.Func<bool>>();

	/// <summary>
	/// Made on first use and kept across scene loads.
	/// </summary>
	public static Fader Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject fader = new GameObject("Fader");
				DontDestroyOnLoad(fader);
				instance = fader.AddComponent<Fader>();
			}
			return instance;
		}
	}

	public Fader FadeIn(float seconds)
	{
		steps.Enqueue(() => Fade(1f, seconds));
		return this;
	}

	public Fader LoadLevel(string name)
	{
		steps.Enqueue(() => { SceneManager.LoadScene(name); return true; });
		return this;
	}

	public Fader FadeOut(float seconds)
	{
		steps.Enqueue(() => Fade(0f, seconds));
		return this;
	}

	// Update is called once per frame
	void Update()
	{
		if (steps.Count > 0 && steps.Peek()())
			steps.Dequeue();
	}

	private bool Fade(float target, float seconds)
	{
		// Unscaled time, so a paused game can still leave.
		float step = Time.unscaledDeltaTime / seconds;
		alpha = Mathf.Clamp(target == 1f ? alpha + step : alpha - step, 0f, 1f);
		return alpha == target;
	}
}
