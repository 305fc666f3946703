/// <summary>
/// Defines no units: its constructor body is empty, so this pool adds nothing when built.
/// </summary>
public class Unit_Zone_8 : CoreUnitPool {
	public Unit_Zone_8(){
	}
}
