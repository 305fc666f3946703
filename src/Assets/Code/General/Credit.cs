/*
 * Sets the header to this GameObject's name and lays out each entry of names as a pooled
 * CreditName, each placed 40 units below the previous one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Credit : MonoBehaviour
{
    private GameObject namePrefab;
    [SerializeField]
    private Text header;
    [SerializeField]
    private GameObject namesHolder;
    public List<string> names = new List<string>();

    public void Deploy()
    {
        header.text = name;
        for (int i = 0; i < names.Count; i++)
        {
            CreditName cn = KJPool.GetNew<CreditName>();
            cn.Deploy(names[i], new Vector2(0, i * -40), namesHolder);
        }
    }
}
