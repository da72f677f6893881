/*
 * Reads and writes the game's binary files under Application.dataPath with BinaryWriter and
 * BinaryReader. "sys" holds max_sikin, name, id, twelve stage flags and kaiwa1, and "ichi" holds
 * the current sikin plus one record per tagged mikata and kabe object. utusi_save and utusi_load
 * copy "ichi" and "ichi2" into each other field by field in the same layout, and "double" receives
 * a fixed set of starting values. Each method opens its own stream into the shared static save_bw
 * or save_br field and closes it at the end. A file has to exist before its reader runs, since
 * File.OpenRead throws when it is missing.
 */
using UnityEngine;

public class save : MonoBehaviour {

	public static System.IO.StreamWriter save_sw;
	public static System.IO.StreamReader save_sr;
	/// <summary>
	/// Shared by the methods below; each reassigns the one it needs, so these hold only the most
	/// recently opened stream.
	/// </summary>
	public static System.IO.BinaryWriter save_bw;
	public static System.IO.BinaryReader save_br;
	public static System.IO.FileStream save_fs;
	//kari
	public static Transform save_kari_tr;
	/// <summary>
	/// Scratch fields reused for each record in the ichi_save and ichi_load loops; after a call
	/// they hold only the last record handled.
	/// </summary>
	public static mikata_control save_kari_mikata_con;
	/// <summary>
	/// Set by ichi_save, ichi_load and both utusi copies to the record count just written or read.
	/// </summary>
	public static int mikata_count;
	//kari load
	public static mikata_control load_kari_mikata_con;
	public static int load_kari_mikata_shurui;
	public static GameObject load_kari_mikata_ob;
	public static float load_kari_mikata_x;
	public static float load_kari_mikata_y;
	public static float load_kari_mikata_z;
	
	//kari
	public static int kabe_count;
	public static kabe_control save_kari_kabe_con;
	//kari load
	public static int load_kari_kabe_shurui;
	public static int load_kari_kabe_x;
	public static int load_kari_kabe_y;
	public static int load_kari_kabe_z;
	public static GameObject load_kari_kabe_ob;
	public static kabe_control load_kari_kabe_con;

	//初期設定
	public static void sys_shokika () {

		// The write order must match sys_load: Int32, two length-prefixed strings, twelve stage
		// Booleans, then kaiwa1. Each empty string takes one length byte, so the file is
		// 4+1+1+12+1 = 19 bytes.
		save_bw = new System.IO.BinaryWriter(System.IO.File.OpenWrite(Application.dataPath +"/sys"));
		
		save_bw.Write(10000);//sikin
		save_bw.Write("");//名前
		save_bw.Write("");//お気に入り
		for (int i=0; i < 12; i++) {
			save_bw.Write(false);
		}//12ステージ
		save_bw.Write(false);//kaiwa1
		
		save_bw.Close();
	}
	
	public static void utusi_shokika () {

	}

	//sysfile エクセスして項目から必要な情報だけロードして入力する
	public static void sys_load () {
		// Reads in exactly the order sys_save and sys_shokika write; a file shorter than that
		// makes a Read call throw EndOfStreamException.
		save_br = new System.IO.BinaryReader(System.IO.File.OpenRead(Application.dataPath + "/sys"));
		
		static_number.max_sikin = save_br.ReadInt32();
		static_number.name = save_br.ReadString();
		static_number.id = save_br.ReadString();
		static_number.stage1c = save_br.ReadBoolean();
		static_number.stage2c = save_br.ReadBoolean();
		static_number.stage3c = save_br.ReadBoolean();
		static_number.stage4c = save_br.ReadBoolean();
		static_number.stage5c = save_br.ReadBoolean();
		static_number.stage6c = save_br.ReadBoolean();
		static_number.stage7c = save_br.ReadBoolean();
		static_number.stage8c = save_br.ReadBoolean();
		static_number.stage9c = save_br.ReadBoolean();
		static_number.stage10c = save_br.ReadBoolean();
		static_number.stage11c = save_br.ReadBoolean();
		static_number.stage12c = save_br.ReadBoolean();
		static_number.kaiwa1 = save_br.ReadBoolean();
		
		save_br.Close();
	}
	
	//表のデータ セーブ（データ詰め替えて保存）
	public static void sys_save () {
		// Writes the current static_number values as the same 16 fields, in the order sys_load
		// reads them back.
		save_bw = new System.IO.BinaryWriter(System.IO.File.OpenWrite(Application.dataPath +"/sys"));
		
		save_bw.Write(static_number.max_sikin);
		save_bw.Write(static_number.name);
		save_bw.Write(static_number.id);
		save_bw.Write(static_number.stage1c);
		save_bw.Write(static_number.stage2c);
		save_bw.Write(static_number.stage3c);
		save_bw.Write(static_number.stage4c);
		save_bw.Write(static_number.stage5c);
		save_bw.Write(static_number.stage6c);
		save_bw.Write(static_number.stage7c);
		save_bw.Write(static_number.stage8c);
		save_bw.Write(static_number.stage9c);
		save_bw.Write(static_number.stage10c);
		save_bw.Write(static_number.stage11c);
		save_bw.Write(static_number.stage12c);
		save_bw.Write(static_number.kaiwa1);

		save_bw.Close();
	}

