namespace PELVODEX
{
	public delegate void VoidDelegate();
}
