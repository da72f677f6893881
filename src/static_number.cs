/*
 * Holds the game's shared state as static fields that other classes read and change directly.
 * save.sys_load and save.ichi_load fill sikin, the stage flags, name and id. save.kazu_reset
 * zeroes the mikata_kazu and kabe_kazu counters, and ichi_load increments them once per loaded
 * object. The projectile classes check shouri and reduce player_hp. Start and Update are empty, so
 * nothing here changes on its own.
 */
using UnityEngine;

public class static_number : MonoBehaviour {
	/// <summary>
	/// This default stays until sys_load overwrites it; sys_shokika writes the same 10000 into a
	/// new sys file.
	/// </summary>
	public static int max_sikin = 10000;//ほしょう
	public static int max_sikin_b;
	public static int sikin = 10000;
	public static float def_point = 10000;
	public static int sikin_b;//もとにもどすように資金額入れますよ
	/// <summary>
	/// Suffixes match the mikata_shurui codes counted in save.ichi_load, so a loaded code 23
	/// increments mikata_kazu_23.
	/// </summary>
	public static int mikata_kazu_1;//今いくつ建てた？
	public static int mikata_kazu_2;
	public static int mikata_kazu_3;
	public static int mikata_kazu_4;
	public static int mikata_kazu_5;
	public static int mikata_kazu_11;
	public static int mikata_kazu_12;
	public static int mikata_kazu_13;
	public static int mikata_kazu_14;
	public static int mikata_kazu_15;
	public static int mikata_kazu_21;
	public static int mikata_kazu_22;
	public static int mikata_kazu_23;
	public static int mikata_kazu_24;
	public static int mikata_kazu_25;
	public static int mikata_kazu_31;
	public static int mikata_kazu_32;
	public static int mikata_kazu_33;
	public static int mikata_kazu_34;
	public static int mikata_kazu_35;
	/// <summary>
	/// kabe_kazu_1 to kabe_kazu_5 count the kabe_shurui codes 101 to 105 in turn.
	/// </summary>
	public static int kabe_kazu_1;//今いくつ建てた？
	public static int kabe_kazu_2;
	public static int kabe_kazu_3;
	public static int kabe_kazu_4;
	public static int kabe_kazu_5;
	/// <summary>
	/// The numeric suffixes follow the same mikata_shurui codes as the counters above.
	/// </summary>
	public static int mikata_cost_1 = 100;//いくらかかった？
	public static int mikata_cost_2 = 200;//いくらかかった？
	public static int mikata_cost_3 = 300;
	public static int mikata_cost_4 = 400;
	public static int mikata_cost_5 = 500;
	public static int mikata_cost_11 = 200;
	public static int mikata_cost_12 = 300;
	public static int mikata_cost_13 = 400;
	public static int mikata_cost_14 = 700;
	public static int mikata_cost_15 = 1000;
	public static int mikata_cost_21 = 300;
	public static int mikata_cost_22 = 500;
	public static int mikata_cost_23 = 500;
	public static int mikata_cost_24 = 1000;
	public static int mikata_cost_25 = 2000;
	public static int mikata_cost_31 = 300;
	public static int mikata_cost_32 = 400;
	public static int mikata_cost_33 = 500;
	public static int mikata_cost_34 = 1200;
	public static int mikata_cost_35 = 2000;
	public static float bairitu1 = 1.05f;//tamaの強さの倍率
	public static float bairitu2 = 1.1f;
	public static float bairitu3 = 1.2f;
	public static float bairitu4 = 1.3f;
	public static float bairitu5 = 1.5f;
	public static float bairitu11 = 1.1f;
	public static float bairitu12 = 1.2f;
	public static float bairitu13 = 1.2f;
	public static float bairitu14 = 1.5f;
	public static float bairitu15 = 1.8f;
	public static float bairitu21 = 1.2f;
	public static float bairitu22 = 1.3f;
	public static float bairitu23 = 1.3f;
	public static float bairitu24 = 1.3f;
	public static float bairitu25 = 1.5f;
	public static float bairitu31 = 1.4f;
	public static float bairitu32 = 1.4f;
	public static float bairitu33 = 1.6f;
	public static float bairitu34 = 1.8f;
	public static float bairitu35 = 2f;
	public static int kabe_cost_1 = 10;//いくらかかった？
	public static int kabe_cost_2 = 30;//いくらかかった？
	public static int kabe_cost_3 = 80;
	public static int kabe_cost_4 = 150;
	public static int kabe_cost_5 = 500;
	public static float kabe_bairitu1 = 1.05f;//kabeのhpの倍率
	public static float kabe_bairitu2 = 1.1f;
	public static float kabe_bairitu3 = 1.15f;
	public static float kabe_bairitu4 = 1.2f;
	public static float kabe_bairitu5 = 1.25f;
	/// <summary>
	/// name and id are the two strings sys_save stores in the sys file.
	/// </summary>
	public static string name=""; //プレイヤー用
	public static string id="12345"; //プレイヤー用
	public static int enemy_kazu=100;
	public static int teki_kazu;
	/// <summary>
	/// Both projectile classes apply hits only while this is 0.
	/// </summary>
	public static int shouri = 0;
	public static int clearstage;
	/// <summary>
	/// Enemy projectiles that touch a Player-tagged object subtract their full tama_iryoku here,
	/// with no defence reduction.
	/// </summary>
	public static float player_hp=1000;
	/// <summary>
	/// Stored in sys in the order stage1c to stage12c, followed by kaiwa1.
	/// </summary>
	public static bool stage1c;//true だとクリアしたとみなす
	public static bool stage2c;
	public static bool stage3c;
	public static bool stage4c;
	public static bool stage5c;
	public static bool stage6c;
	public static bool stage7c;
	public static bool stage8c;
	public static bool stage9c;
	public static bool stage10c;
	public static bool stage11c;
	public static bool stage12c;
	public static bool kaiwa1;//決められたステージの最初に一回だけ話が始まる仕組みに
	/// <summary>
	/// With the default of 100, save.ichi_load doubles the loaded sikin; only -1 and 0 leave it
	/// unchanged.
	/// </summary>
	public static int stage = 100; //メニューシーンでは-1, =0。engineでは設定して遊んでもらう。デバッグ中は直で指定するときも
	public static int level = 100;
	public static float bgm_onryou = 0.3f;
	public static float kouka_onryou = 0.3f;

	void Start () {	
	}
	
	void Update () 
	{
	}
}
