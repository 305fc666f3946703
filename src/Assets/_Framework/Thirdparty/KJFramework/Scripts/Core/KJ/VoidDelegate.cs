/*
 * Parameterless callback shape; KJObject.AddTimer hands one to KJTime.Add.
 */
namespace KJ
{
	public delegate void VoidDelegate();
}
