/*
 * Gives access to a fixed list of six tree ids by index and to its length, through a static
 * Instance that Awake sets to the most recently awakened component.
 */
using UnityEngine;

public class ListBank : MonoBehaviour 
{
    public static ListBank Instance;
    private string[] contents = new string[] { "T1", "T2", "T3", "T4", "T5", "T6"};

    void Awake()
    {
        Instance = this;
    }

    public string getListContent(int index)
    {
        return contents[index];
    }

    public int getListLength()
    {
        return contents.Length;
    }
}
