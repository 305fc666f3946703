// The active-ability bar of the AbilityTree scene: AbilityTree redraws its slots after a respec.
public class AbilityPanelTree : AbilityPanel {
}
