/*
 * Holds shared game constants: stage range 1 to 30, game-mode limits, a rank enum, the prefab
 * folder prefix used with Resources.Load, and a time limit.
 */
using UnityEngine;

public class ConstGame : MonoBehaviour {

	private const int release_ver = 1010;
	
	public const int STAGE_MIN = 1;	//ステージの下限
	public const int STAGE_LIMIT = 30;	//ステージの上限
	
	public const int STAGETYPE_DEFAULT = 1;	//デフォルトのゲームモード
	public const int STAGETYPE_LIMIT = 1;	//ゲームモードの上限

	/// <summary>
	/// Values rise strictly but skip some integers, so they cannot serve as contiguous indexes;
	/// casting to int gives the stored value.
	/// </summary>
	public enum RANKNAME_LV : int {
		RANKNAME_DEFAULT = 0,
		RANKNAME_0 = 1,
		RANKNAME_1 = 2,
		RANKNAME_2 = 3,
		RANKNAME_3 = 4,
		RANKNAME_4 = 5,
		RANKNAME_5 = 6,
		RANKNAME_6 = 8,
		RANKNAME_7 = 10,
		RANKNAME_8 = 11,
		RANKNAME_9 = 13,
		RANKNAME_10 = 14,
		RANKNAME_11 = 16,
		RANKNAME_12 = 17,
		RANKNAME_13 = 19,
		RANKNAME_14 = 20,
		RANKNAME_15 = 21,
		RANKNAME_16 = 22,
		RANKNAME_17 = 24,
		RANKNAME_18 = 25,
		RANKNAME_19 = 26,
		RANKNAME_20 = 28,
		RANKNAME_21 = 30,
		RANKNAME_22 = 32,
		RANKNAME_23 = 34,
		RANKNAME_24 = 35,
		RANKNAME_25 = 36,
		RANKNAME_26 = 38,
		RANKNAME_27 = 41,
		RANKNAME_28 = 45,
		RANKNAME_29 = 50,
		RANKNAME_MAX = 51
	};
	
	public const string PREFABS_ROOTDIR = "prefabs/";

	public const float LIMIT_TIME = 60.0f;
}
