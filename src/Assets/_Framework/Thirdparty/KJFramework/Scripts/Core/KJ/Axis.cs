namespace PELVODEX
{
	public enum Axis { X, Y, Z, Scale }
}