	//utusiファイル書き換えるだけで一覧ファイル変わる
	public static void utusi_save () {
		// Copies ichi into ichi2 record by record; the counts must be parsed to know how many
		// records follow, so this works only on data in ichi_save's layout.
		save_bw = new System.IO.BinaryWriter(System.IO.File.OpenWrite(Application.dataPath +"/ichi2"));
		save_br = new System.IO.BinaryReader(System.IO.File.OpenRead(Application.dataPath + "/ichi"));
		
		// sikin is passed straight through.
		save_bw.Write(save_br.ReadInt32());
		
		mikata_count=save_br.ReadInt32();
		save_bw.Write(mikata_count);

		// Each mikata record is an Int32 shurui and three Double coordinates, 28 bytes.
		for (int i = 0; i < mikata_count; i++) {
			
			save_bw.Write(save_br.ReadInt32());
			save_bw.Write(save_br.ReadDouble());
			save_bw.Write(save_br.ReadDouble());
			save_bw.Write(save_br.ReadDouble());
		}
		
		
		//kabeload
		kabe_count=save_br.ReadInt32();
		save_bw.Write(kabe_count);
		
		// Each kabe record is four Int32 values, 16 bytes; e.g. 2 mikata and 3 kabe give
		// 4+4+56+4+48 = 116 bytes in all.
		for (int i = 0; i < kabe_count; i++) {
			
			save_bw.Write (save_br.ReadInt32());
			save_bw.Write(save_br.ReadInt32());
			save_bw.Write(save_br.ReadInt32());
			save_bw.Write(save_br.ReadInt32());
			
		}
		
		save_bw.Close ();
		save_br.Close ();
	}
	
