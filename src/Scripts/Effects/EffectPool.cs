/*
 * Builds the lookup tables that other effects read, once, at singleton initialization. For each
 * buff type it stores a tint (start and end color plus an animation mode) and, optionally, a
 * particle template; for each projectile graphic it stores a trail template. VUnitEffect reads
 * effect_dict and GetEmitter when a unit's buff changes, and Projectile reads pr_emitter_dict and
 * GetProjectileClipName on launch. Many templates are made by copying the entry built just before
 * and overriding a few settings, so the order of the blocks in OnInitialize matters: editing one
 * entry changes every later entry copied from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectPool : KJSingleton<EffectPool>
{
	#region Enums (3)

		public enum BuffEffectType
		{
			None,
			Burn,
			Poison,
			OrangeHex,
			BlueHex,
			YellowShock,
			BlueShock,
			RedShock,
			PurpleShock,
			YellowOrbit,
			PurpleOrbit,
			BlueOrbit,
			Frost,
			Bleed,
			Heal
		}
	
		public enum ProjectileGraphicType
		{
			Spear,
			Bolt,
			Disc,
			Shard,
			Ball,
			Bubble
		}
	
		public enum ProjectileTrailType
		{
			Spark,
			Small
		}
	
	#endregion Enums 

	#region Variables (5)

		/// <summary>
		/// Filled only by Add; every BuffEffectType except None gets an entry, so indexing with
		/// None throws KeyNotFoundException.
		/// </summary>
		public Dictionary<BuffEffectType, BuffEffectData> effect_dict;
		/// <summary>
		/// Heal, Bleed and None have no particle template; read it through GetEmitter, which
		/// returns null for them.
		/// </summary>
		public Dictionary<BuffEffectType, KJEmitterData> emitter_dict;
		/// <summary>
		/// Projectile indexes this directly, so every ProjectileGraphicType needs an entry; all six
		/// are added in OnInitialize.
		/// </summary>
		public Dictionary<ProjectileGraphicType, KJEmitterData> pr_emitter_dict;
		/// <summary>
		/// Scratch references reused while the tables are built; they hold only the most recently
		/// created entry.
		/// </summary>
		private BuffEffectData effect_data;
		private KJEmitterData emitter_data;
	
	#endregion Variables 

	#region Methods (4)

		// Public Methods (2) 

		public KJEmitterData GetEmitter(BuffEffectType effect_type)
		{
			// Null means the buff has no particles; VUnitEffect then stops the unit's body
			// emitter.
			if (emitter_dict.ContainsKey(effect_type))
			{
				return emitter_dict[effect_type];
			}
			else
			{
				return null;
			}
		}

		public string GetProjectileClipName(ProjectileGraphicType type)
		{
			switch (type)
			{
				case ProjectileGraphicType.Disc: return "pr_disc";
				case ProjectileGraphicType.Bolt: return "pr_bolt";
				case ProjectileGraphicType.Spear: return "pr_spear";
				case ProjectileGraphicType.Shard: return "pr_shard";
				case ProjectileGraphicType.Ball: return "pr_ball";
				// Bubble reuses the ball clip; what sets it apart is its Ring trail in
				// pr_emitter_dict.
				case ProjectileGraphicType.Bubble: return "pr_ball";
				// No declared enum value reaches this; a value cast from outside the range falls
				// back to the spear clip.
				default: return "pr_spear";
			}
		}
		// Protected Methods (1) 

		protected override void OnInitialize()
		{
			// The tables are recreated before filling, because Dictionary.Add throws on a
			// duplicate key if this ran against existing tables.
			base.OnInitialize();
			effect_dict = new Dictionary<BuffEffectType, BuffEffectData>();
			emitter_dict = new Dictionary<BuffEffectType, KJEmitterData>();
			pr_emitter_dict = new Dictionary<ProjectileGraphicType, KJEmitterData>();

			// Shared starting point for the unit buff emitters. Burn, Poison, OrangeHex, Frost,
			// YellowShock and YellowOrbit copy it and override from there; it is never added
			// itself.
			KJEmitterData base_unit_data = new KJEmitterData();
			base_unit_data.SetRadius(75);
			base_unit_data.SetSize(1.2f, 0);
			base_unit_data.SetPower(10, 130);
			base_unit_data.SetDecay(0.3f, 1.3f);
			base_unit_data.SetDirection(0, -1);
			base_unit_data.SetEmissionRate(20);

			Add(BuffEffectType.Burn, new Color(0.25f, 0.05f, 0, 1));
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_unit_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Fire);
			emitter_data.SetColor(new Color(0f, 0f, 0f, 1), new Color(0, 0, 0, 1));
			emitter_dict.Add(BuffEffectType.Burn, emitter_data);

			Add(BuffEffectType.Poison, new Color(0f, 0.15f, 0.03f, 1));
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_unit_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Poison);
			emitter_data.SetColor(new Color(0, 0.25f, 0.05f, 1), new Color(0, 0.15f, 0f, 1));
			emitter_data.SetRotation(KJEmitterData.RotationType.Random);
			emitter_dict.Add(BuffEffectType.Poison, emitter_data);

			Add(BuffEffectType.OrangeHex, new Color(0.25f, 0.05f, 0, 1));
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_unit_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Hex);
			emitter_data.SetColor(new Color(.5f, .25f, 0, 1), new Color(.5f, 0, 0, 1));
			emitter_data.SetPower(0, 0);
			emitter_data.SetEmissionRate(12);
			emitter_data.SetSize(2f, 0f);
			emitter_dict.Add(BuffEffectType.OrangeHex, emitter_data);

			Add(BuffEffectType.BlueHex, new Color(0f, .03f, .1f, 1), BuffEffectData.AnimateType.Glow);
			// At this point emitter_data is the OrangeHex template just added, so BlueHex inherits
			// every OrangeHex setting and changes only its colors.
			KJEmitterData base_blue_hex_emitter_data = emitter_data;
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_blue_hex_emitter_data);
			emitter_data.SetColor(new Color(0f, .15f, .5f, 1), new Color(0, 0, 1, 1));
			emitter_dict.Add(BuffEffectType.BlueHex, emitter_data);

			Add(BuffEffectType.Frost, new Color(.05f, .15f, .35f, 1), BuffEffectData.AnimateType.Glow);
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_unit_data);
			emitter_data.SetSize(1.6f, 0f);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Frost);
			emitter_data.SetColor(new Color(0, .4f, .9f, 1), new Color(0, 0, 1, 1));
			emitter_data.SetRotation(KJEmitterData.RotationType.Random);
			emitter_data.SetPower(10, 80);
			emitter_dict.Add(BuffEffectType.Frost, emitter_data);

			Add(BuffEffectType.YellowShock, new Color(.15f, .03f, .0f, 1), BuffEffectData.AnimateType.Glow);
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_unit_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Shock);
			emitter_data.SetColor(new Color(.5f, .2f, 0, 1), new Color(.5f, 0, 0, 1));
			emitter_data.SetPower(0, 0);
			emitter_data.SetDecay(.1f, .8f);
			emitter_data.SetEmissionRate(25);
			emitter_data.SetSize(2.3f, 0f);
			emitter_dict.Add(BuffEffectType.YellowShock, emitter_data);

			Add(BuffEffectType.BlueShock, new Color(.0f, .03f, .15f, 1), BuffEffectData.AnimateType.Glow);
			// Each shock variant copies the one added just before it (Yellow, then Blue, Red,
			// Purple) and changes only its colors. A change to YellowShock's power, decay, rate or
			// size therefore reaches all four.
			KJEmitterData base_emitter_data = emitter_data;
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetColor(new Color(0, .1f, .35f, 1), new Color(0, 0, .5f, 1));
			emitter_dict.Add(BuffEffectType.BlueShock, emitter_data);

			Add(BuffEffectType.RedShock, new Color(.3f, .03f, .0f, 1), BuffEffectData.AnimateType.Glow);
			base_emitter_data = emitter_data;
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetColor(new Color(.7f, .1f, .0f, 1), new Color(.3f, 0, 0, 1));
			emitter_dict.Add(BuffEffectType.RedShock, emitter_data);

			Add(BuffEffectType.PurpleShock, new Color(.15f, .0f, .2f, 1), BuffEffectData.AnimateType.Glow);
			base_emitter_data = emitter_data;
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetColor(new Color(.5f, .0f, .5f, 1), new Color(0, 0, .5f, 1));
			emitter_dict.Add(BuffEffectType.PurpleShock, emitter_data);

			// The orbit set starts from the unit base but replaces radius, decay, size, rate and
			// power and adds SetOrbit; its end colors use alpha 0.
			Add(BuffEffectType.YellowOrbit, new Color(0.25f, 0.05f, 0, 1));
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_unit_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Hex);
			emitter_data.SetColor(new Color(1, .5f, 0, 1), new Color(1, 0, 0, 0));
			emitter_data.SetEmissionRate(30);
			emitter_data.SetSize(1.2f, 1.2f);
			emitter_data.SetDecay(0.35f, 0.5f);
			emitter_data.SetOrbit(3, 3.5f, 1f);
			emitter_data.SetPower(0, -1);
			emitter_data.SetRadius(100);
			emitter_dict.Add(BuffEffectType.YellowOrbit, emitter_data);

			// PurpleOrbit copies YellowOrbit and BlueOrbit copies PurpleOrbit, so both keep the
			// orbit settings and differ only in color.
			Add(BuffEffectType.PurpleOrbit, new Color(0.15f, 0f, 0.2f, 1));
			base_emitter_data = emitter_data;
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetColor(new Color(.5f, .0f, .5f, 1), new Color(0, 0, .5f, 0));
			emitter_dict.Add(BuffEffectType.PurpleOrbit, emitter_data);

			Add(BuffEffectType.BlueOrbit, new Color(0f, 0.2f, 0.5f, 1));
			base_emitter_data = emitter_data;
			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetColor(new Color(0, .3f, 1, 1), new Color(0, 0, .5f, 0));
			emitter_dict.Add(BuffEffectType.BlueOrbit, emitter_data);

			// Heal and Bleed register a tint only, so GetEmitter returns null for them.
			Add(BuffEffectType.Heal, new Color(0, .3f, .1f, 1));

			Add(BuffEffectType.Bleed, new Color(.25f, 0f, 0, 1));

			// Base for the projectile trails, kept out of the dictionary itself; Disc takes it
			// unchanged, and the other graphics copy and adjust it.
			emitter_data = new KJEmitterData();
			emitter_data.SetConnectedGap(8);
			emitter_data.SetSize(.7f, 0);
			emitter_data.SetRadius(7);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Spark);
			emitter_data.SetDecay(.1f, .7f);
			emitter_data.SetPower(0, 50);
			emitter_data.SetEmissionRate(12);
			emitter_data.SetRotation(KJEmitterData.RotationType.Random);
			base_emitter_data = emitter_data;

			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			pr_emitter_dict.Add(ProjectileGraphicType.Disc, emitter_data);

			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetSize(2, 0);
			emitter_data.SetRadius(12);
			emitter_data.SetDecay(.2f, 1.2f);
			emitter_data.SetConnectedGap(12);
			emitter_data.SetPower(0, 0);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Shock);
			// Bolt overrides size, radius, decay, connected gap and power, and switches to Shock
			// particles.
			pr_emitter_dict.Add(ProjectileGraphicType.Bolt, emitter_data);

			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Frost);
			emitter_data.SetSize(1.2f, 0);
			emitter_data.SetDecay(0.3f, 1.3f);
			pr_emitter_dict.Add(ProjectileGraphicType.Shard, emitter_data);

			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Spark);
			// Spear and Ball set the Spark graphic the base already uses, so their settings match
			// Disc's.
			pr_emitter_dict.Add(ProjectileGraphicType.Spear, emitter_data);

			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Spark);
			pr_emitter_dict.Add(ProjectileGraphicType.Ball, emitter_data);

			emitter_data = new KJEmitterData();
			emitter_data.CopyFrom(base_emitter_data);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Ring);
			emitter_data.SetSize(2, 0);
			pr_emitter_dict.Add(ProjectileGraphicType.Bubble, emitter_data);

			emitter_data = new KJEmitterData();
			emitter_data.SetConnectedGap(5);
			emitter_data.SetSize(1.5f, 0);
			emitter_data.SetRadius(5);
			emitter_data.SetGraphic(KJParticleGraphic.Type.Default);
			emitter_data.SetDecay(.2f, .8f);
			emitter_data.SetPower(0, 200);
			emitter_data.SetRotation(KJEmitterData.RotationType.Random);
		}
	
		// Private Methods (1) 

		private void Add(BuffEffectType buff_effect_type, Color end_color, BuffEffectData.AnimateType animateType = BuffEffectData.AnimateType.Glow)
		{
			// Creates a fresh BuffEffectData on each call; every tint starts from opaque black and
			// moves toward end_color.
			effect_data = new BuffEffectData();
			effect_dict.Add(buff_effect_type, effect_data);
			effect_data.start_color = new Color(0, 0, 0, 1);
			effect_data.end_color = end_color;
			// animateType defaults to Glow, and every call in OnInitialize either omits it or
			// passes Glow.
			effect_data.animate_type = animateType;
		}
	
	#endregion Methods 
}
