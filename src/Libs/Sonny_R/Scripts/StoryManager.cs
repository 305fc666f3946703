/*
 * Tracks completed story ids in a list without duplicates and stores them as one string joined by
 * "*S*". Reset clears the list and Decode replaces it.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryManager 
{
	const string TOKEN = "*S*";
	
    List<string> storyList = new List<string>();
	
	public StoryManager()
	{
		
	}
	
	public void Reset()
	{
		storyList.Clear();
	}
	
    public void CompleteStory(string UID)
    {
        if (!this.storyList.Contains(UID))
        {
            this.storyList.Add(UID);
        }
    }
	
    public bool Check(string UID)
    {
        return this.storyList.Contains(UID);
    }
	
	public string Encode()
    {
		string resultString = string.Empty;
        
		for(int j = 0; j < storyList.Count; j++)
		{			
			resultString += storyList[j];			
			if(j < storyList.Count - 1)
				resultString += TOKEN;
		}
		// Logs the encoded string on every save.
		Debug.Log("E: " + resultString);
        return resultString;
    }

    public void Decode(string decodeString)
    {        
        // Decoding an empty string adds one empty id, because Split returns a single empty
        // element.
        storyList.Clear();
		
		string[] splitString = decodeString.Split(new string[]{TOKEN}, System.StringSplitOptions.None);

		for (int i = 0; i < splitString.Length; i++)
        {
			storyList.Add(splitString[i]);
        }
    }
}
