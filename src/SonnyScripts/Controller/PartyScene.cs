/*
 * Lists every unlocked unit as a party plate, stacked vertically and centred on the canvas, and
 * links the plates so that a change in one refreshes all of them. Back or Escape fades to the map.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartyScene : MonoBehaviour
{
    [SerializeField]
    private PartyPlate partyPlate;
    [SerializeField]
    private GameObject partyPlatePrefab;
    [SerializeField]
    private Canvas canvas;

    private List<PartyPlate> partyPlateList;

    /// <summary>
    /// Vertical step between plates; it is negative so each later plate sits lower.
    /// </summary>
    private float plateGap = -110f;

    void Start()
    {
        partyPlateList = new List<PartyPlate>();

        // Half the stack's span, so the plates centre on y 0. With three units the offset is 2 ×
        // -110 × -0.5 = 110, which puts the plates at 110, 0 and -110.
        float offset = (Profile.Singleton.unitManager.UnlockedUnits.Count - 1) * plateGap * -0.5f;

        for (int i = 0; i < Profile.Singleton.unitManager.UnlockedUnits.Count; i++)
            DeployPartyPlate(Profile.Singleton.unitManager.UnlockedUnits[i], i, offset);
    }

    private void RefreshPlates()
    {
        foreach (PartyPlate p in partyPlateList)
        {
            p.Refresh();
        }
    }

    private void DeployPartyPlate(UnitProfile unitProfile, int index, float offset)
    {
        PartyPlate newObj = Instantiate(partyPlatePrefab).GetComponent<PartyPlate>();
        newObj.Deploy(unitProfile, false);
        // Every plate gets the same callback, so any plate can redraw the whole list.
        newObj.refreshDelegate = RefreshPlates;
        // Setting parent keeps the world transform, so the scale is reset to one afterward, before
        // local x and y are set.
        newObj.transform.parent = canvas.transform;
        newObj.transform.localScale = Vector3.one;
        newObj.index = index;
        KJMath.SetX(newObj, 0f);
        KJMath.SetY(newObj, plateGap * index + offset);

        partyPlateList.Add(newObj);
    }

    public void OnPressBack()
    {
        KJCore.Singleton.Transitioner.FadeToScene("Map");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnPressBack();
        }
    }
}
