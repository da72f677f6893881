/*
 * Sets up and runs one friendly unit whose behaviour is chosen by the integer mikata_shurui. Start
 * picks the body material and stats for that kind, and for kinds 22 to 25 it also clones a scene
 * object found by name and parks it below the field. Update adds one to kougeki_count each frame.
 * Once the count passes kougeki_delay, it spawns bullets through tama_sakusei or tama_sakusei2 and
 * resets the count. Both spawners color the bullet through ta_sa_re and leave the newest bullet in
 * the shared "kari" fields, which Update changes right after the call, so the spawn must always
 * come first.
 */
using UnityEngine;

public class mikata_mihon : MonoBehaviour {
	
	//カメラ作成
	GameObject camera_ob;
	Camera camera_camera;
	game_control camera_sc;
	//----------------
	//索敵
	Transform ichiban_mae_tr;
	float teki_tono_kyori;
	Vector3 nerai_vec;
	//----------------
	//味方作成
	public int mikata_shurui;
	//----------------
	//自己作成
	GameObject this_ob;
	Transform this_tr;
	//----------------
	//攻撃
	public int kougeki_count;
	/// <summary>
	/// Frames between shots. Start overwrites this for kinds 1 to 5, 11 to 15 and 31 to 35, so
	/// kinds 21 to 25 keep this default.
	/// </summary>
	int kougeki_delay=60;
	/// <summary>
	/// The "kari" fields always hold the most recently spawned bullet. Each spawn overwrites them,
	/// so Update must set flags on a bullet before the next spawn call replaces it.
	/// </summary>
	GameObject tama_ob,tama_kari_ob;
	Transform tama_kari_tr;
	Rigidbody tama_kari_ri;
	tama_mihon tama_kari_control_sc;
	GameObject aite_ob;
	Transform aite_tr;
	mikata_control aite_mikata_con;
	float tama_kakudo,tama_kakudo2;	
	//-------------
	//プレハブ
	GameObject tate_moto_ob;
	//-------------
	//色変え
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
	/// Bullet materials applied by ta_sa_re, again matched to the kind by their digits; kinds 21 to
	/// 25 have none.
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
	//-------------
	//HP関係
	public float mikata_maxHP=100;
	public float mikata_HP=100;
	//-------------
	//その他
	public float tama_speed=1;
	public float iryoku;
	//
	public float def1;
	public float def2;
	//
	public GameObject tate_ob;
	Transform tate_tr;
	//
	//
	public GameObject HP_bar_ob;
	Transform HP_bar_tr;
	RectTransform HP_bar_retr;
	GameObject HP_bar_midori_ob;
	Transform HP_bar_midori_tr;
	RectTransform HP_bar_midori_retr;
	float HP_bar_scale;
	Vector3 W_to_S;
	//-------------
	void Start () {	
		this_ob=gameObject; 
		this_tr=this_ob.transform;
		// Every bullet is a clone of this scene object, so it has to exist when Start runs.
		tama_ob=GameObject.Find("mikata_tama");		
		//色替え
		if(mikata_shurui==1){
			this_ob.renderer.material=one_way;
		}else if(mikata_shurui==2){
			this_ob.renderer.material=three_way;
		}else if(mikata_shurui==3){
			this_ob.renderer.material=five_way;
		}else if(mikata_shurui==4){
			this_ob.renderer.material=nine_way;
		}else if(mikata_shurui==5){
			this_ob.renderer.material=rensha;
		}else if(mikata_shurui==11){
			this_ob.renderer.material=mat11;
		}else if(mikata_shurui==12){
			this_ob.renderer.material=mat12;
		}else if(mikata_shurui==13){
			this_ob.renderer.material=mat13;
		}else if(mikata_shurui==14){
			this_ob.renderer.material=mat14;
		}else if(mikata_shurui==15){
			this_ob.renderer.material=mat15;
		}else if(mikata_shurui==21){
			this_ob.renderer.material=mat21;
		}else if(mikata_shurui==22){
			this_ob.renderer.material=mat22;
			tate_moto_ob=GameObject.Find("tate");
			// The clone waits at y = -1000 until Update's follow step moves it onto this unit.
			tate_ob=Instantiate(tate_moto_ob,new Vector3(0,-1000,0),Quaternion.identity)as GameObject;
			tate_tr=tate_ob.transform;
		}else if(mikata_shurui==23){
			this_ob.renderer.material=mat23;
			tate_moto_ob=GameObject.Find("kekkai");
			tate_ob=Instantiate(tate_moto_ob,new Vector3(0,-1000,0),Quaternion.identity)as GameObject;
			tate_tr=tate_ob.transform;
		}else if(mikata_shurui==24){	
			this_ob.renderer.material=mat24;
			tate_moto_ob=GameObject.Find("hansha");
			tate_ob=Instantiate(tate_moto_ob,new Vector3(0,-1000,0),Quaternion.identity)as GameObject;
			tate_tr=tate_ob.transform;
		}else if(mikata_shurui==25){
			this_ob.renderer.material=mat25;
			tate_moto_ob=GameObject.Find("kaihuku");
			// Kind 25 parks its clone at y = -100 instead, and sets kaisi_flag on its
			// kaihuku_control at creation.
			tate_ob=Instantiate(tate_moto_ob,new Vector3(0,-100,0),Quaternion.identity)as GameObject;
			kaihuku_control kaihuku1_sc=tate_ob.GetComponent<kaihuku_control>();
			kaihuku1_sc.kaisi_flag=true;
			tate_tr=tate_ob.transform;
		}else if(mikata_shurui==31){
			this_ob.renderer.material=mat31;
		}else if(mikata_shurui==32){
			this_ob.renderer.material=mat32;
		}else if(mikata_shurui==33){
			this_ob.renderer.material=mat33;
		}else if(mikata_shurui==34){
			this_ob.renderer.material=mat34;
		}else if(mikata_shurui==35){
			this_ob.renderer.material=mat35;
		}
		//ステータス
		mikata_maxHP=10;		
		def1=0;
		def2=0;
		tama_speed=5;
		//
		if(mikata_shurui==1){
			mikata_maxHP=500;		
			tama_speed=15;			
			kougeki_delay=50;
			iryoku=100;
		}else if(mikata_shurui==2){
			mikata_maxHP=500;		
			tama_speed=15;		
			kougeki_delay=65;
			iryoku=100;
		}else if(mikata_shurui==3){
			mikata_maxHP=500;		
			tama_speed=15;		
			kougeki_delay=80;
			iryoku=100;
		}else if(mikata_shurui==4){
			mikata_maxHP=500;		
			tama_speed=15;		
			kougeki_delay=100;
			iryoku=100;
		}else if(mikata_shurui==5){
			mikata_maxHP=500;		
			tama_speed=15;		
			kougeki_delay=10;
			iryoku=100;
		}		
		//
		if(mikata_shurui==11){
			mikata_maxHP=300;		
			tama_speed=5;		
			kougeki_delay=60;
			iryoku=100;
		}else if(mikata_shurui==12){
			mikata_maxHP=300;		
			tama_speed=25;		
			kougeki_delay=90;
			iryoku=100;
		}else if(mikata_shurui==13){
			mikata_maxHP=300;		
			tama_speed=5;		
			kougeki_delay=90;
			iryoku=100;
		}else if(mikata_shurui==14){
			mikata_maxHP=300;		
			tama_speed=7;		
			kougeki_delay=100;
			iryoku=100;
		}else if(mikata_shurui==15){
			mikata_maxHP=300;		
			tama_speed=15;		
			kougeki_delay=120;
			iryoku=100;
		}		
		//
		if(mikata_shurui==21){
			mikata_maxHP=2000;			
			def1=50;
			def2=20;
		}else if(mikata_shurui==22){
			mikata_maxHP=1000;
		}else if(mikata_shurui==23){
			mikata_maxHP=1000;
		}else if(mikata_shurui==24){
			mikata_maxHP=1000;
		}else if(mikata_shurui==25){
			mikata_maxHP=500;
		}		
		//		
		if(mikata_shurui==31){
			mikata_maxHP=500;		
			tama_speed=10;			
			kougeki_delay=100;
			iryoku=150;
		}else if(mikata_shurui==32){
			mikata_maxHP=500;		
			tama_speed=10;			
			kougeki_delay=100;
			iryoku=150;
		}else if(mikata_shurui==33){
			mikata_maxHP=500;		
			tama_speed=18;			
			kougeki_delay=150;
			iryoku=150;
		}else if(mikata_shurui==34){
			mikata_maxHP=500;		
			tama_speed=18;			
			kougeki_delay=150;
			iryoku=150;
		}else if(mikata_shurui==35){
			mikata_maxHP=500;		
			tama_speed=10;			
			kougeki_delay=250;
			iryoku=220;
		}		
		}
	//
	void ta_sa_re(){
		// Reads tama_kari_ob, so it must run after a spawn. Kinds with no case here, such as 21 to
		// 25, keep the material of the cloned template.
		if(mikata_shurui==1){
			tama_kari_ob.renderer.material=tama_1;
		}else if(mikata_shurui==2){
			tama_kari_ob.renderer.material=tama_2;
		}else if(mikata_shurui==3){
			tama_kari_ob.renderer.material=tama_3;
		}else if(mikata_shurui==4){
			tama_kari_ob.renderer.material=tama_4;
		}else if(mikata_shurui==5){
			tama_kari_ob.renderer.material=tama_5;
		}
		if(mikata_shurui==11){
			tama_kari_ob.renderer.material=tama_11;
		}else if(mikata_shurui==12){
			tama_kari_ob.renderer.material=tama_12;
		}else if(mikata_shurui==13){
			tama_kari_ob.renderer.material=tama_13;
		}else if(mikata_shurui==14){
			tama_kari_ob.renderer.material=tama_14;
		}else if(mikata_shurui==15){
			tama_kari_ob.renderer.material=tama_15;
		}
		if(mikata_shurui==31){
			tama_kari_ob.renderer.material=tama_31;
		}else if(mikata_shurui==32){
			tama_kari_ob.renderer.material=tama_32;
		}else if(mikata_shurui==33){
			tama_kari_ob.renderer.material=tama_33;
		}else if(mikata_shurui==34){
			tama_kari_ob.renderer.material=tama_34;
		}else if(mikata_shurui==35){
			tama_kari_ob.renderer.material=tama_35;
		}
	}
	//
	void tama_sakusei(float ta_sa_kakudo,float ta_sa_kakudo_2,int ta_sa_machine_gun,int ta_sa_nerai,int yuudou,int ta_sa_wait,int yuudou_chuusi_flag,float yuudougo_sokudo){
		//
		tama_kari_ob=Instantiate(tama_ob,new Vector3(this_tr.position.x,this_tr.position.y,this_tr.position.z),Quaternion.identity)as GameObject;
		tama_kari_ri=tama_kari_ob.rigidbody;
		tama_kari_tr=tama_kari_ob.transform;
		//
		ta_sa_re();
		tama_kari_tr.position=new Vector3(this_tr.position.x,this_tr.position.y,this_tr.position.z);
		//
		if(ta_sa_machine_gun==0){
			tama_kakudo=ta_sa_kakudo;
			tama_kakudo2=ta_sa_kakudo_2;
		}else if(ta_sa_machine_gun==1){
			// Each angle moves by up to 5 degrees either way, independently, so kind 5's stream
			// scatters inside a cone about 10 degrees wide.
			tama_kakudo=ta_sa_kakudo+Random.Range(-5f,5f);	
			tama_kakudo2=ta_sa_kakudo_2+Random.Range(-5f,5f);			
		}
		//
		if(ta_sa_nerai==0){
			// Angles (0,0) give (1,0,0), so unaimed bullets travel along +x; a first angle of 90
			// gives +z and an elevation of 90 gives straight up. The vector always has length 1,
			// so the impulse size equals tama_speed.
			tama_kari_ri.AddForce(tama_speed*new Vector3(
				Mathf.Cos(tama_kakudo*Mathf.PI/180)*Mathf.Cos(tama_kakudo2*Mathf.PI/180),
				Mathf.Sin(tama_kakudo2*Mathf.PI/180),				
				Mathf.Sin(tama_kakudo*Mathf.PI/180)*Mathf.Cos(tama_kakudo2*Mathf.PI/180)),
			ForceMode.Impulse);
		}else if(ta_sa_nerai==1){
			//idou				
			if(camera_sc.ichiban_mae_teki_ob!=null){
				//目の前の敵との距離と必要な単位ベクトル
				ichiban_mae_tr=camera_sc.ichiban_mae_teki_ob.transform;
				// Dividing the offset by its length gives a unit vector toward the target. For
				// example, an offset of (3,0,4) has length 5 and gives (0.6,0,0.8).
				teki_tono_kyori=Mathf.Sqrt(Mathf.Pow((ichiban_mae_tr.position.x-this_tr.position.x),2)
					+Mathf.Pow((ichiban_mae_tr.position.y-this_tr.position.y),2)
					+Mathf.Pow((ichiban_mae_tr.position.z-this_tr.position.z),2));
				nerai_vec=new Vector3((ichiban_mae_tr.position.x-this_tr.position.x)/teki_tono_kyori,
					(ichiban_mae_tr.position.y-this_tr.position.y)/teki_tono_kyori,
					(ichiban_mae_tr.position.z-this_tr.position.z)/teki_tono_kyori);
				//
				tama_kari_ri.AddForce(tama_speed*nerai_vec,ForceMode.Impulse);
			}
		}
	
		// Every bullet carries this unit's iryoku. The component stays in tama_kari_control_sc so
		// Update can set more flags on the same bullet.
		tama_kari_control_sc=tama_kari_ob.GetComponent<tama_mihon>();
		tama_kari_control_sc.tama_iryoku=iryoku;
		if(yuudou==1){
			tama_kari_control_sc.speed=tama_speed;
		}
		if(ta_sa_wait!=0){
		}
		if(yuudou_chuusi_flag!=0){
		}
	}
	//
	void tama_sakusei2(){
		//
		tama_kari_ob=Instantiate(tama_ob,new Vector3(this_tr.position.x,this_tr.position.y,this_tr.position.z),Quaternion.identity)as GameObject;
		tama_kari_ri=tama_kari_ob.rigidbody;
		tama_kari_tr=tama_kari_ob.transform;
		//
		ta_sa_re();
		tama_kari_tr.position=new Vector3(this_tr.position.x,this_tr.position.y,this_tr.position.z);
		//
		tama_kari_control_sc=tama_kari_ob.GetComponent<tama_mihon>();
		tama_kari_control_sc.tama_iryoku=iryoku;
	}
	//
	void Update () {
		//時間カウント
		if(mikata_shurui>=1){
			// Kinds 21 to 25 have no firing branch, so their count is never reset and only drives
			// the follow check further down.
			kougeki_count++;			
		}
		//ここに味方の攻撃
		if(mikata_shurui==1){
			// A shot fires on the frame the count first exceeds the delay, so kind 1 with a delay
			// of 50 fires every 51 frames.
			if(kougeki_count>kougeki_delay){				
				tama_sakusei(0,0,0,0,0,0,0,0);
				kougeki_count=0;
			}
		}else if(mikata_shurui==2){
			if(kougeki_count>kougeki_delay){				
				for(int i=-1;i<2;i++){
					// Three bullets at -10, 0 and 10 degrees.
					tama_sakusei(10*i,0,0,0,0,0,0,0);
				}
				kougeki_count=0;
			}
		}else if(mikata_shurui==3){
			if(kougeki_count>kougeki_delay){				
				for(int i=-2;i<3;i++){
					// Five bullets 6 degrees apart, from -12 to 12.
					tama_sakusei(6*i,0,0,0,0,0,0,0);
				}
				kougeki_count=0;
			}
		}else if(mikata_shurui==4){
			if(kougeki_count>kougeki_delay){				
				for(int i=-1;i<2;i++){
					for(int i2=-1;i2<2;i2++){
					// A 3 by 3 fan: both the angle and the elevation take -10, 0 and 10, giving
					// nine bullets.
					tama_sakusei(10*i,10*i2,0,0,0,0,0,0);
					}
				}
				kougeki_count=0;
			}
		}else if(mikata_shurui==5){
			if(kougeki_count>kougeki_delay){				
				// A single bullet with random spread; with a delay of 10 it fires every 11 frames.
				tama_sakusei(0,0,1,0,0,0,0,0);
				kougeki_count=0;
			}
		}			
		
		//2組目
		if(mikata_shurui==11){
			//攻撃
			if(kougeki_count>kougeki_delay){				
				tama_sakusei(0,0,0,0,0,0,0,0);
				kougeki_count=0;
			}
		}else if(mikata_shurui==12){
			if(kougeki_count>kougeki_delay){				
				tama_sakusei(0,0,0,0,0,0,0,0);
				kougeki_count=0;
			}
		}else if(mikata_shurui==13){
			if(kougeki_count>kougeki_delay){				
				tama_sakusei(0,0,0,0,0,0,0,0);
				kougeki_count=0;
			}
		}else if(mikata_shurui==14){
			if(kougeki_count>kougeki_delay){				
				for(int i=-1;i<2;i++){				
					// Three bullets at -45, 0 and 45 degrees, each with yuudou 1 so the bullet
					// also receives tama_speed.
					tama_sakusei(45*i,0,0,0,1,60,0,8);
				}
				kougeki_count=0;
			}
		}else if(mikata_shurui==15){
			if(kougeki_count>kougeki_delay){				
			for(int i=-2;i<3;i++){
					// Five bullets 20 degrees apart from -40 to 40, all raised 80 degrees, so
					// about 0.98 of each impulse points upward.
					tama_sakusei(20*i,80,0,0,1,40,1,30);			
				}
				kougeki_count=0;
			}			
		}			
		
		//防御系
		if(22<=mikata_shurui && mikata_shurui<=25 && kougeki_count>10){
			// Once the count passes 10 the clone follows this unit every frame; before that it
			// stays where Start parked it.
			tate_tr.position=this_tr.position;
		}
		
		//3組目
		if(mikata_shurui==31){
			//攻撃
			if(kougeki_count>kougeki_delay){				
				tama_sakusei(0,0,0,0,0,0,0,0);
				//単体
				tama_kari_control_sc.bakuha=true;
				ta_sa_re();
				kougeki_count=0;
			}
		}else if(mikata_shurui==32){
			if(kougeki_count>kougeki_delay){				
				tama_sakusei(0,0,0,0,0,0,0,0);
				tama_kari_control_sc.bakuha=true;
				tama_kari_control_sc.jigen=true;			
				ta_sa_re();
				kougeki_count=0;
			}
		}else if(mikata_shurui==33){
			if(kougeki_count>kougeki_delay){				
				tama_sakusei2();
				//曲射
				tama_kakudo=0;
				tama_kakudo2=75;
				// Lobbed shot: angle 0 and elevation 75 give a direction of about (0.26, 0.97, 0),
				// and gravity then bends it back down.
				tama_kari_ri.AddForce(tama_speed*new Vector3(
				Mathf.Cos(tama_kakudo*Mathf.PI/180)*Mathf.Cos(tama_kakudo2*Mathf.PI/180),
				Mathf.Sin(tama_kakudo2*Mathf.PI/180),				
				Mathf.Sin(tama_kakudo*Mathf.PI/180)*Mathf.Cos(tama_kakudo2*Mathf.PI/180)),
				ForceMode.Impulse);
				tama_kari_ri.useGravity=true;
				tama_kari_control_sc.bakuha=true;
				ta_sa_re();
				kougeki_count=0;
			}
		}else if(mikata_shurui==34){
			if(kougeki_count>kougeki_delay){				
				for(int i=0;i<3;i++){
					tama_sakusei2();
					//曲射
					tama_kakudo=Random.Range(-10f,10f);
					tama_kakudo2=75;
					tama_kari_ri.AddForce(tama_speed*new Vector3(
					Mathf.Cos(tama_kakudo*Mathf.PI/180)*Mathf.Cos(tama_kakudo2*Mathf.PI/180),
					Mathf.Sin(tama_kakudo2*Mathf.PI/180),				
					Mathf.Sin(tama_kakudo*Mathf.PI/180)*Mathf.Cos(tama_kakudo2*Mathf.PI/180)),
					ForceMode.Impulse);
					tama_kari_ri.useGravity=true;
					tama_kari_control_sc.bakuha=true;
					if(i>0){						
						// Only the first of the three bullets stays unsilenced.
						tama_kari_control_sc.silent=true;
					}
					ta_sa_re();
					kougeki_count=0;
				}
			}
		}else if(mikata_shurui==35){
			if(kougeki_count>kougeki_delay){				
				tama_sakusei(0,0,0,0,0,0,0,0);
				//集団
				tama_kari_control_sc.bakuha2=true;
				ta_sa_re();
				kougeki_count=0;
			}		
		}					
	}		
}
