/*
 * Drives one placed unit. Start picks a material and stats from mikata_shurui, clones a wall
 * object for types 22–25, and creates an HP bar under a shared UI folder. Each Update advances
 * kougeki_count while static_number.shouri is 0. Once the count passes kougeki_delay, it fires
 * that type's pattern by cloning the scene's "mikata_tama" object through tama_sakusei or
 * tama_sakusei2 and setting fields on the clone's tama_control. The same Update places and scales
 * the HP bar from the camera projection. At zero HP it decrements the type's static_number counter
 * and destroys the unit, its bar and its wall. Touching another "mikata"-tagged object while
 * higher than it removes this unit, with a refund in stages 0 and -1.
 */
using UnityEngine;

/// <summary>
/// Needs, before Start, the statics in Findgameobject (camera, HP bar template, HP folder) and
/// scene objects named "mikata_tama" and, for wall types, "tate", "kekkai", "hansha" or "kaihuku".
/// GameObject.Find returns null for a missing name, so the following GetComponent or Instantiate
/// call then throws.
/// </summary>
public class mikata_control : MonoBehaviour {
	
	private GameObject camera_ob;
	private Camera camera_camera;
	private game_control camera_sc;		//カメラのホストとなるゲームオブジェクトのスクリプト

	private Transform ichiban_mae_tr;	//一番前にいる敵のtransform（ふれあう前に死んでホストが消えているかもしれない）
	private float teki_tono_kyori;		//3D距離
	/// <summary>
	/// Unit direction from this unit to the front target, rebuilt for each aimed shot in
	/// tama_sakusei.
	/// </summary>
	private Vector3 nerai_vec;
	
	/// <summary>
	/// Selects everything type-specific; the handled values are 1–5, 11–15, 21–25 and 31–35. Any
	/// other value keeps the default stats from Start and fires nothing, and values below 1 never
	/// advance kougeki_count.
	/// </summary>
	public int mikata_shurui;		//味方の種類

	private GameObject this_ob;		//自分のゲームオブジェクトとtransform
	private Transform this_tr;		//GameObject.transform

// 攻撃
	public int kougeki_count = 0;		//攻撃間隔のカウント用
	/// <summary>
	/// A shot happens when kougeki_count exceeds this, so the period is kougeki_delay + 1 Updates:
	/// 50 gives one shot every 51 frames. Start replaces the default 60 only for the shooting
	/// types, not for 21–25.
	/// </summary>
	private int kougeki_delay = 60;		//攻撃間隔
	private GameObject tama_ob;			//弾のホストとなるプレハブ
	/// <summary>
	/// Last bullet created. tama_sakusei, tama_sakusei2 and ta_sa_re all act on this shared field,
	/// so code that sets flags right after one of those calls edits the bullet just made.
	/// </summary>
	private GameObject tama_kari_ob;	//弾
	private Transform tama_kari_tr;		//GameObject.transform
	private Rigidbody tama_kari_ri;		//GameObject.rigidbody
	/// <summary>
	/// Starts as the template's component in Start and is replaced by each new bullet's component
	/// in tama_sakusei and tama_sakusei2.
	/// </summary>
	private tama_control tama_kari_control_sc;	//弾のスクリプト
	
// 弾関係
	public float mikata_maxHP = 100.0f;	//最大HP
	/// <summary>
	/// Set to mikata_maxHP at the end of Start, so any inspector value is replaced; Update reads it
	/// every frame for the gauge and the zero-HP removal.
	/// </summary>
	public float mikata_HP = 100.0f;	//HP
	/// <summary>
	/// Impulse size per bullet. The direction vectors built here are unit length, so each bullet's
	/// velocity change is tama_speed divided by its Rigidbody mass. It is also handed to homing
	/// bullets as their speed.
	/// </summary>
	public float tama_speed = 1;		//弾の速さ
	/// <summary>
	/// Hold the other object of the latest collision and are overwritten on every collision call.
	/// </summary>
	private GameObject aite_ob;
	private Transform aite_tr;
	private mikata_control aite_mikata_con;
	/// <summary>
	/// Horizontal angle in degrees, turning from +x toward +z.
	/// </summary>
	private float tama_kakudo;
	/// <summary>
	/// Elevation in degrees toward +y; 75 or 80 tilts a shot mostly upward.
	/// </summary>
	private float tama_kakudo2;
	
	/// <summary>
	/// Unit materials picked in Start: one_way, three_way, five_way, nine_way and rensha for types
	/// 1–5, and matNN for type NN.
	/// </summary>
	public Material one_way;
	public Material three_way;
	public Material five_way;
	public Material nine_way;
	public Material rensha;
	public Material mat11;
	public Material mat12;
	public Material mat13;
	public Material mat14;
	public Material mat15;
	public Material mat21;
	public Material mat22;
	public Material mat23;
	public Material mat24;
	public Material mat25;
	
	public Material mat31;
	public Material mat32;
	public Material mat33;
	public Material mat34;
	public Material mat35;
	
