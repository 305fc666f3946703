// Stand-in for Unity Standard Assets' Blur image effect (UnityStandardAssets.ImageEffects): only switched on and off.
namespace UnityStandardAssets.ImageEffects
{
	public class Blur : UnityEngine.MonoBehaviour { }
}
