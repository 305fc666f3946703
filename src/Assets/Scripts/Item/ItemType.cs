/*
 * Item kinds; None is the zero, default value.
 */
namespace Sonny
{
	public enum ItemType { None, Weapon, Head, Body, Accessory }
}
