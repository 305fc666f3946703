/*
 * Shows one stat line in one of two modes. Plain mode shows a label and a value. Compare mode adds
 * either a sign-plus-amount difference or a mechanic text, with labels colored by stat and
 * differences colored by direction. Both public Deploy overloads lead into DeployWithCompare,
 * which first hides every text so that only the chosen mode's texts end up visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemStatPlate : MonoBehaviour {

    [SerializeField]
    private Color powerColor;
    [SerializeField]
    private Color speedColor;
    [SerializeField]
    private Color vitalityColor;
    [SerializeField]
    private Color defenseColor;
    [SerializeField]
    private Color normalColor;
    [SerializeField]
    private Color specialColor;
    [SerializeField]
    private Color upColor;
    [SerializeField]
    private Color downColor;
    [SerializeField]
    private Text statLabel;
    [SerializeField]
    private Text statValue;
    [SerializeField]
    private Text statLabelCompare;
    [SerializeField]
    private Text statValueCompare;
    [SerializeField]
    private Text statDifferenceCompare;
    [SerializeField]
    private Text mechCompareLabel;
    [SerializeField ]
    private string upSign;
    [SerializeField ]
    private string downSign;
    [SerializeField ]
    private string neutralSign;




    public void Deploy(string label, string value, int colorId = 0, bool specialStatColor = false)
    {
        DeployWithCompare(label, value, colorId, specialStatColor);
    }

    /// <summary>
    /// Compare overload: compareValue is a signed change whose sign picks the up, down or neutral
    /// look.
    /// </summary>
    public void Deploy(string label, string value, int compareValue, int colorId = 0, bool specialStatColor = false, string compareMech = "", bool isPercent=false)
    {
        DeployWithCompare(label, value, colorId, specialStatColor, true, compareValue, compareMech, isPercent);
    }

    void DeployWithCompare(string label, string value, int colorId = 0, bool specialStatColor = false, bool compare = false, int compareValue = 0, string compareMech = "", bool isPercent=false)
    {
        // Hide all six texts first; the branches below re-enable only those of the selected mode,
        // so a plate reused in the other mode shows nothing stale.
        statLabel.gameObject.SetActive(false);
        statValue.gameObject.SetActive(false);
        statLabelCompare.gameObject.SetActive(false);
        statValueCompare.gameObject.SetActive(false);
        statDifferenceCompare.gameObject.SetActive(false);
        mechCompareLabel.gameObject.SetActive(false);


        if (compare)
        {
            statLabelCompare.text = label;
            statLabelCompare.gameObject.SetActive(true);
            statValueCompare.text = value;
            statValueCompare.gameObject.SetActive(true);

            string difference=neutralSign;
            statDifferenceCompare.color = normalColor;

            // Positive means up, negative means down, and zero keeps the neutral sign and normal
            // color. The mechanic label takes the same color but is recolored only for non-zero
            // values.
            if (compareValue > 0)
            {
                difference = upSign;
                statDifferenceCompare.color = upColor;
                mechCompareLabel.color = upColor;
            }
            if (compareValue < 0)
            {
                difference = downSign;
                statDifferenceCompare.color = downColor;
                mechCompareLabel.color = downColor;
            }
            // A non-empty mechanic text replaces the numeric difference entirely.
            if (compareMech.Length > 0)
            {
                mechCompareLabel.text = compareMech;
                mechCompareLabel.gameObject.SetActive(true);
            }
            else
            {
                // Zero shows just the neutral sign; otherwise the magnitude follows the sign, e.g.
                // compareValue -3 with isPercent gives downSign + "3%".
                if (compareValue != 0)
                {
                    difference += Mathf.Abs(compareValue).ToString();
                    if (isPercent)
                        difference += "%";
                }

                statDifferenceCompare.text = difference;
                statDifferenceCompare.gameObject.SetActive(true);
            }
        }
        else
        {
            statLabel.text = label;
            statLabel.gameObject.SetActive(true);
            statValue.text = value;
            statValue.gameObject.SetActive(true);
        }

        // Value colors change only when specialStatColor is true; otherwise they keep whatever was
        // last set.
        if (specialStatColor)
        {
            statValue.color = specialColor;
            statValueCompare.color = specialColor;
        }

        // Ids 1 to 4 set both label colors; 0 or any other id leaves them unchanged.
        switch (colorId){

            case 1:
                statLabel.color = powerColor;
                statLabelCompare.color = powerColor;
            break;
            case 2:
                statLabel.color = defenseColor;
                statLabelCompare.color = defenseColor;
            break;
            case 3:
                statLabel.color = speedColor;
                statLabelCompare.color = speedColor;
            break;
            case 4:
                statLabel.color = vitalityColor;
                statLabelCompare.color = vitalityColor;
            break;

        }


    }



}