	public static void utusi_load () {
		// The same copy in the other direction, rebuilding ichi from ichi2, so ichi2 must already
		// exist.
		save_bw = new System.IO.BinaryWriter(System.IO.File.OpenWrite(Application.dataPath +"/ichi"));
		save_br = new System.IO.BinaryReader(System.IO.File.OpenRead(Application.dataPath + "/ichi2"));
		
		save_bw.Write(save_br.ReadInt32());
		
		mikata_count=save_br.ReadInt32();
		save_bw.Write(mikata_count);
		
		for (int i = 0; i < mikata_count; i++) {
			
			save_bw.Write (save_br.ReadInt32());
			save_bw.Write(save_br.ReadDouble());
			save_bw.Write(save_br.ReadDouble());
			save_bw.Write(save_br.ReadDouble());
		}
		
		
		//kabeload
		kabe_count=save_br.ReadInt32();
		save_bw.Write(kabe_count);
		
		for (int i = 0; i < kabe_count; i++) {
			
			save_bw.Write(save_br.ReadInt32());
			save_bw.Write(save_br.ReadInt32());
			save_bw.Write(save_br.ReadInt32());
			save_bw.Write(save_br.ReadInt32());
			
		}
		
		save_bw.Close ();
		save_br.Close ();
	}

	
	//配置情報のセーブ
	public static void ichi_save () {
		
		save_bw = new System.IO.BinaryWriter(System.IO.File.OpenWrite(Application.dataPath +"/ichi"));
		
		//現在の資金をセーブ
		save_bw.Write (static_number.sikin);
		
		// FindGameObjectsWithTag returns only active tagged objects, in no defined order, so the
		// saved record order is arbitrary; the count loop ends equal to get_mikata.Length.
		GameObject[] get_mikata = GameObject.FindGameObjectsWithTag("mikata");
		mikata_count = 0;
		foreach (GameObject each_ob in get_mikata) {
			mikata_count++;
		}
		save_bw.Write (mikata_count);
		
		foreach (GameObject each_ob in get_mikata) {
			// Every mikata-tagged object needs a mikata_control; otherwise GetComponent yields
			// null and the next line throws.
			save_kari_mikata_con = each_ob.GetComponent<mikata_control>();
			save_bw.Write(save_kari_mikata_con.mikata_shurui);
			save_kari_tr=each_ob.transform;
			// Positions are widened to Double here and narrowed back to float in ichi_load.
			save_bw.Write((double)save_kari_tr.position.x);
			save_bw.Write((double)save_kari_tr.position.y);
			save_bw.Write((double)save_kari_tr.position.z);
		}
		
		GameObject[] get_kabe = GameObject.FindGameObjectsWithTag("kabe");
		kabe_count = 0;
		foreach (GameObject each_ob in get_kabe) {
			kabe_count++;
		}
		save_bw.Write (kabe_count);
		
		foreach (GameObject each_ob in get_kabe) {
			save_kari_kabe_con = each_ob.GetComponent<kabe_control>();
			// ichi_load reads these four values back with ReadInt32, so the members written must
			// be 4-byte ints for the layout to stay aligned. ichi_x to ichi_z are the values
			// ichi_load later uses as indices into kabejoukyou.
			save_bw.Write(save_kari_kabe_con.kabe_shurui);
			save_bw.Write(save_kari_kabe_con.ichi_x);
			save_bw.Write(save_kari_kabe_con.ichi_y);
			save_bw.Write(save_kari_kabe_con.ichi_z);
		}
		
		save_bw.Close ();	
	}
	
	
	public static void ichi_load () {
		save_br = new System.IO.BinaryReader(System.IO.File.OpenRead(Application.dataPath + "/ichi"));
		
		// Counters are zeroed first so that afterwards they count only the objects created from
		// this file.
		kazu_reset();
		
		static_number.sikin = save_br.ReadInt32();
		// sikin_b keeps the stored amount from before any doubling.
		static_number.sikin_b = static_number.sikin;
		// Stage -1 or 0 keeps the saved sikin, and any other stage doubles it; e.g. a saved 3000
		// becomes 6000 at stage 2 while sikin_b stays 3000.
		if(static_number.stage == -1 || static_number.stage ==0){
		}else{
			static_number.sikin=2*static_number.sikin;
		}

		mikata_count = save_br.ReadInt32();
		
		for (int i = 0; i < mikata_count; i++) {
			load_kari_mikata_shurui=save_br.ReadInt32();
			load_kari_mikata_x=(float)save_br.ReadDouble();
			load_kari_mikata_y=(float)save_br.ReadDouble();
			load_kari_mikata_z=(float)save_br.ReadDouble();
			
			// A shurui of 0 is read and skipped, so no object is created and nothing is counted.
			if(load_kari_mikata_shurui == 0){
				
			}else{
				
				load_kari_mikata_ob = (GameObject)Instantiate (Findgameobject.mikata_ob,new Vector3 (load_kari_mikata_x,load_kari_mikata_y,load_kari_mikata_z), Quaternion.identity);
				
				load_kari_mikata_con = load_kari_mikata_ob.GetComponent<mikata_control>();
				load_kari_mikata_con.mikata_shurui = load_kari_mikata_shurui;
				
				// Only codes 1–5, 11–15, 21–25 and 31–35 have counters; any other code still gets
				// an object but no count.
				switch(load_kari_mikata_shurui){
				case 1:
					static_number.mikata_kazu_1++;
					break;
				case 2:
					static_number.mikata_kazu_2++;
					break;
				case 3:
					static_number.mikata_kazu_3++;
					break;
				case 4:
					static_number.mikata_kazu_4++;
					break;
				case 5:
					static_number.mikata_kazu_5++;
					break;
				case 11:
					static_number.mikata_kazu_11++;
					break;				
				case 12:
					static_number.mikata_kazu_12++;
					break;
				case 13:
					static_number.mikata_kazu_13++;
					break;
				case 14:
					static_number.mikata_kazu_14++;
					break;
				case 15:
					static_number.mikata_kazu_15++;
					break;
				case 21:
					static_number.mikata_kazu_21++;
					break;
				case 22:
					static_number.mikata_kazu_22++;
					break;
				case 23:
					static_number.mikata_kazu_23++;
					break;
				case 24:
					static_number.mikata_kazu_24++;
					break;
				case 25:
					static_number.mikata_kazu_25++;
					break;
				case 31:
					static_number.mikata_kazu_31++;
					break;
				case 32:
					static_number.mikata_kazu_32++;
					break;
				case 33:
					static_number.mikata_kazu_33++;
					break;
				case 34:
					static_number.mikata_kazu_34++;
					break;
				case 35:
					static_number.mikata_kazu_35++;
					break;

				default:
					break;
				}
			}		
		}
		
		kabe_count = save_br.ReadInt32();
		
		for (int i = 0; i < kabe_count; i++) {
			load_kari_kabe_shurui=save_br.ReadInt32();
			load_kari_kabe_x=save_br.ReadInt32();
			load_kari_kabe_y=save_br.ReadInt32();
			load_kari_kabe_z=save_br.ReadInt32();
			
			// A kabe_shurui of 1 is skipped in the same way as mikata code 0.
			if(load_kari_kabe_shurui == 1){
				
			}else{
				
				// Wall coordinates are Int32 values, so walls land on whole-number positions.
				load_kari_kabe_ob = (GameObject)Instantiate (Findgameobject.kabe_ob,new Vector3 (load_kari_kabe_x,load_kari_kabe_y,load_kari_kabe_z), Quaternion.identity);
				
				load_kari_kabe_con = load_kari_kabe_ob.GetComponent<kabe_control>();
				load_kari_kabe_con.kabe_shurui = load_kari_kabe_shurui;
				load_kari_kabe_con.ichi_x = load_kari_kabe_x;
				load_kari_kabe_con.ichi_y = load_kari_kabe_y;
				load_kari_kabe_con.ichi_z = load_kari_kabe_z;
				
				// The three coordinates are used directly as indices to mark this cell of
				// kabejoukyou with 1.
				Findgameobject.camera_gamecontrol_sc.kabejoukyou[load_kari_kabe_x,load_kari_kabe_y,load_kari_kabe_z] = 1;
				
				// Codes 101 to 105 map to kabe_kazu_1 to kabe_kazu_5; other codes are created but
				// not counted.
				switch(load_kari_kabe_shurui){
				case 101:
					static_number.kabe_kazu_1++;
					break;
				case 102:
					static_number.kabe_kazu_2++;
					break;
				case 103:
					static_number.kabe_kazu_3++;
					break;
				case 104:
					static_number.kabe_kazu_4++;
					break;
				case 105:
					static_number.kabe_kazu_5++;
					break;

				default:
					break;
				}
			}		
		}			
		save_br.Close ();
	}
	
