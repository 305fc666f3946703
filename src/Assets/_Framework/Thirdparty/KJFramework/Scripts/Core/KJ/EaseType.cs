namespace PELVODEX
{
	public enum EaseType { Linear, In, Out, InOut, BackIn, BackOut }
}
