/// <summary>
/// Holds one Zone built by CreateNewZone; AddItemDrop then needs that zone to have a current fight.
/// </summary>
public class CoreZonePool
{
	public Zone zone;
	public string zoneId = "Z0";

	public void CreateNewZone(string name, int level)
	{
		zone = new Zone(name, level);
	}

	public void AddItemDrop(float chance)
	{
		zone.fight.loot.procChance = chance;
		zone.fight.dropZoneId = zoneId;
	}
}