	/// <summary>
	/// Zeroes every mikata_kazu and kabe_kazu counter that ichi_load increments.
	/// </summary>
	public static void kazu_reset(){
		
		static_number.mikata_kazu_1 = 0;
		static_number.mikata_kazu_2 = 0;
		static_number.mikata_kazu_3 = 0;
		static_number.mikata_kazu_4 = 0;
		static_number.mikata_kazu_5 = 0;
		static_number.mikata_kazu_11 = 0;
		static_number.mikata_kazu_12 = 0;
		static_number.mikata_kazu_13 = 0;
		static_number.mikata_kazu_14 = 0;
		static_number.mikata_kazu_15 = 0;
		static_number.mikata_kazu_21 = 0;
		static_number.mikata_kazu_22 = 0;
		static_number.mikata_kazu_23 = 0;
		static_number.mikata_kazu_24 = 0;
		static_number.mikata_kazu_25 = 0;
		static_number.mikata_kazu_31 = 0;
		static_number.mikata_kazu_32 = 0;
		static_number.mikata_kazu_33 = 0;
		static_number.mikata_kazu_34 = 0;
		static_number.mikata_kazu_35 = 0;
		static_number.kabe_kazu_1 = 0;
		static_number.kabe_kazu_2 = 0;
		static_number.kabe_kazu_3 = 0;
		static_number.kabe_kazu_4 = 0;
		static_number.kabe_kazu_5 = 0;
			
	}

	
	//初期設定から戻ってきても、新規ファイルが作らなくて去るようにリセット用（はじめだけの）セーブファイル生成。
	public static void shokisettei(){
		// Writes eight fields to double: Int32, Int32, two empty strings, a Boolean, an Int32, a
		// Double and a Boolean. A reader has to follow this order.
		save_bw = new System.IO.BinaryWriter(System.IO.File.OpenWrite(Application.dataPath +"/double"));
		
		//sizeup時コールされるだけの数字。
		save_bw.Write (0);

		//audio源
		save_bw.Write (0);

		//name
		save_bw.Write (string.Empty);
		//id
		save_bw.Write (string.Empty);
		
		//ランキングに登録したらtrue;
		save_bw.Write (false);
		
		//ランク
		save_bw.Write (0);
		//sasimodosi
		save_bw.Write (0.0);
		//okibahenkou
		save_bw.Write (false);
		
		save_bw.Close();
	}
	
	public static void savefile () {	
		// Only opens and closes double; with nothing written, OpenWrite leaves any existing bytes
		// as they were or creates an empty file.
		save_bw = new System.IO.BinaryWriter(System.IO.File.OpenWrite(Application.dataPath +"/double"));		
		
		save_bw.Close();		
	}
	
	public static void loadfile (){
		// Opens and closes double without reading, and throws if double does not exist.
		save_br = new System.IO.BinaryReader(System.IO.File.OpenRead(Application.dataPath + "/double"));
		
		save_br.Close();
	}
	
	public static void loaddebug (){
		save_br = new System.IO.BinaryReader(System.IO.File.OpenRead(Application.dataPath + "/double"));
		
		save_br.Close();
	}	
}//クラス
