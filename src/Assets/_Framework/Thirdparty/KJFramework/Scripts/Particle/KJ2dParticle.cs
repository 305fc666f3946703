/*
 * Particle that carries a tk2d sprite definition and an array of sprite positions.
 */
using UnityEngine;

public class KJ2dParticle : KJParticle
{
	public tk2dSpriteDefinition spriteDefinition;
	public Vector3[] spritePositions;
}
