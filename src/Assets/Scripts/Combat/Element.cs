/*
 * Element of abilities and buffs; None is the zero value and means no element.
 */
namespace Sonny
{
	public enum Element { None, Physical, Fire, Frost, Nature, Lightning, Shadow }
}