	/// <summary>
	/// Bullet materials applied by ta_sa_re: tama_1 to tama_5 for types 1–5 and tama_NN for type
	/// NN; types 21–25 have no bullet material.
	/// </summary>
	public Material tama_1;
	public Material tama_2;
	public Material tama_3;
	public Material tama_4;
	public Material tama_5;
	public Material tama_11;
	public Material tama_12;
	public Material tama_13;
	public Material tama_14;
	public Material tama_15;
	public Material tama_31;
	public Material tama_32;
	public Material tama_33;
	public Material tama_34;
	public Material tama_35;
	public Material kabe_1;
	public Material kabe_2;
	public Material kabe_3;
	
	/// <summary>
	/// Copied into each bullet's tama_iryoku. Start sets it only for the shooting types, so other
	/// types keep the inspector value.
	/// </summary>
	public float iryoku;
	/// <summary>
	/// Reset to 0 in Start; only type 21 gets nonzero values, 50 and 20.
	/// </summary>
	public float def1;
	public float def2;
	
// 壁用
	public GameObject tate_ob;
	private Transform tate_tr;
	private GameObject tate_moto_ob;		//シーン内に置いておく壁
	
	
	
// HPバー(UI)関係
	public GameObject HP_bar_ob;		//ホストオブジェクトにインスタンスを入れる
	private Transform HP_bar_tr;
	private RectTransform HP_bar_retr;		//HP
	
//	/緑ゲージ
	private GameObject HP_bar_midori_ob;	//増減用
	private Transform HP_bar_midori_tr;		//取得用
	private RectTransform HP_bar_midori_retr;		//rect
	
//	計算式
	private float HP_bar_scale;				//距離
	private Vector3 W_to_S;					//ワールド座標かららスクリーン座標への変換値


