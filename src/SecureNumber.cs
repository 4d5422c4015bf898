/// <summary>
/// Float holder that keeps the value beside a copy shifted by a random offset; reads and writes
/// recompute the shifted copy and, on mismatch while locked, show the cheat UI and throw.
/// </summary>
public class SecureNumber {
	public bool locked = true;
	private float _n;
	private float _random;

	private float _value;

	public SecureNumber (float n = 0) {
		_random = MathFlash.random() * 10000;
		_n = n + _random;
		_value = n;
	}

	public bool Test(float n) {
		if (locked == false) return true;

		float aReverse = n + _random;
		if (_n != aReverse) {
			UI_CheatDetected.killAllAndCreateCheatUI();
			UnityEngine.Debug.LogError("Cheat Detected !");
			throw new System.Exception("Cheat Detected !");
		}
		return true;
	}

	public float value {
		get {
			Test(_value);
			return _value;
		}
		set {
			// NaN writes are ignored.
			if(float.IsNaN( value ) )
					return;

			if (!Test(_value)) return;

			_random = MathFlash.random() * 10000;
			_n = value + _random;
			_value = value;
		}
	}
}
