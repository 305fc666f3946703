/*
 * Item rarity grades; None is the zero, default value.
 */
namespace Sonny
{
	public enum ItemRarity { None, Common, Uncommon, Rare, Secret }
}