	/// <summary>
	/// Order matters here. Stats are set after the material block, and mikata_HP is copied from
	/// mikata_maxHP last. The HP bar references must exist before the first Update reads
	/// HP_bar_retr and HP_bar_midori_retr.
	/// </summary>
	private void Start () {
		camera_ob = Findgameobject.camera_ob;
		camera_camera = Findgameobject.camera_camera;
		camera_sc = Findgameobject.camera_gamecontrol_sc;
		this_ob = this.gameObject;
		this_tr = this_ob.transform;
		
		// Every shot clones this found object, so it has to stay in the scene for the unit's
		// lifetime.
		tama_ob = GameObject.Find ("mikata_tama");
		tama_kari_control_sc = tama_ob.GetComponent<tama_control>();
		
		
		//* タイプごとのメッシュと弾を決める*//
		//射撃*//
		if (mikata_shurui == 1) {
			this_ob.renderer.material = one_way;
		} else if (mikata_shurui == 2) {
			this_ob.renderer.material = three_way;
		} else if (mikata_shurui == 3) {
			this_ob.renderer.material = five_way;
		} else if (mikata_shurui == 4) {
			this_ob.renderer.material = nine_way;
		} else if (mikata_shurui == 5) {
			this_ob.renderer.material = rensha;
		} else if (mikata_shurui == 11) {
			this_ob.renderer.material = mat11;
		} else if (mikata_shurui == 12) {
			this_ob.renderer.material = mat12;
		} else if (mikata_shurui == 13) {
			this_ob.renderer.material = mat13;
		} else if (mikata_shurui == 14) {
			this_ob.renderer.material = mat14;
		} else if (mikata_shurui == 15) {
			this_ob.renderer.material = mat15;
		} else if (mikata_shurui == 21) {
			this_ob.renderer.material = mat21;
		} else if (mikata_shurui == 22) {
			this_ob.renderer.material = mat22;
			
			tate_moto_ob = GameObject.Find ("tate");
			// Cloned far below at y = -1000 so it stays out of the way until Update, more than 10
			// counted frames later, starts moving it onto this unit.
			tate_ob = Instantiate (tate_moto_ob, new Vector3 (0, -1000, 0), Quaternion.identity) as GameObject;
			tate_tr = tate_ob.transform;
		} else if (mikata_shurui == 23) {
			this_ob.renderer.material = mat23;
			
			tate_moto_ob = GameObject.Find ("kekkai");
			tate_ob = Instantiate (tate_moto_ob, new Vector3 (0, -1000, 0), Quaternion.identity) as GameObject;
			tate_tr = tate_ob.transform;
		} else if (mikata_shurui == 24) {
			this_ob.renderer.material = mat24;
			
			tate_moto_ob = GameObject.Find ("hansha");
			tate_ob = Instantiate (tate_moto_ob, new Vector3 (0, -1000, 0), Quaternion.identity) as GameObject;
			tate_tr = tate_ob.transform;
		} else if (mikata_shurui == 25) {
			this_ob.renderer.material = mat25;
			
			tate_moto_ob = GameObject.Find ("kaihuku");
			tate_ob = Instantiate (tate_moto_ob, new Vector3 (0, -1000, 0), Quaternion.identity) as GameObject;
			kaihuku_control kaihuku1_sc = tate_ob.GetComponent<kaihuku_control>();
			// Only the type 25 clone gets its kaihuku_control flag set at creation.
			kaihuku1_sc.kaisi_flag = true;
			tate_tr = tate_ob.transform;
		} else if (mikata_shurui == 31) {
			this_ob.renderer.material = mat31;
		} else if (mikata_shurui == 32) {
			this_ob.renderer.material = mat32;
		} else if (mikata_shurui == 33) {
			this_ob.renderer.material = mat33;
		} else if (mikata_shurui == 34) {
			this_ob.renderer.material = mat34;
		} else if (mikata_shurui == 35) {
			this_ob.renderer.material = mat35;
		}
		
		
//射撃
		//* 基礎ステータス決め *//
		
		//* ノンデフォルトステータス *//
		mikata_maxHP = 10;
		// Defaults before the per-type blocks: mikata_maxHP 10, no defense, tama_speed 5.
		// kougeki_delay keeps its field value 60 unless a block changes it.
		def1 = 0;
		def2 = 0;
		tama_speed = 5;
		
		
		//* 各ユニットステータス決め *//
		if (mikata_shurui == 1) {
			mikata_maxHP = 500;
			tama_speed = 15;
			kougeki_delay = 50;
			iryoku = 100;
		} else if (mikata_shurui == 2) {
			mikata_maxHP = 500;
			tama_speed = 15;
			kougeki_delay = 65;
			iryoku = 100;
		} else if (mikata_shurui == 3) {
			mikata_maxHP = 500;
			tama_speed = 15;
			kougeki_delay = 80;
			iryoku = 100;
		} else if (mikata_shurui == 4) {
			mikata_maxHP = 500;
			tama_speed = 15;
			kougeki_delay = 100;
			iryoku = 100;
		} else if (mikata_shurui == 5) {
			mikata_maxHP = 500;
			tama_speed = 15;
			kougeki_delay = 10;
			iryoku = 100;
		}
		
		if (mikata_shurui == 11) {
			mikata_maxHP = 300;
			tama_speed = 5;
			kougeki_delay = 60;
			iryoku = 100;
		}  else if (mikata_shurui == 12) {
			mikata_maxHP = 300;
			tama_speed = 25;
			kougeki_delay = 90;
			iryoku = 100;
		}  else if (mikata_shurui == 13) {
			mikata_maxHP = 300;
			tama_speed = 5;
			kougeki_delay = 90;
			iryoku = 100;
		}  else if (mikata_shurui == 14) {
			mikata_maxHP = 300;
			tama_speed = 7;
			kougeki_delay = 100;
			iryoku = 100;
		}  else if (mikata_shurui == 15) {
			mikata_maxHP = 300;
			tama_speed = 15;
			kougeki_delay = 120;
			iryoku = 100;
		} else if (mikata_shurui == 21) {
			// Type 21 changes no speed, delay or iryoku and has no attack branch in Update; it
			// only gets HP and the two defense values.
			mikata_maxHP = 2000;
			def1 = 50;
			def2 = 20;
		} else if (mikata_shurui == 22) {
			mikata_maxHP = 1000;
		} else if (mikata_shurui == 23) {
			mikata_maxHP = 1000;
		} else if (mikata_shurui == 24) {
			mikata_maxHP = 1000;
		} else if (mikata_shurui == 25) {
			mikata_maxHP = 500;
		} else if (mikata_shurui == 31) {
			mikata_maxHP = 500;
			tama_speed = 10;
			kougeki_delay = 100;
			iryoku = 150;
		} else if (mikata_shurui == 32) {
			mikata_maxHP = 500;
			tama_speed = 10;
			kougeki_delay = 100;
			iryoku = 150;
		} else if (mikata_shurui == 33) {
			mikata_maxHP = 500;
			tama_speed = 18;
			kougeki_delay = 150;
			iryoku = 150;
		} else if (mikata_shurui == 34) {
			mikata_maxHP = 500;
			tama_speed = 18;
			kougeki_delay = 150;
			iryoku = 150;
		} else if (mikata_shurui == 35) {
			mikata_maxHP = 500;
			tama_speed = 10;
			kougeki_delay = 250;
			iryoku = 220;
		}
		
			
		//* ステータス決定 *//
		mikata_HP = mikata_maxHP;	//現在のHP
		
		
		//*HPバー関係*//
		HP_bar_ob = Instantiate (Findgameobject.HP_bar_ob) as GameObject;
		HP_bar_tr = HP_bar_ob.transform;
		// After parenting, the anchoredPosition that Update writes is taken relative to the shared
		// HP folder.
		HP_bar_tr.SetParent (Findgameobject.HP_folder_tr);
		
		HP_bar_retr = HP_bar_ob.GetComponent<RectTransform>();
		
		// The green child's x scale shows the HP ratio. FindChild gives null if the cloned bar has
		// no child by this name.
		HP_bar_midori_tr = HP_bar_tr.FindChild ("HP_midori");			//interior
		HP_bar_midori_ob = HP_bar_midori_tr.gameObject;
		HP_bar_midori_retr = HP_bar_midori_ob.GetComponent<RectTransform>();
		
		
	}

//*　タイプごとの弾メッシュ　*//
	private void ta_sa_re () {
		// Types with no branch here leave the clone with the material it copied from the template.
		if (mikata_shurui == 1) {
			tama_kari_ob.renderer.material = tama_1;
		} else if (mikata_shurui == 2) {
			tama_kari_ob.renderer.material = tama_2;
		} else if (mikata_shurui == 3) {
			tama_kari_ob.renderer.material = tama_3;
		} else if (mikata_shurui == 4) {
			tama_kari_ob.renderer.material = tama_4;
		} else if (mikata_shurui == 5) {
			tama_kari_ob.renderer.material = tama_5;
		}
		
		if (mikata_shurui == 11) {
			tama_kari_ob.renderer.material = tama_11;
		} else if (mikata_shurui == 12) {
			tama_kari_ob.renderer.material = tama_12;
		} else if (mikata_shurui == 13) {
			tama_kari_ob.renderer.material = tama_13;
		} else if (mikata_shurui == 14) {
			tama_kari_ob.renderer.material = tama_14;
		} else if (mikata_shurui == 15) {
			tama_kari_ob.renderer.material = tama_15;
		} else if (mikata_shurui == 31) {
			tama_kari_ob.renderer.material = tama_31;
		} else if (mikata_shurui == 32) {
			tama_kari_ob.renderer.material = tama_32;
		} else if (mikata_shurui == 33) {
			tama_kari_ob.renderer.material = tama_33;
		} else if (mikata_shurui == 34) {
			tama_kari_ob.renderer.material = tama_34;
		} else if (mikata_shurui == 35) {
			tama_kari_ob.renderer.material = tama_35;
		}
	}
	
//*　弾のインスタンス生成　*//
	private void tama_sakusei (float ta_sa_kakudo, float ta_sa_kakudo_2, int ta_sa_machine_gun, int ta_sa_nerai,int yuudou, int ta_sa_wait,int yuudou_chuusi_flag, float yuudougo_sokudo) {
		//個人的に弾の情報が多いのでインスタンスを別枠にしました
		tama_kari_ob =  Instantiate (tama_ob, new Vector3(this_tr.position.x, this_tr.position.y, this_tr.position.z), Quaternion.identity) as GameObject;	//共通インスタンス生成基礎
		// Parameters of tama_sakusei, in order: horizontal and vertical angles in degrees; 1 for
		// random spread; 1 to aim at camera_sc.ichiban_mae_teki_ob instead of using the angles; 1
		// for homing; a wait; a stop flag; the speed after homing. A zero wait or stop flag leaves
		// the bullet's own value.
		tama_kari_ri = tama_kari_ob.rigidbody;
		tama_kari_tr = tama_kari_ob.transform;
		
		ta_sa_re ();										//弾のタイプごとの見た目描画

		tama_kari_tr.position = new Vector3(this_tr.position.x, this_tr.position.y, this_tr.position.z);	//弾の位置初期値決め
		
		// Values other than 0 or 1 keep tama_kakudo and tama_kakudo2 from the previous shot.
		if (ta_sa_machine_gun == 0) {						//弾の方向決め
			tama_kakudo = ta_sa_kakudo;
			tama_kakudo2 = ta_sa_kakudo_2;
		} else if (ta_sa_machine_gun == 1) {				//弾の方向決め＋マシンガンのインターバルとぶれ
			// Float Random.Range includes both ends, so each angle moves by up to 5 degrees either
			// way. Type 5 fires this every 11 frames.
			tama_kakudo = ta_sa_kakudo + Random.Range (-5.0f, 5.0f);
			tama_kakudo2 = ta_sa_kakudo_2 + Random.Range (-5.0f, 5.0f);
		}
		
		if (ta_sa_nerai == 0) {								//自機狙い無しでの力付与
			// Direction from the two angles is (cos a·cos b, sin b, sin a·cos b), always length 1.
			// Example: type 2's side shot with a = 10, b = 0 gives about (0.985, 0, 0.174), scaled
			// by tama_speed 15.
			tama_kari_ri.AddForce(tama_speed * new Vector3 (Mathf.Cos(tama_kakudo * Mathf.PI / 180) * Mathf.Cos(tama_kakudo2 * Mathf.PI / 180),
															Mathf.Sin(tama_kakudo2 * Mathf.PI / 180),
															Mathf.Sin(tama_kakudo * Mathf.PI / 180) * Mathf.Cos(tama_kakudo2 * Mathf.PI / 180)),
															ForceMode.Impulse);
		} else if (ta_sa_nerai == 1 && camera_sc.ichiban_mae_teki_ob != null) {		//自機狙い有りでの力付与
			ichiban_mae_tr = camera_sc.ichiban_mae_teki_ob.transform;
			// Euclidean distance to the target. Dividing each component by it gives a unit vector,
			// so aimed shots get the same impulse size as angled ones. Example: an offset of (3,
			// 0, 4) gives distance 5 and direction (0.6, 0, 0.8).
			teki_tono_kyori = Mathf.Sqrt(Mathf.Pow(ichiban_mae_tr.position.x - this_tr.position.x, 2) + Mathf.Pow(ichiban_mae_tr.position.y - this_tr.position.y, 2) + Mathf.Pow(ichiban_mae_tr.position.z - this_tr.position.z, 2));
			nerai_vec = new Vector3 ((ichiban_mae_tr.position.x - this_tr.position.x) / teki_tono_kyori, (ichiban_mae_tr.position.y - this_tr.position.y) / teki_tono_kyori, (ichiban_mae_tr.position.z - this_tr.position.z) / teki_tono_kyori);
			tama_kari_ri.AddForce(tama_speed * nerai_vec, ForceMode.Impulse);
		}
		
		// Reassigned so the fields below, and any flags Update sets after this call, go to the new
		// bullet rather than the template.
		tama_kari_control_sc = tama_kari_ob.GetComponent<tama_control>();
		
		tama_kari_control_sc.tama_iryoku = iryoku;		//特殊弾用の追加入力群
		// Homing bullets get the launch speed, the speed after homing and the current front target
		// object. Types 14 and 15 fire without checking for a target, so that object can be null.
		if (yuudou == 1) {
			tama_kari_control_sc.speed = tama_speed;
			tama_kari_control_sc.yuudou = true;
			tama_kari_control_sc.yuudougo_speed = yuudougo_sokudo;
			tama_kari_control_sc.yuudou_ob = camera_sc.ichiban_mae_teki_ob;
		}
		
		// Type 14 passes 60 and type 15 passes 40.
		if (ta_sa_wait != 0) {
			tama_kari_control_sc.yuudou_wait = ta_sa_wait;
		}
		
		if (yuudou_chuusi_flag != 0) {
			tama_kari_control_sc.yuudou_chuusi_flag = true;
		}
		
	}
	
	
	/// <summary>
	/// Same spawn, material and iryoku setup as tama_sakusei, but with no angle, impulse or homing
	/// settings. Types 33 and 34 add their own upward impulse and gravity after calling it.
	/// </summary>
	private void tama_sakusei2 () {
		//個人的に弾の情報が多いのでインスタンスを別枠にしました
		tama_kari_ob =  Instantiate (tama_ob, new Vector3(this_tr.position.x, this_tr.position.y, this_tr.position.z), Quaternion.identity) as GameObject;	//共通インスタンス生成基礎
		tama_kari_ri = tama_kari_ob.rigidbody;
		tama_kari_tr = tama_kari_ob.transform;
		
		ta_sa_re ();										//弾のタイプごとの見た目描画

		tama_kari_tr.position = new Vector3(this_tr.position.x, this_tr.position.y, this_tr.position.z);	//弾の位置初期値決め
		
		tama_kari_control_sc = tama_kari_ob.GetComponent<tama_control>();
		
		tama_kari_control_sc.tama_iryoku = iryoku;		//特殊弾用の追加入力群
	}

	
	/// <summary>
	/// Per-frame order: count, per-type firing, wall following, HP bar placement, then zero-HP
	/// removal. While static_number.shouri is nonzero the count stops, so no shots fire, but the
	/// bar and removal still run.
	/// </summary>
	private void Update () {
		//攻撃間隔のカウント
		if (static_number.shouri == 0 && mikata_shurui >= 1) {
			kougeki_count++;
		}
		
		//攻撃の種類 のうち　1個飛び道具
		if (mikata_shurui == 1 && kougeki_count > kougeki_delay) {			
			tama_sakusei (0, 0, 0, 0, 0, 0, 0, 0);
			kougeki_count = 0;
		}
		
		//***　攻撃の種類　***	のうち 放射状 3 wayshot
		if (mikata_shurui == 2 && kougeki_count > kougeki_delay) {			
			// i = -1, 0, 1 gives horizontal angles -10, 0 and 10 degrees.
			for (int i=-1; i<2; i++) {
				tama_sakusei (10 * i, 0, 0, 0, 0, 0, 0, 0);
			}
			kougeki_count = 0;
		}
		
		//***　攻撃の種類　***	のうち 放射状 5 wayshot
		if (mikata_shurui == 3 && kougeki_count > kougeki_delay) {			
			// Five bullets at -12, -6, 0, 6 and 12 degrees.
			for (int i=-2; i<3; i++) {
				tama_sakusei (6 * i, 0, 0, 0, 0, 0, 0, 0);
			}
			kougeki_count = 0;
		}
		
		//***　攻撃の種類　***	のうち 多次元な放射状 9 wayshot
		if (mikata_shurui == 4 && kougeki_count > kougeki_delay) {			
			// A 3×3 grid of horizontal and vertical angles -10, 0 and 10 gives nine bullets per
			// volley.
			for (int i=-1; i<2; i++) {
				for (int i2=-1; i2<2; i2++) {
					tama_sakusei (10 * i, 10 * i2, 0, 0, 0, 0, 0, 0);
				}
			}
			kougeki_count = 0;
		}
		
		//***　攻撃の種類　***	のうち 飛び道具 マシンガン　★ブレ
		if (mikata_shurui == 5 && kougeki_count > kougeki_delay) {			
			tama_sakusei (0, 0, 1, 0, 0, 0, 0, 0);
			kougeki_count = 0;
		}


//* 特殊攻撃 *//
		//***　攻撃の種類　***	のうち 狙い撃ち
		if (mikata_shurui == 11 && kougeki_count > kougeki_delay && camera_sc.ichiban_mae_teki_ob != null) {
			// Aimed types also need a target. Without one the count keeps rising, so the shot
			// fires on the first frame a target appears.
			tama_sakusei (0, 0, 0, 1, 0, 0, 0, 0);
			kougeki_count = 0;
		}
		
		//***　攻撃の種類　***	のうち 狙い撃ち 高速弾
		if (mikata_shurui == 12 && kougeki_count > kougeki_delay && camera_sc.ichiban_mae_teki_ob != null) {			
			tama_sakusei (0, 0, 0, 1, 0, 0, 0, 0);
			kougeki_count = 0;
		}
		
		//***　攻撃の種類　***	のうち 狙い撃ち　ゆうどう
		if (mikata_shurui == 13 && kougeki_count > kougeki_delay && camera_sc.ichiban_mae_teki_ob != null) {			
			// Aimed shot that also homes, with speed 6 after homing.
			tama_sakusei (0, 0, 0, 1, 1, 0, 0, 6);
			kougeki_count = 0;
		}
		
		//***　攻撃の種類　***	のうち 追尾放射性 3 wayshot
		if (mikata_shurui == 14 && kougeki_count > kougeki_delay) {			
			for (int i=-1; i<2; i++) {
				// Bullets at -45, 0 and 45 degrees that home after a wait of 60.
				tama_sakusei (45 * i, 0, 0, 0, 1, 60, 0, 8);
			}
			kougeki_count = 0;
		}
		
		//***　攻撃の種類　***	のうち 追尾放射性 5 wayshot
		if (mikata_shurui == 15 && kougeki_count > kougeki_delay) {			
			for (int i=-2; i<3; i++) {
				// Bullets at -40 to 40 degrees and elevation 80. They home after a wait of 40,
				// with the stop flag and speed 30 after homing.
				tama_sakusei (20 * i, 80, 0, 0, 1, 40, 1, 30);
			}
			kougeki_count = 0;
		}
		
		//** 壁弾処理 **//
		if (22 <= mikata_shurui && mikata_shurui <= 25 && kougeki_count > 10) {
			// The count is never reset for these types, so from the 11th counted frame on the wall
			// is moved to the unit every frame.
			tate_tr.position = this_tr.position;	//壁を自分の位置に追従させる
		}
		
		
		//** 特殊弾 **//
		if (mikata_shurui == 31 && kougeki_count > kougeki_delay) {
			tama_sakusei (0, 0, 0, 0, 0, 0, 0, 0);
			// This works after the call because tama_kari_control_sc now refers to the bullet just
			// created.
			tama_kari_control_sc.bakuha = true;
			ta_sa_re ();
			kougeki_count = 0;
		}	
		
		if (mikata_shurui == 32 && kougeki_count > kougeki_delay) {
			tama_sakusei (0, 0, 0, 0, 0, 0, 0, 0);
			tama_kari_control_sc.bakuha = true;
			tama_kari_control_sc.jigen = true;
			ta_sa_re ();
			kougeki_count = 0;
		}
		
		if (mikata_shurui == 33 && kougeki_count > kougeki_delay) {
			tama_sakusei2 ();
			tama_kakudo = 0;
			tama_kakudo2 = 75;
			// Horizontal 0 and elevation 75 give a direction of about (0.259, 0.966, 0). With
			// gravity turned on, the bullet arcs along +x.
			tama_kari_ri.AddForce(tama_speed * new Vector3 (Mathf.Cos(tama_kakudo * Mathf.PI / 180) * Mathf.Cos(tama_kakudo2 * Mathf.PI / 180),
															Mathf.Sin(tama_kakudo2 * Mathf.PI / 180),
															Mathf.Sin(tama_kakudo * Mathf.PI / 180) * Mathf.Cos(tama_kakudo2 * Mathf.PI / 180)),
															ForceMode.Impulse);
			tama_kari_ri.useGravity = true;
			tama_kari_control_sc.bakuha = true;
			ta_sa_re ();
			kougeki_count = 0;
		}		
		
		if (mikata_shurui == 34 && kougeki_count > kougeki_delay) {
			for (int i=0; i<3; i++) {
				tama_sakusei2 ();
				// Each of the three arcing bullets gets its own random horizontal angle within ±10
				// degrees; only the first is left without silent.
				tama_kakudo = Random.Range (-10.0f, 10.0f);
				tama_kakudo2 = 75;
				tama_kari_ri.AddForce(tama_speed * new Vector3 (Mathf.Cos(tama_kakudo * Mathf.PI / 180) * Mathf.Cos(tama_kakudo2 * Mathf.PI / 180),
																Mathf.Sin(tama_kakudo2 * Mathf.PI / 180),
																Mathf.Sin(tama_kakudo * Mathf.PI / 180) * Mathf.Cos(tama_kakudo2 * Mathf.PI / 180)),
																ForceMode.Impulse);
				tama_kari_ri.useGravity = true;
				tama_kari_control_sc.bakuha = true;
				if (i > 0) {
					tama_kari_control_sc.silent = true;
				}
				
				ta_sa_re ();
				kougeki_count = 0;
			}	
		}

		if (mikata_shurui == 35 && kougeki_count > kougeki_delay) {
			tama_sakusei (0, 0, 0, 0, 0, 0, 0, 0);
			tama_kari_control_sc.bakuha2 = true;
			ta_sa_re ();
			kougeki_count = 0;
		}
		

/*** HPゲージ ***/
//* 平行移動 *//

		//* 計算 *//
		W_to_S = camera_camera.WorldToScreenPoint (this_tr.position);
		
		// z is the depth along the camera's view. A unit 1.5 away gives scale 5; one 0.5 away
		// gives 15, clamped to 10; one just behind the camera gives a large negative value,
		// clamped at -10.
		HP_bar_scale = 7.5f / W_to_S.z;		//距離に応じて相対的な大きさを変更
		
		//ゲージ距離調整
		if (HP_bar_scale > 10) {
			HP_bar_scale = 10;
		} else if (HP_bar_scale < -10) {
			HP_bar_scale = -10;
		}
		HP_bar_retr.localScale = new Vector3 (HP_bar_scale, HP_bar_scale, 1);
		
		// Only points in front of the camera are drawn; otherwise the bar is parked at (0, -1000).
		// In front, the bar sits at the screen point shifted by the offsets 512 and 384 and
		// lowered by 75 × scale, so nearer units get a bigger bar placed further below.
		if (W_to_S.z > 0) {
			HP_bar_retr.anchoredPosition = new Vector2 (W_to_S.x - 512f, W_to_S.y - 384.0f - 75.0f * HP_bar_scale);
		} else {
			HP_bar_retr.anchoredPosition = new Vector2(0, -1000);
		}
		
		
		
		//* 緑ゲージ増減 *//
		if(mikata_HP > 0) {		//現在のHPは0以上
			
			// Example: 250 of 500 HP sets the green child's x scale to 0.5.
			HP_bar_midori_retr.localScale = new Vector3 (mikata_HP / mikata_maxHP, 1, 1);
			
		}  else {				//現在のHPが0以下　＝　撃沈
			
			HP_bar_midori_retr.localScale = new Vector3 (0, 1, 1);
			
			//撃沈　カウントマイナス管理
			if (mikata_shurui == 1) {
				// The same per-type counters are also decremented in cost_haraimodosi when a unit
				// is removed by contact.
				static_number.mikata_kazu_1--;
			} else if (mikata_shurui == 2) {
				static_number.mikata_kazu_2--;
			} else if (mikata_shurui == 3) {
				static_number.mikata_kazu_3--;
			} else if (mikata_shurui == 4) {
				static_number.mikata_kazu_4--;
			} else if (mikata_shurui == 5) {
				static_number.mikata_kazu_5--;
			}
			
			if (mikata_shurui == 11) {
				static_number.mikata_kazu_11--;
			} else if (mikata_shurui == 12) {
				static_number.mikata_kazu_12--;
			} else if (mikata_shurui == 13) {
				static_number.mikata_kazu_13--;
			} else if (mikata_shurui == 14) {
				static_number.mikata_kazu_14--;
			} else if (mikata_shurui == 15) {
				static_number.mikata_kazu_15--;
			} else if (mikata_shurui == 21) {
				static_number.mikata_kazu_21--;
			} else if (mikata_shurui == 22) {
				static_number.mikata_kazu_22--;
			} else if (mikata_shurui == 23) {
				static_number.mikata_kazu_23--;
			} else if (mikata_shurui == 24) {
				static_number.mikata_kazu_24--;
			} else if (mikata_shurui == 25) {
				static_number.mikata_kazu_25--;
			} else if (mikata_shurui == 31) {
				static_number.mikata_kazu_31--;
			} else if (mikata_shurui == 32) {
				static_number.mikata_kazu_32--;
			} else if (mikata_shurui == 33) {
				static_number.mikata_kazu_33--;
			} else if (mikata_shurui == 34) {
				static_number.mikata_kazu_34--;
			} else if (mikata_shurui == 35) {
				static_number.mikata_kazu_35--;
			}
			
			if (tate_ob != null) {
				Destroy(tate_ob);
			}
			
			// Destroy takes effect after the current frame, so this Update finishes and is not
			// called again for this object.
			Destroy (HP_bar_ob);
			Destroy (this_ob);
		}
	}
	
	
	
//* 当たり判定　*//
	private void OnCollisionEnter (Collision aite) {
		aite_ob = aite.gameObject;
		aite_tr = aite_ob.transform;
		

		if (aite_ob.tag == "mikata") {							//接触判定 相手が味方の時
			// Each of the two touching units runs this check, so only the higher one is removed.
			// At equal heights neither is removed.
			if (this_tr.position.y > aite_tr.position.y) {
				
				// Refund only in stages 0 and -1; elsewhere the unit is removed without touching
				// the counters or sikin.
				if (static_number.stage == 0 || static_number.stage == -1) {
					cost_haraimodosi ();
				}
				
				Destroy (HP_bar_ob);
				Destroy (this_ob);
				if (tate_ob != null) {
					Destroy(tate_ob);
				}
			} else {
			}
		}
		
		if (aite_ob.tag == "kaihuku") {
		}
	}
	
