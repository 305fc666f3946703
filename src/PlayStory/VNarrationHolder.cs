/*
 * Applies the color inherited from KJObject to the narration, header and chapter text fields
 * together.
 */
using UnityEngine;
using UnityEngine.UI;

public class VNarrationHolder : KJObject {
	public Text narrationField;
	public Text headerField;
	public Text chapterText;

	protected override void SetColor() {
		narrationField.color = _Color;
		headerField.color = _Color;
		chapterText.color = _Color;
	}
}
