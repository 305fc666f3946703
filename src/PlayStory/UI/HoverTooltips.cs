using UnityEngine.UI;
using UnityEngine;
using KJLib;

/// <summary>
/// Mechanic HoverTooltips.
/// </summary>
public class HoverTooltips : MonoBehaviour {

	[SerializeField]
	private Text header;

	[SerializeField]
	private Text body;

	[SerializeField]
	private Image backgroundImage;

	[SerializeField]
	private GameObject holder;

	[SerializeField]
	private Image bg;

	private Canvas canvas;

	private KJTweenManager tweenManager;
	private float tweenTime = 0.15f;
	private float panelDistance = 160;

	private const float minPanelHeight = 70;
	private const float margin = 30;
	private const float positonMargin = 50;

	private Item item = null;
	private Ability ability = null;

	private Vector3 curentPosition;

	private float currentPanelHeight;

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public void Initialize() {
		tweenManager = new KJTweenManager();
	}

	/// <summary>
	/// Calibrate the specified header, body and position.
	/// </summary>
	/// <param name="header">Header.</param>
	/// <param name="body">Body.</param>
	/// <param name="position">Position.</param>
	public void Calibrate(string header, string body, Vector2 position, GameObject parent) {
		this.header.text = header.ToUpper();
		this.body.text = body;
		// Panel height is the body text's preferred height plus 70, so a 50 px body gives a 120 px
		// panel. Both background images take this height.
		currentPanelHeight = this.body.preferredHeight + minPanelHeight;
		backgroundImage.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, currentPanelHeight);
		bg.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, currentPanelHeight);

		this.body.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, this.body.preferredHeight);
		// The header sits at half the body height minus 30; a 50 px body puts it at -5.
		this.header.transform.SetY(this.body.preferredHeight / 2 - margin);
		// The passed position is replaced here, so the tooltip always opens at the cursor.
		position = Input.mousePosition;
		Show(position);
	}

	/// <summary>
	/// Calibrate the specified ability, position and parent.
	/// </summary>
	/// <param name="ability">Ability.</param>
	/// <param name="position">Position.</param>
	/// <param name="parent">Parent.</param>
	public void Calibrate(Ability ability, Vector2 position, GameObject parent) {
		// The ability is stored before the null check, so a null ability replaces the previous one
		// but leaves the tooltip unchanged.
		this.ability = ability;
		if (ability == null)
		    return;
		Calibrate(ability.name, ability.Description + " " + ability.ConditionDesciption, position, parent);
	}

	/// <summary>
	/// Calibrate the specified item, position and parent.
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="position">Position.</param>
	/// <param name="parent">Parent.</param>
	public void Calibrate(Item item, Vector2 position, GameObject parent) {
		// A null item leaves both the stored item and the tooltip as they were.
		if (item == null)
		    return;
		this.item = item;
		// An item without a mechanic shows only its name over an empty body.
		string desc = string.Empty;
		if (item.mechanic != null)
		    desc = item.mechanic.description;
		Calibrate(item.name, desc, position, parent);
	}

	/// <summary>
	/// Show the specified position.
	/// </summary>
	/// <param name="position">Position.</param>
	public void Show(Vector2 position) {
		
		position = CalculateTruePosition(position);
		transform.localScale = Vector3.one;
		transform.position = position;
		gameObject.SetActive(true);
		curentPosition = new Vector3(position.x, position.y, 0);
		// Hide removes this per-frame callback again.
		KJTime.Add(FollowMousePosition, 0);
	}

	/// <summary>
	/// Follows the mouse position.
	/// </summary>
	private void FollowMousePosition() {
		// The position is only recomputed when the cursor has moved.
		if (Input.mousePosition != curentPosition) {
			curentPosition = Input.mousePosition;
			transform.position = CalculateTruePosition(curentPosition);
		}
	}

	/// <summary>
	/// Calculates the offset Y.
	/// </summary>
	/// <returns>The offset Y.</returns>
	/// <param name="positionY">Position Y.</param>
	private float CalculateOffsetY(float positionY) {
		
		float height = Screen.height;
		float offset = positonMargin;
		// By default the panel sits 50 px above the cursor. If it would pass the top edge it drops
		// by half its height (-60 for a 120 px panel). If it would pass the bottom edge it rises
		// by its full height.
		if (positionY + currentPanelHeight > height)
		    offset = -(currentPanelHeight) + currentPanelHeight / 2;
		else if (positionY - currentPanelHeight < 0)
		    offset = currentPanelHeight;
		return offset;
	}

	/// <summary>
	/// Calculates the offset X.
	/// </summary>
	/// <returns>The offset X.</returns>
	/// <param name="positionY">Position Y.</param>
	private float CalculateOffsetX(float positionY) {
		float offset;
		// A horizontal shift of 160 + 50 = 210 applies only when the vertical offset kept its
		// default 50; any edge correction gives 0.
		if (positionY != positonMargin)
		    offset = 0;
		else
		    offset = panelDistance + positonMargin;
		return offset;
	}

	/// <summary>
	/// Calculates the true position.
	/// </summary>
	/// <returns>The true position.</returns>
	/// <param name="position">Position.</param>
	private Vector2 CalculateTruePosition(Vector2 position) {
		float screenRatio = 0;
		Vector2 newPosition = Vector2.zero;
		int horizonFactor = -1;
		float offset;
		float offsetY = 0;


		// The panel goes left of the cursor and flips to the right when the cursor is within 320
		// px of the left screen edge.
		if (position.x - panelDistance * 2 < 0)
		    horizonFactor = 1;
		offsetY = CalculateOffsetY(position.y);
		offset = CalculateOffsetX(offsetY);

		newPosition = new Vector2(position.x + horizonFactor * offset, position.y + offsetY);
		return newPosition;
	}

	/// <summary>
	/// Hide this instance.
	/// </summary>
	public void Hide() {
		KJTime.Remove(FollowMousePosition);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Raises the hide complete event.
	/// </summary>
	private void OnHideComplete() {
		gameObject.SetActive(false);
	}
}
