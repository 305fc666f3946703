/*
 * Holds an ordered list of Ability entries, looked up by index or by UDID. AbiltyForUID scans the
 * list and returns the first match, or null if none matches. Clear, Remove and RemoveAt pad the
 * list with Ability.NullAbility.
 */
using System.Collections.Generic;
using System.Linq;

public class AbilityCollection
{

	public List<Ability> list = new List<Ability>();
	
	public AbilityCollection() {}

	public int Length
	{
		get { return list.Count; }
	}

	/// <summary>
	/// Leaves exactly eight NullAbility entries.
	/// </summary>
	public void Clear()
	{
		list.Clear();
		for (int i = 0; i < 8; i++)
			Add( Ability.NullAbility );
	}
	
	public string[] idList
	{
		get {
			List<string> tempIdList = new List<string>();
			foreach (Ability ability in this.list)
			{
				if (!string.IsNullOrEmpty(ability.UDID))
					tempIdList.Add(ability.UDID);
			}
			return tempIdList.ToArray();
		}
	}

	public bool HasAbility(Ability ability)
	{
		return AbiltyForUID(ability.UDID) == null ? false : true;
	}

	public Ability AbiltyForUID( string UID )
	{
		foreach (Ability ability in this.list)
		{
			if (UID == ability.UDID) return ability;
		}
		return null;
	}

	public Ability this[int index]
	{
		get { return list[index]; }
		set { list[index] = value; }
	}

	public Ability this[string UID]
	{
		get { return AbiltyForUID(UID); }
		// Appends value only when no entry matches UID, so an existing entry is never replaced.
		set
		{
			if (AbiltyForUID(UID) == null)
				Add(value);
		}
	}
	
	public void Add( Ability ability )
	{
		list.Add(ability);
	}

	public void Remove( Ability ability )
	{
		// A NullAbility is appended after removal, so entries after the removed one shift down one
		// index.
		list.Remove(ability);
		list.Add(Ability.NullAbility);
	}

	public void RemoveAt( int index )
	{
		list.RemoveAt(index);
		list.Add(Ability.NullAbility);
	}
}
