public class SequenceUtili
{
	// Queue order: a command runs after those of the same or an earlier priority.
	public enum Priority { Attack, StoryCue, Turn }
}
