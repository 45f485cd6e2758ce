using UnityEngine;

/// <summary>
/// ResetAlphaValue shows the sprite at full alpha, and Update fades it out again over FadeSeconds.
/// </summary>
public class CMT_SpriteColorFade : MonoBehaviour {

	public float FadeSeconds = 1f;

	private tk2dSprite _sprite = null;

	void Awake() {
		_sprite = GetComponent<tk2dSprite>();
	}

	public void ResetAlphaValue() {
		_sprite.color = _sprite.color.PGColorNewAlpha(1f);
	}

	void Update() {
		if(_sprite.color.a > 0f) {
			_sprite.color = _sprite.color.PGColorNewAlpha(Mathf.Max(0f, _sprite.color.a - Time.deltaTime / FadeSeconds));
		}
	}
}
