/// <summary>
/// Computes a scaled ability number from base, per-turn and per-execution parts. Final is (ExeFlat
/// + TurnFlat + Flat + Factor * ExternalValue) * TurnMod * ExeMod * ((FactorLevel - 1) * Level +
/// 1), cached until any setter clears isCalibrated. For example, Flat 10, Factor 2, ExternalValue
/// 5, FactorLevel 1.1, Level 3 and default modifiers give 20 * 1.3 = 26. TurnMod and ExeFlat never
/// go below 0. ResetTurn restores both the turn and execution parts, while ResetExe restores only
/// the execution part. CopyFrom copies Factor, Flat, FactorLevel and Level, so ExternalValue and
/// the modifiers restart at their defaults. FinalFactor and FinalFlat leave out level scaling.
/// </summary>
public class AbilityVar
{
	private float _factor = 1;
	private float _flat;

	private float _turnMod = 1;
	private float _turnFlat;

	private float _exeMod = 1;
	private float _exeFlat;

	private float _final;

	private float _level = 1;
	private float _factorLevel = 1;
	private float _externalValue;

	private bool isCalibrated = false;
	
	public float ExternalValue
	{
		get { return _externalValue; }
		set {
			_externalValue = value;
			isCalibrated = false;
		}
	}
	
	public float Flat
	{
		get { return _flat; }
		set { _flat = value; isCalibrated = false; }
	}

	public float Level
	{
		get { return _level; }
		set { _level = value; isCalibrated = false; }
	}

	public float FactorLevel
	{
		get { return _factorLevel; }
		set { _factorLevel = value; isCalibrated = false; }
	}

	public float TurnFlat
	{
		get { return _turnFlat; }
		set { _turnFlat = value; isCalibrated = false; }
	}

	public float Factor
	{
		get { return _factor; }
		set { _factor = value; isCalibrated = false; }
	}

	private float PowerLevelFinal
	{		
		get {
			return (FactorLevel - 1 ) 
				   * Level 
				   + 1;
		}
	}

	public float TurnMod
	{
		get { return _turnMod; }
		set {
			_turnMod = value;
			isCalibrated = false;
			if (_turnMod < 0)
				_turnMod = 0;
		}
	}
	
	public float ExeFlat
	{
		get { return _exeFlat; }
		set {
			_exeFlat = value;
			isCalibrated = false;
			if (_exeFlat < 0)
				_exeFlat = 0;
		}
	}

	public float ExeMod
	{
		get { return _exeMod; }
		set {
			_exeMod = value;
			isCalibrated = false;
		}
	}	
	
	public float Final
	{
		get {
			if( !isCalibrated )
			{
				_final =  ( ExeFlat + TurnFlat + Flat + Factor * ExternalValue ) 
						* TurnMod
	                  	* ExeMod
						* PowerLevelFinal;
				isCalibrated = true;
			}
			return _final;
		}
	}

	public float FinalFactor
	{
		get { return Factor * TurnMod * ExeMod; }
	}
	
	public float FinalFlat
	{
		get { return TurnFlat + Flat + ExeFlat; }
	}

	public void ResetTurn()
	{
		TurnFlat = 0;
		TurnMod = 1;
		ResetExe();
	}

	public void ResetExe()
	{
		ExeMod = 1;
		ExeFlat = 0;
	}

	public static AbilityVar CopyFrom( AbilityVar model)
	{
		AbilityVar var = new AbilityVar();
		var.Factor = model.Factor;
		var.Flat = model.Flat;
		var.FactorLevel = model.FactorLevel;
		var.Level = model.Level;
		return var;
	}
}
