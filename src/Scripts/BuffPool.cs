/*
 * Fills buffDataDict on first access by building the three buff sets in order.
 */
using System.Collections.Generic;

public class BuffPool : KJSingleton<BuffPool>
{
	public Dictionary<string, BuffData> buffDataDict = new Dictionary<string, BuffData>();

	protected override void OnInitialize()
	{
		new NegativeBuffSet();
		new EnemyBuffSet();
		new PositiveBuffSet();
	}
}