	private void OnCOllisonStay (Collision aite) {
		aite_ob = aite.gameObject;
		aite_tr = aite_ob.transform;
		
		if (aite_ob.tag == "kaihuku") {
			// Adds 1000 per call with no cap at mikata_maxHP, so the green gauge's x scale can go
			// above 1 afterwards.
			mikata_HP += 1000;						//HPを回復させる
		}
	}
	
	
	/// <summary>
	/// Decrements the type's counter first, then adds cost × bairitu^count using the new count, cut
	/// to int. Example: with cost 100 and bairitu 1.5, a count going from 3 to 2 adds (int)(100 ×
	/// 2.25) = 225 to sikin. Types with no branch change nothing.
	/// </summary>
	private void cost_haraimodosi() {
		if (mikata_shurui == 1) {
			static_number.mikata_kazu_1--;
			static_number.sikin += (int)(static_number.mikata_cost_1 * Mathf.Pow (static_number.bairitu1, static_number.mikata_kazu_1));
		} else if (mikata_shurui == 2) {
			static_number.mikata_kazu_2--;
			static_number.sikin += (int)(static_number.mikata_cost_2 * Mathf.Pow (static_number.bairitu2, static_number.mikata_kazu_2));
		} else if (mikata_shurui == 3) {
			static_number.mikata_kazu_3--;
			static_number.sikin += (int)(static_number.mikata_cost_3 * Mathf.Pow (static_number.bairitu3, static_number.mikata_kazu_3));
		} else if (mikata_shurui == 4) {
			static_number.mikata_kazu_4--;
			static_number.sikin += (int)(static_number.mikata_cost_4 * Mathf.Pow (static_number.bairitu4, static_number.mikata_kazu_4));
		} else if (mikata_shurui == 5) {
			static_number.mikata_kazu_5--;
			static_number.sikin += (int)(static_number.mikata_cost_5 * Mathf.Pow (static_number.bairitu5, static_number.mikata_kazu_5));
		}
		
		if (mikata_shurui == 11) {
			static_number.mikata_kazu_11--;
			static_number.sikin += (int)(static_number.mikata_cost_11 * Mathf.Pow (static_number.bairitu11, static_number.mikata_kazu_11));
		} else if (mikata_shurui == 12) {
			static_number.mikata_kazu_12--;
			static_number.sikin += (int)(static_number.mikata_cost_12 * Mathf.Pow (static_number.bairitu12, static_number.mikata_kazu_12));
		} else if (mikata_shurui == 13) {
			static_number.mikata_kazu_13--;
			static_number.sikin += (int)(static_number.mikata_cost_13 * Mathf.Pow (static_number.bairitu13, static_number.mikata_kazu_13));
		} else if (mikata_shurui == 14) {
			static_number.mikata_kazu_14--;
			static_number.sikin += (int)(static_number.mikata_cost_14 * Mathf.Pow (static_number.bairitu14, static_number.mikata_kazu_14));
		} else if (mikata_shurui == 15) {
			static_number.mikata_kazu_15--;
			static_number.sikin += (int)(static_number.mikata_cost_15 * Mathf.Pow (static_number.bairitu15, static_number.mikata_kazu_15));
		} else if (mikata_shurui == 21) {
			static_number.mikata_kazu_21--;
			static_number.sikin += (int)(static_number.mikata_cost_21 * Mathf.Pow (static_number.bairitu21, static_number.mikata_kazu_21));
		} else if (mikata_shurui == 22) {
			static_number.mikata_kazu_22--;
			static_number.sikin += (int)(static_number.mikata_cost_22 * Mathf.Pow (static_number.bairitu22, static_number.mikata_kazu_22));
		} else if (mikata_shurui == 23) {
			static_number.mikata_kazu_23--;
			static_number.sikin += (int)(static_number.mikata_cost_23 * Mathf.Pow (static_number.bairitu23, static_number.mikata_kazu_23));
		} else if (mikata_shurui == 24) {
			static_number.mikata_kazu_24--;
			static_number.sikin += (int)(static_number.mikata_cost_24 * Mathf.Pow (static_number.bairitu24, static_number.mikata_kazu_24));
		} else if (mikata_shurui == 25) {
			static_number.mikata_kazu_25--;
			static_number.sikin += (int)(static_number.mikata_cost_25 * Mathf.Pow (static_number.bairitu25, static_number.mikata_kazu_25));
		} else if (mikata_shurui == 31) {
			static_number.mikata_kazu_31--;
			static_number.sikin += (int)(static_number.mikata_cost_31 * Mathf.Pow (static_number.bairitu31, static_number.mikata_kazu_31));
		} else if (mikata_shurui == 32) {
			static_number.mikata_kazu_32--;
			static_number.sikin += (int)(static_number.mikata_cost_32 * Mathf.Pow (static_number.bairitu32, static_number.mikata_kazu_32));
		} else if (mikata_shurui == 33) {
			static_number.mikata_kazu_33--;
			static_number.sikin += (int)(static_number.mikata_cost_33 * Mathf.Pow (static_number.bairitu33, static_number.mikata_kazu_33));
		} else if (mikata_shurui == 34) {
			static_number.mikata_kazu_34--;
			static_number.sikin += (int)(static_number.mikata_cost_34 * Mathf.Pow (static_number.bairitu34, static_number.mikata_kazu_34));
		} else if (mikata_shurui == 35) {
			static_number.mikata_kazu_35--;
			static_number.sikin += (int)(static_number.mikata_cost_35 * Mathf.Pow (static_number.bairitu35, static_number.mikata_kazu_35));
		}
	}
}
