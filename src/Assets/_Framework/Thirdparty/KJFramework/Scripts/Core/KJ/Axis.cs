/*
 * Lists the three position axes plus Scale as one enum.
 */
namespace KJ
{
	public enum Axis { X, Y, Z, Scale }
}
