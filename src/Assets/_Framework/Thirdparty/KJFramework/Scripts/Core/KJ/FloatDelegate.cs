namespace PELVODEX
{
	public delegate void FloatDelegate(float progress);
}
