/*
 * Defines a pool for this zone whose constructor creates no units.
 */
using UnityEngine;

public class Unit_Zone_10 : CoreUnitPool {

    public Unit_Zone_10() {
    }

	void Start () {
	
	}
	
	void Update () {
	
	}
}
