//	A stat value with a flat bonus and a percentage modifier
public class UnitStat {
	private float _core = 1, _flat,  _mod,  _factor = 1, _final;
	private bool isCalibrated;
	private const float k_MIN_VALUE = 1;

	public UnitStat(){}

	public float Flat{
		get{return _flat;}
		set{ _flat = value;  isCalibrated = false;}
	}

	public float Core{
		get{return _core;}
		set{ _core = value;  isCalibrated = false;
			if(_core<1) _core = 1;
		}
	}

	public float Mod{
		get{return _mod;}
		set{
			_mod = value; 
			isCalibrated = false;
			// The factor is 1 + Mod, clamped at 0, so any Mod below -1 acts as -1.
			_factor = 1 + _mod;
			if (_factor < 0) _factor = 0;
		}	
	}

	public float Final{
		get{
			if (!isCalibrated){
				// Recomputed only after a setter clears isCalibrated. For example, Core 10, Flat 5
				// and Mod 0.2 give (10 + 5) * 1.2 = 18, and any result below k_MIN_VALUE becomes
				// 1.
				_final = (Core + Flat) * _factor;

				if (_final < k_MIN_VALUE) _final = k_MIN_VALUE;
				isCalibrated = true;
			}return _final;
		}
	}
	
	public void CopyFrom(UnitStat model){
		Core	= model.Core;
		Flat	= model.Flat;
		Mod		= model.Mod;
	}
}
