/*
 * Offers up to three evolution choices for an ability in combat. Deploy filters the EvolutionPool
 * list by cooldown, target type, power, element and the current evolution, randomly trims it to
 * three and binds one plate per entry. Picking a plate applies the evolution, closes the popup and
 * queues a locked sequencer command. That command starts a timer callback: its first call plays
 * the visual effect, and a later call removes the timer, unlocks the sequence and reports
 * achievements. ability, evolveList, saveEvoIndex and seqCom carry the state across these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using FullInspector;

public class EvolvePopup : KJPopUpContent
{
    [SerializeField] Text headerField;

    [SerializeField] EvolvePlate plate1;
    [SerializeField] EvolvePlate plate2;
    [SerializeField] EvolvePlate plate3;

    Ability ability;
    List<EvolutionData> evolveList;
    KJSequenceCommand seqCom;
    int saveEvoIndex;
    bool isEvoEffectDone;
    void Awake()
    {
        isCommon = false;
    }
    public static EvolvePopup Deploy(Ability ability)
    {
        EvolvePopup popup = KJPopUp.GetNew<EvolvePopup>("EvolvePopup");
        popup.ability = ability;

        popup.SetText(ability.name);
        popup.evolveList = new List<EvolutionData>();

        foreach (var evolution in KJSingleton<EvolutionPool>.Singleton.evolutionDataList)
        {
            // Evolutions needing a longer minimum cooldown are skipped, e.g. minCooldown 3 rejects
            // a 2-turn ability.
            if (evolution.minCooldown > ability.cooldownMax)
            {
                continue;
            }

            // Enemy-only evolutions are skipped for Friend, Self or SelfAndFriend targeting.
            // Friendly-only ones are skipped only for Enemy targeting.
            if (evolution.requiresEnemyTarget)
            {
                if ((ability.targetType == AbilityData.Target.Friend
                    || ability.targetType == AbilityData.Target.Self
                    || ability.targetType == AbilityData.Target.SelfAndFriend
                    ))
                {
                    continue;
                }
            }

            if (evolution.requiresFriendlyTarget)
            {
                if (ability.targetType == AbilityData.Target.Enemy)
                {
                    continue;
                }
            }

            // An ability with a zero power factor cannot take evolutions flagged
            // requiresPowerAbility.
            if (ability.power.Factor == 0)
            {
                if (evolution.requiresPowerAbility)
                {
                    continue;
                }
            }

            // An evolution with element None matches every ability.
            if (evolution.element != Sonny.Element.None)
            {
                if (evolution.element != ability.element)
                {
                    continue;
                }
            }

            // The evolution the ability already has is excluded by name.
            if (ability.evolution != null)
            {
                if (ability.evolution.name == evolution.name)
                {
                    continue;
                }
            }

            popup.evolveList.Add(evolution);
        }

        // Random removal leaves three entries. A shorter list is left as is, and SetPlateToEvo
        // hides the unused plates.
        while (popup.evolveList.Count > 3)
    {
        popup.evolveList.RemoveAt(Random.Range(0, popup.evolveList.Count));
    }
        popup.SetPlateToEvo(popup.plate1, 0);
        popup.SetPlateToEvo(popup.plate2, 1);
        popup.SetPlateToEvo(popup.plate3, 2);


        

        KJPopUp.Deploy(popup);
        return popup;
    }
    void SetPlateToEvo(EvolvePlate plate, int evoIndex)
    {
        if (evolveList.Count > evoIndex)
        {
            // Each plate index maps to its own parameterless handler, because the delegate type
            // carries no index.
            KJ.VoidDelegate action = Evolve1; 

            switch (evoIndex)
            {
                case 0:
                    action = Evolve1;
                    break;
                case 1:
                    action = Evolve2;
                    break;
                case 2:
                    action = Evolve3;
                    break;
            }


            plate.gameObject.SetActive(true);
            var evo = evolveList[evoIndex];

            plate.Deploy(evo.name, evo.description, action, evo);
        }
        else
        {
            plate.gameObject.SetActive(false);
        }
    }

    void Evolve1()
    {
        Evolve(0);
    }

    void Evolve2()
    {
        Evolve(1);
    }

    void Evolve3()
    {
        Evolve(2);
    }

    void Evolve(int index)
    {
        // Saved so ShowEvolveEffect can still find the chosen evolution after the popup closes.
        saveEvoIndex = index;
        ability.Evolve(evolveList[index]);

        CombatController.Singleton.combatScene.Broadcast("Evolve complete! " + ability.name + " is evolved with " + evolveList[index].name + ".", BroadcastBar.BroadcastType.Evo);

        KJCanary.PlaySoundEffect("EvolveSound");
        CombatController.Singleton.combatScene.DeselectTarget(true);

        KJPopUp.Close();
        //show effect take lock  

        seqCom = new KJSequenceCommand(AddShowEvolEffect);
        // The locked command holds the combat sequencer, after a 0.25 delay, until
        // ShowEvolveEffect calls Unlock.
        seqCom.lockSequence = true;
        seqCom.delay = 0.25f;
        CombatController.Singleton.sequencer.Add(seqCom);


    }

    void AddShowEvolEffect()
    {
        isEvoEffectDone = false;
        KJTime.Add(KJTime.TimeSpaceType.System, ShowEvolveEffect, 0.25f, 0);
    }

    void ShowEvolveEffect()
    {
        // The first call plays the effect and sets the flag. The next call removes the timer,
        // unlocks the sequence and reports achievements, so the sequence waits at least one timer
        // interval after the effect.
        if (isEvoEffectDone)
        {
            KJTime.Remove(ShowEvolveEffect);
            seqCom.Unlock();
            KJSingleton<AchievementManager>.Singleton.EventEvoleList(evolveList[saveEvoIndex].UDID);
            KJSingleton<AchievementManager>.Singleton.EventEvoleInFight(ability);
        }
        else
        {
            CombatController.Singleton.ResetCamera();
            ability.unit.vUnit.ShowBuffText(ability.name, "+ " + evolveList[saveEvoIndex].name, ability.element, false);
            KJCamera.Shake(30, KJCamera.ShakeAxis.Y, 0.95f, 0.85f);
            KJCanary.PlaySoundEffect("WarpStrike");
            CombatEffect effect = KJPool.GetNew<CombatEffect>();
            effect.Deploy(AbilityData.CombatAnimationType.Shock.ToString(), ability.unit.vUnit.V2Position, ability.element, true);
            ability.unit.vUnit.unitEffect.FlashHit(new Color(0.7f, 0.2f, 0, 1));
            isEvoEffectDone = true;
        }
    }

    public void SetText(string header)
    {
        headerField.text = header.ToUpper();
    }
}
