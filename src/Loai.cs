using UnityEngine;

/// <summary>
/// Six symbols numbered 1 to 6, used as integer bet keys.
/// </summary>
public enum Loai {
		Bau = 1,
		Cua = 2,
		Tom = 3,
		Ca = 4,
		Ga = 5,
		Nai = 6,

}
