/*
 * Base data for a named, leveled entry with an element and an icon, plus helpers that turn
 * tokenized descriptions into display text. The sprite loads lazily from Resources at Path plus
 * "/" plus icon. ReplaceTokens swaps stat keywords, then ends the text with a period and
 * capitalizes it. The numeric and buff ReplaceToken overloads format their value and pass it to
 * the string overload, which wraps known tokens in color and bold rich-text tags.
 */
using UnityEngine;
using Sonny;

public class CoreData
{
	public string name = "Unnamed Data";
	public string UDID = string.Empty;
	public string description = string.Empty;
	public string conditionDescription = string.Empty;
	public string shortDescription = string.Empty;
	public Element element;
	public string icon = "SkillEmpty";
	public int level = 1;
	
	protected Sprite _sprite;
	
	
	public virtual string Path
	{
		get
		{
			return "Skill";
		}
	}
	
	public Sprite sprite
	{
		get {
			// Loads on first read and caches the result; with the defaults this is
			// "Skill/SkillEmpty". If the load finds nothing, _sprite stays null and the next read
			// tries again.
			if(_sprite == null)
			{
				_sprite = Resources.Load<Sprite>(Path+ "/" + icon);
			}
			
			return _sprite;
		}
		set {
			_sprite = value;            
		}
	}
	
	/// <summary>
	/// Copies all eight public fields but not the cached sprite, so the copy's sprite loads from
	/// the copied icon on first read.
	/// </summary>
	public void CoreCopyFrom(CoreData model)
	{
		name = model.name;
		description = model.description;
		shortDescription = model.shortDescription;
		conditionDescription = model.conditionDescription;
		element = model.element;
		icon = model.icon;
		
		UDID = model.UDID;
		level = model.level;
	}

	public virtual string ReplaceTokens(string inputString)
	{
		//Common word keywords
		ReplaceToken(ref inputString, "@kMultiStrike", "multi-strike");
		ReplaceToken(ref inputString, "@kCritChance", "critical strike chance");
		ReplaceToken(ref inputString, "@kCritBonus", "critical strike bonus");
		ReplaceToken(ref inputString, "@kCritDamage", "critical strike damage");
		ReplaceToken(ref inputString, "@kHitChance", "hit chance");
		ReplaceToken(ref inputString, "@kPower", "power");
		ReplaceToken(ref inputString, "@kDefense", "defense");
		ReplaceToken(ref inputString, "@kSpeed", "speed");
		ReplaceToken(ref inputString, "@kFocus", "focus");
		ReplaceToken(ref inputString, "@kAoE", "AoE");		
        // "@Element" is bolded by the string overload's switch.
        ReplaceToken(ref inputString, "@Element", element.ToString());
        
		// Example: "deals fire damage" becomes "Deals fire damage."; null or empty input is
		// returned unchanged.
		if (!string.IsNullOrEmpty(inputString) && inputString[inputString.Length - 1] != '.')
        {
            inputString += ".";
        }

		if (!string.IsNullOrEmpty(inputString))
        {
            inputString = inputString.Substring(0, 1).ToUpper() + inputString.Substring(1);
        }
        
        return inputString;
	}

	protected virtual string ColorTag(string inputString, string colorHex = "FFFFFF")
	{
		return "<color=#" + colorHex +">" + inputString + "</color>";
	}

	protected virtual string BoldTag(string inputString)
	{
		return "<b>" + inputString + "</b>";
	}
    
    public virtual string ReplaceToken(ref string inputString, string token, float replaceNum, bool isPercent = false)
    {
		// The sign is dropped and F0 rounds, so -0.25 as a percent gives "25%" and 12.6 gives
		// "13".
		if (replaceNum < 0)
			replaceNum = replaceNum * -1;

        string replaceString = isPercent ? (replaceNum*100).ToString("F0") + "%" : replaceNum.ToString("F0");
        
        return ReplaceToken(ref inputString, token, replaceString);
    }

    public virtual string ReplaceToken(ref string inputString, string token, BuffData buffData)
    {
        string replaceString = string.Empty;

        if (buffData != null)
        {
            string abilityDesc = string.Empty;

			// The description's first letter is lowered and the text is put in parentheses colored
			// 609775 after the bold buff name; a null buffData replaces the token with an empty
			// string.
			if(!string.IsNullOrEmpty(buffData.abilityDesc))
			{
				abilityDesc = buffData.abilityDesc[0].ToString().ToLower() + buffData.abilityDesc.Substring(1);
				abilityDesc = " " + ColorTag("(" + abilityDesc + ")", "609775");
			}

            replaceString = BoldTag(buffData.name) + abilityDesc;
        }
        
        return ReplaceToken(ref inputString, token, replaceString);
    }
    
    public virtual string ReplaceToken(ref string inputString, string token, string replaceString)
    {
        bool isBold= false;
        string color = string.Empty;

        // Example: "@Damage" with "12" yields <b><color=#FFB561>12 damage</color></b>, because
        // color wraps first and bold goes outside. Tokens not in the switch are inserted as given.
        switch(token)
        {
            case "@Damage":
				isBold = true;
                replaceString = replaceString + " damage";
				color = "FFB561";
                break;

			case "@Healing":
				isBold = true;
				replaceString = replaceString + " HP";
				color = "9DFF61";
				break;

        	case "@Element":
				isBold = true;
                break;

       		case "@Buff":
				isBold = false;
                break;
        }
       
       if (!string.IsNullOrEmpty(color))
       {
           replaceString = ColorTag(replaceString, color);
       } 
        
       if (isBold)
       {
           replaceString = BoldTag(replaceString);
       }
                
        // Every occurrence is replaced; the result is both written back through ref and returned.
        inputString = inputString.Replace(token, replaceString);
        
        return inputString;
    }
}
