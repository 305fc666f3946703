/*
 * Parents a pooled name entry under a holder, sets its local position and shows the given text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditName : MonoBehaviour
{
    [SerializeField]
    private Text text;

    public void Deploy(string name, Vector2 position, GameObject parent)
    {
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = position;
        text.text = name;
    }
}
