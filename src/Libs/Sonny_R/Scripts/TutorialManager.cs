/*
 * Holds a completion flag for every tutorial chain in TutorialPool, all false at construction.
 * Encode writes "key*T*True" pairs joined by "*X*", and Decode reads them back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager
{
	const string TOKEN = "*X*";
	const string TOKEN2 = "*T*";
	public Dictionary<string, bool> tutorialDict = new Dictionary<string, bool>();
	
	public TutorialManager()
	{
		CopyTutorialKeys(KJSingleton<TutorialPool>.Singleton.tutorialChainDict);
	}
	
	public void CopyTutorialKeys(Dictionary<string, TutorialChain> chainDic)
	{
		tutorialDict.Clear();
		
		foreach(string chainKey in chainDic.Keys)
		{
			tutorialDict.Add(chainKey, false);
		}		
	}
	
	public void Reset()
	{
		// The keys are copied to a list first because assigning through the dictionary while
		// enumerating its Keys throws.
		foreach(string key in new List<string>(tutorialDict.Keys))
		{
			tutorialDict[key] = false;
		}
	}
	
	public void CompleteTutorial(string UID)
	{
		// Setting through the indexer adds an unknown UID, while CheckTutorial throws
		// KeyNotFoundException for one.
		tutorialDict[UID] = true;
	}
	
	public bool CheckTutorial(string UID)
	{
		return tutorialDict[UID];
	}
	
	public string Encode()
	{
		string resultString = string.Empty;
		int i = 0;
		foreach(KeyValuePair<string, bool> pair in tutorialDict)
		{			
			resultString += ( pair.Key + TOKEN2 + pair.Value );
			
			if(i < tutorialDict.Count - 1)
				resultString += TOKEN;
			
			i++;
		}
		
		return resultString;
	}
	
	public void Decode(string decodeString)
	{
		string[] splitString = decodeString.Split(new string[]{TOKEN}, StringSplitOptions.None);

		for (int i = 0; i < splitString.Length; i++)
		{
			string[] args = splitString[i].Split(new string[]{TOKEN2}, StringSplitOptions.None);
			string key = args[0];
			// bool.Parse accepts the "True"/"False" text that Encode writes. A piece without
			// "*T*", such as the whole of an empty input, has no args[1] and throws. Keys no
			// longer in the pool are ignored.
			bool boolean = bool.Parse(args[1]);
			if(tutorialDict.ContainsKey(key))
			{	
				tutorialDict[key] = boolean;
			}
		}
	}
}
