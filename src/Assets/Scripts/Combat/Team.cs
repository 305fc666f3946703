/*
 * Represents one side in combat: its units, the opposing team, a screen position and a facing
 * direction. CreateUnit builds a Unit from data, adds it to this team's list and to the static
 * AllUnits list shared by every team, and has the combat scene create its view. CleanUnits removes
 * units whose view is ready to be terminated, then AssignUnitAnchors spreads the rest around the
 * team position. RandomUnit, WeakestUnit and ActiveUnits consider living units only. CleanUnits
 * never removes from AllUnits; only Reset clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Team
{
	public Team enemyTeam;
	
	public List<Unit> unitList;
	/// <summary>
	/// Created lazily by AllUnits on first access.
	/// </summary>
	public static List<Unit> _AllUnits;
	
	Vector2 position;
	public int direction = 1;
	
	public Team(Vector2 position, int direction = 1)
	{
		this.position = position;
		this.direction = direction;
		unitList = new List<Unit>();
	}
	
	public static List<Unit> AllUnits
	{
		get
		{
			if (_AllUnits == null)
			{
				_AllUnits = new List<Unit>();
			}
			
			return _AllUnits;
		}
	}
	
	public static void Reset()
	{
		AllUnits.Clear();
	}
	
	public Unit CreateUnit(UnitData unitData, int level = -1)
	{
		Unit unit = new Unit();
		unit.team = this;
		unit.CopyFrom(unitData);
		
		// The default of -1 keeps the level copied from the unit data.
		if (level != -1)
		{
			unit.level = level;
		}
		
		if (this == CombatController.Singleton.enemyTeam)
		{
			unit.globalStatFactor = Formula.EnemyStatFactor;
		}
		
		bool hasEvo = false;
		
		// Evo is enabled only for "S1" units, and only when the profile allows it.
		if (unitData.UDID == "S1")
		{
			if (Profile.Singleton.CanUseEvo)
			{
				hasEvo = true;
			}
			
			unit.CalibrateElementBonusForSonny();
		}
		
		unit.Initialize(hasEvo);
		CombatController.Singleton.combatScene.CreateUnit(unit);
		
		unitList.Add(unit);
		AllUnits.Add(unit);
		
		return unit;
	}
	
	public void CleanUnits()
	{
		// Walks backwards so that RemoveAt does not shift units that are still to be checked.
		for (int i = unitList.Count - 1; i > -1; i--)
		{
			Unit unit = unitList[i];
			
			if (unit.vUnit.isReadyToBeTerminated)
			{
				unit.Terminate();
				unitList.RemoveAt(i);
				
				// When removing index 0 leaves two units, the first one left is moved to the end,
				// swapping their order before the anchors are reassigned.
				if (unitList.Count == 2 && i == 0)
				{
					Unit unit2 = unitList[0];
					unitList.RemoveAt(0);
					unitList.Add(unit2);
				}
			}
		}
		
		AssignUnitAnchors();
	}
	
	public void AssignUnitAnchors(bool startFromOut = false)
	{
		int count = unitList.Count;
		float offsetRad = 0;
		
		float distance = 130;
		
		// The angle offset is 0.24π for two units and 2π/5 for three; any other count uses 0.
		if (count == 2)
		{
			offsetRad = .48f * Mathf.PI * .5f;
		}
		
		if (count == 3)
		{
			offsetRad = 2 * Mathf.PI / 5;
		}
		
		for (int i = count - 1; i > -1; i--)
		{
			Unit unit = unitList[i];
			Vector2 anchor = new Vector2(position.x, position.y);
			
			if (count > 1)
			{
				// For two units with direction 1, unit 0 sits at angle 0.24π, about 88 left and 95
				// up from position, and unit 1 sits directly opposite. A single unit stays on
				// position.
				float rad = offsetRad + (float) i / count * Mathf.PI * 2;
				anchor.x = position.x + Mathf.Sin(rad) * distance * -direction;
				anchor.y = position.y + Mathf.Cos(rad) * distance;
			}
			
			unit.vUnit.SetAnchor(anchor, direction);
			
			if (startFromOut)
			{
				// Places the unit 600 behind its anchor, against the facing direction, so that it
				// walks in.
				unit.vUnit.SetPosition(anchor.x + 600 * -direction, anchor.y);
			}
			
			unit.vUnit.MoveToAnchor();
		}
	}
	
	public float HighestSpeed
	{
		get
		{
			float speed = 0;
			
			// Includes dead units and returns 0 for an empty team.
			foreach (Unit unit in unitList)
			{
				if (unit.Speed.Final > speed)
				{
					speed = unit.Speed.Final;
				}
			}
			
			return speed;
		}
	}
	
	public List<Unit> ActiveUnits
	{
		get
		{
			List<Unit> list = new List<Unit>();
			
			foreach (Unit unit in unitList)
			{
				if (unit.isAlive)
				{
					list.Add(unit);
				}
			}
			
			return list;
		}
	}
	
	public Unit RandomUnit
	{
		get
		{
			List<Unit> list = ActiveUnits;
			
			if (list.Count > 0)
			{
				return KJDice.TrueRandomMemberOf<Unit>(list);
			}
			
			else
			{
				return null;
			}
		}
	}
	
	public Unit WeakestUnit
	{
		get
		{
			List<Unit> list = ActiveUnits;
			Unit unit = null;
			// Starts at 1 with a strict comparison, so full-HP units are never chosen. The result
			// is null when every living unit is at full HP or none are alive.
			float percent = 1;
			
			foreach (Unit u in list)
			{
				if (u.HP.Percent < percent)
				{
					percent = u.HP.Percent;
					unit = u;
				}
			}
			
			return unit;
		}
	}
	
	public List<Unit> ActiveFriendsOf(Unit mainUnit)
	{
		List<Unit> list = new List<Unit>();
		
		foreach (Unit unit in unitList)
		{
			if (unit.isAlive && unit != mainUnit)
			{
				list.Add(unit);
			}
		}
		
		return list;
	}
}
