/*
 * Easing curve names; VAbilityGrid passes In to KJTween.ScaleTo when hiding.
 */
namespace KJ
{
	public enum EaseType { Linear, In, Out, InOut, BackIn, BackOut }
}
