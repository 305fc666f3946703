/*
 * Named, ordered list of tutorial steps; TutorialPool builds them.
 */
using System.Collections.Generic;

public class TutorialChain
{
	public string id;
	public List<Tutorial> tutorials = new List<Tutorial>();

	public TutorialChain(string id)
	{
		this.id = id;
	}
}
