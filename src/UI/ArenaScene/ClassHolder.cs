/*
 * Runs a carousel over five fixed class UIDs using two ClassDisplay objects that swap roles. The
 * center display is the visible one. On each step the support display slides in from one side
 * while the center slides out the other way, and the two references are exchanged when the move
 * ends. lockAnimation blocks Next and Previous until that swap, which keeps selectedIndex and the
 * displays in step. A press opens the TreeInformation scene for an unlearnt class, or shows a
 * popup if the class is already learnt.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassHolder : MonoBehaviour 
{
	public ClassDisplay[] classDisplayList;
	public ClassDisplay centerDisplay;
	public ClassDisplay supportDisplay;

	private string[] classUIDs = new string[]{"T2", "T3", "T4", "T5", "T6"};

	[SerializeField] private Text classTextLabel;

	[SerializeField] private KJMenuButton classButton;

	[SerializeField] private float outPosition = 400f;

	private int selectedIndex;

	[SerializeField] private Color showColor;
	[SerializeField] private Color hideColor;

	[SerializeField] private Material greyMat;
	[SerializeField] private Material normalMat;

	private bool lockAnimation;

	void Start()
	{
		centerDisplay = classDisplayList[0];
		supportDisplay = classDisplayList[1];

		supportDisplay.gameObject.SetActive(false);

		// Starts on the profile's selected tree; if that id is not in classUIDs, selectedIndex
		// stays 0, which is T2.
		for(int i = 0; i < classUIDs.Length; i ++)
		{
			if(Profile.Global.treeSelectedId == classUIDs[i])
			{
				selectedIndex = i;
			}
		}

		UpdateDisplay();
	}

	public void OnNext()
	{
		if(lockAnimation)
			return;

		selectedIndex ++;

		if(selectedIndex == classUIDs.Length)
			selectedIndex = 0;

		BeginAnimation(1f);
	}

	public void OnPrevious()
	{
		if(lockAnimation)
			return;

		selectedIndex --;

		if(selectedIndex < 0)
			selectedIndex = classUIDs.Length-1;

		BeginAnimation(-1f);
	}

	private void BeginAnimation(float dir = 1f)
	{
		lockAnimation = true;
		supportDisplay.gameObject.SetActive(true);

		// A dir of 1 places the incoming display at +400 and sends the current one to -400; a dir
		// of -1 mirrors both.
		KJMath.SetX(supportDisplay.transform, dir*outPosition);
		supportDisplay.SetClass(ClassUID);

		classTextLabel.text = ClassName.ToUpper();
		if(Profile.Singleton.HaveLearn(ClassUID))
			supportDisplay.image.material = greyMat;
		else
			supportDisplay.image.material = normalMat;

		// As the tween value rises toward 1, the incoming image moves from hideColor to showColor
		// and the outgoing image moves the other way.
		KJTween.ValueTo(FadeColor, 0.3f);

		KJTween.MoveXTo(supportDisplay.gameObject, 0f, 0.35f, OnAnimationEnd, KJ.EaseType.Out);
		KJTween.MoveXTo(centerDisplay.gameObject, -dir*outPosition, 0.35f);
	}

	private void FadeColor(float value)
	{
		Color c = Color.Lerp(hideColor, showColor, value);
		Color d = Color.Lerp(showColor, hideColor, value);

		supportDisplay.image.color = c;
		centerDisplay.image.color = d;
	}

	private void OnAnimationEnd()
	{
		centerDisplay.gameObject.SetActive(false);
		var p = centerDisplay;
		centerDisplay = supportDisplay;
		supportDisplay = p;
		lockAnimation = false;
	}

	private void UpdateDisplay()
	{
		centerDisplay.SetClass(ClassUID);
		classTextLabel.text = ClassName.ToUpper();
		if(Profile.Singleton.HaveLearn(ClassUID))
			centerDisplay.image.material = greyMat;
		else
			centerDisplay.image.material = normalMat;
	}

	public void OnPress()
	{
		if(Profile.Singleton.HaveLearn(ClassUID))
			StandardPopup.Deploy("Class Select", "This class has already been learnt.", "Close", KJPopUp.Close);
		else
		{
			Profile.Global.treeSelectedId = ClassUID;
			KJSingleton<KJCore>.Singleton.Transitioner.FadeToScene("TreeInformation");
		}
	}
	
	private string ClassUID
	{
		get{return classUIDs[selectedIndex];}
	}
	private string ClassName
	{
		get{return KJSingleton<AbilityTreePool>.Singleton.dicAbilityTree[ClassUID].name;}
	}
}
