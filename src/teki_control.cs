/*
 * Drives one enemy. It moves toward -x in one of eight patterns, fires bullets on a frame-count
 * timer and keeps a screen-space HP bar over itself. Each enemy compares its x against
 * camera_sc.ichiban_mae_ichi, so together the enemies keep the frontmost one on the shared
 * game_control, which homing shots then target. Movement and attacks run only while
 * static_number.shouri is 0. The HP bar and frontmost tracking keep updating after that. An enemy
 * is destroyed when HP reaches 0 or when it touches a "goal" object. Either way it resets the
 * frontmost position to 25 and also destroys its HP bar.
 */
using UnityEngine;

public class teki_control : MonoBehaviour {
	
	GameObject this_ob;
	Transform this_tr;
	Rigidbody this_ri;
	
	/////カメラロビー
	GameObject camera_ob;
	Camera camera_camera;
	game_control camera_sc;
	
	/////HP関係
	public GameObject HP_bar_ob;
	Transform HP_bar_tr;
	RectTransform HP_bar_retr;
	
	GameObject HP_bar_midori_ob;
	Transform HP_bar_midori_tr;
	RectTransform HP_bar_midori_retr;
	
	public float maxHP=100;
	public float HP=100;
	float HP_bar_scale;
	Vector3 W_to_S;
	
	//攻撃種類判定用
	public float def1=0;
	public float def2=0;
	
	public int kougeki_shurui=0;
	int kougeki_count=1;
	
	public int kougeki_kankaku=180;
	
	//弾作成用
	GameObject tama_kari_ob;
	Rigidbody tama_kari_ri;
	Transform tama_kari_tr;
	tama_control_teki tama_kari_control_sc;
	
	GameObject tama_ob;
	public float tama_speed=3;
	public float iryoku=10;
	
	//接触感知用
	GameObject aite_ob;
	Transform aite_tr;

	//音編集用
	AudioSource audio3_as;
	////効果音完了*******
	
	//移動系の処理
	float sin_kakudo=0;
	public float idou_speed=0.1f;
	public int teki_shurui=1;
	
	int idou_migi=1;
	int idou_ue=1;//上下処理の方向分岐用
	
	///敵側の見た目関係処理
	GameObject kao_ob;
	Transform kao_tr;

	public Material mat0;
	public Material mat0_2;
	public Material mat1;
	public Material mat1_2;
	public Material mat2;
	public Material mat2_2;
	public Material mat3;
	public Material mat3_2;
	public Material mat4;
	public Material mat4_2;
	public Material mat5;
	public Material mat5_2;
	void Start () {
		// Counts this enemy in static_number.teki_kazu. The HP-zero path subtracts it again.
		static_number.teki_kazu+=1;
		
		this_ob=gameObject;
		this_tr=this_ob.transform;
		this_ri=this_ob.rigidbody;
		
		kao_tr=this_tr.FindChild("kao");
		kao_ob=kao_tr.gameObject;
		
		camera_ob=Findgameobject.camera_ob;
		camera_camera=Findgameobject.camera_camera;
		camera_sc=Findgameobject.camera_gamecontrol_sc;
		
		///HPバー作成
		
		HP_bar_ob=Instantiate(Findgameobject.HP_bar_ob) as GameObject;
		
		// The bar is a copy of the shared HP bar prefab, parented under
		// Findgameobject.HP_folder_tr. This enemy owns it and destroys it along with itself.
		HP_bar_tr=HP_bar_ob.transform;
		HP_bar_tr.SetParent(Findgameobject.HP_folder_tr);
		HP_bar_retr=HP_bar_ob.GetComponent<RectTransform>();
		
		
		HP_bar_midori_tr=HP_bar_tr.FindChild("HP_midori");
		HP_bar_midori_ob=HP_bar_midori_tr.gameObject;
		HP_bar_midori_retr=HP_bar_midori_ob.GetComponent<RectTransform>();
		
		
		
		tama_ob=Findgameobject.teki_tama_ob;
		audio3_as=Findgameobject.audio3_as;
		
		//体力を与える
		HP=maxHP;
		
		///敵タイプごとの初期設定///
		if(teki_shurui==4){
			// Random.Range(0,2) on ints gives 0 or 1, so the direction is either 1 or -1.
			idou_migi=1-2*Random.Range(0,2);
		}
		if(teki_shurui==5){
			idou_ue=1-2*Random.Range(0,2);
		}
		if(teki_shurui==6){
			idou_migi=1-2*Random.Range(0,2);
			idou_ue=1-2*Random.Range(0,2);
		}
		
		// The kougeki_shurui attack type also picks the body and face materials. Values outside
		// 0–5 keep the prefab's materials.
		switch (kougeki_shurui)
		{
		case 0:
			this_ob.renderer.material=mat0;
			kao_ob.renderer.material=mat0_2;
			break;
		case 1:
			this_ob.renderer.material=mat1;
			kao_ob.renderer.material=mat1_2;
			break;
		case 2:
			this_ob.renderer.material=mat2;
			kao_ob.renderer.material=mat2_2;
			break;
		case 3:
			this_ob.renderer.material=mat3;
			kao_ob.renderer.material=mat3_2;
			break;
		case 4:
			this_ob.renderer.material=mat4;
			kao_ob.renderer.material=mat4_2;
			break;
		case 5:
			this_ob.renderer.material=mat5;
			kao_ob.renderer.material=mat5_2;
			break;	
			
		default:
			break;
		}
	}

	void Update () {
		if(static_number.shouri==0){
			

			// One step per frame, read as degrees, so the sine and cosine patterns repeat every
			// 360 frames.
			sin_kakudo+=1;
			if(teki_shurui==1){
				//前方に進む
				this_ri.AddForce(idou_speed*new Vector3(-1,0,0), ForceMode.Acceleration);
			}else if(teki_shurui==2){
				//前方に自分で上下動
				this_ri.AddForce(new Vector3(-1*idou_speed,0,0.2f*Mathf.Sin(sin_kakudo*Mathf.PI/180)), ForceMode.Acceleration);
				
			}else if(teki_shurui==3){
				//前方に自分で左右
				this_ri.AddForce(new Vector3(-1*idou_speed,0.2f*Mathf.Sin(sin_kakudo*Mathf.PI/180),0), ForceMode.Acceleration);

			}else if(teki_shurui==4){
				//前方に当たるまで横斜め進行
				this_ri.AddForce(new Vector3(-1*idou_speed,0,0.5f*idou_speed*idou_migi), ForceMode.Acceleration);
			}else if(teki_shurui==5){
				//前方にあたるまで縦斜め進行
				this_ri.AddForce(new Vector3(-1*idou_speed,0.5f*idou_speed*idou_ue,0), ForceMode.Acceleration);
			}else if(teki_shurui==6){
				//前方にあたるまで斜め上下移動
				this_ri.AddForce(new Vector3(-1*idou_speed,0.4f*idou_speed*idou_ue,0.4f*idou_speed*idou_migi), ForceMode.Acceleration);

			}else if(teki_shurui==7){
				//前方に自分で空間的に円上に移動
				this_ri.AddForce(new Vector3(-1*idou_speed,0.2f*Mathf.Cos(sin_kakudo*Mathf.PI/180),0.2f*Mathf.Sin(sin_kakudo*Mathf.PI/180)), ForceMode.Acceleration);
			}else if(teki_shurui==8){
				//前方に自分でぐねぐね
				this_ri.AddForce(new Vector3(-1*idou_speed+0.2f*Mathf.Cos(1.5f*sin_kakudo*Mathf.PI/180),0,0.2f*Mathf.Sin(sin_kakudo*Mathf.PI/180)), ForceMode.Acceleration);
			}
			kougeki();
		}
		//一番前のキャラの名前と座標を登録
		if(this_ob==camera_sc.ichiban_mae_teki_ob){
			// The enemy currently marked frontmost keeps its x up to date. Any other enemy with a
			// smaller x, meaning further along -x, takes over the mark.
			camera_sc.ichiban_mae_ichi=this_tr.position.x;
		}else if(this_tr.position.x<camera_sc.ichiban_mae_ichi){
			camera_sc.ichiban_mae_teki_ob=this_ob;
			camera_sc.ichiban_mae_ichi=this_tr.position.x;
		}

		//HPバー制御////
		////最終目的地は W_to_S
		W_to_S=camera_camera.WorldToScreenPoint(this_tr.position);//WorldToScreenPointはワールド座標をスクリーン座標に変換する
		

		
		// Scales the bar inversely with depth: at z=15 the scale is 0.5. It is clamped to ±10 so
		// the bar cannot grow without bound near the camera.
		HP_bar_scale=7.5f/W_to_S.z;
		if(HP_bar_scale>10){
			HP_bar_scale=10;
		}else if(HP_bar_scale<-10){
			HP_bar_scale=-10;
		}
		
		
		
		HP_bar_retr.localScale=new Vector3(HP_bar_scale,HP_bar_scale,1);
		// A z of 0 or less means the enemy is behind the camera, so the bar is parked off screen
		// at y=-1000.
		if(W_to_S.z>0){
			// Screen pixels are shifted by half of 1024×768, the resolution title_control sets.
			// The bar is also lowered by 75 units times the scale.
			HP_bar_retr.anchoredPosition=new Vector2(W_to_S.x-512,W_to_S.y-384-75*HP_bar_scale);
		}else{
			HP_bar_retr.anchoredPosition=new Vector2(0,-1000);
		}
		
		if(HP>0){
			// The green part's width is the HP fraction: HP 25 of maxHP 100 gives 0.25.
			HP_bar_midori_retr.localScale=new Vector3(HP/maxHP,1,1);
		}else{
			HP_bar_midori_retr.localScale=new Vector3(0,1,1);
			// Death path, run once because the object is destroyed below. Resetting
			// ichiban_mae_ichi to 25 lets the next enemy with x below 25 become frontmost.
			static_number.teki_kazu-=1;
			
			///一番前の位置を初期状態に戻す
			camera_sc.ichiban_mae_ichi=25;
			
			static_number.enemy_kazu-=1;
			Destroy(HP_bar_ob);
			Destroy(this_ob);
		}
	}
	
	void idou(){
		//マイナス方向(左)に移動
		this_ri.AddForce(new Vector3(-0.01f,0,0), ForceMode.Acceleration);
	}
	
	void kougeki(){
		// The counter starts at 1 and rises every frame. With kougeki_kankaku=180, type 1 fires
		// when it reaches 181 and then starts again from 0.
		kougeki_count+=1;
		switch (kougeki_shurui)
		{
		case 1:
			//間隔をあけて撃つ
			if(kougeki_count>kougeki_kankaku){
				tama_sakusei(0,0);
				kougeki_count=0;
			}
			
			break;
		case 2:
			//３方向に撃つ
			if(kougeki_count>kougeki_kankaku){
				// Three shots with yaw of -20, 0 and 20 degrees. Case 3 uses the same angles as
				// pitch instead.
				for(int i=-1; i<2; i+=1){
					tama_sakusei(20*i,0);
					kougeki_count=0;
				}
			}
			break;
		case 3:
			//3方向に撃つ(攻撃タイプ２と上下の向きが変わっただけ)
			if(kougeki_count>kougeki_kankaku){
				for(int i=-1; i<2; i+=1){
					tama_sakusei(0,20*i);
					kougeki_count=0;
				}
			}
			break;
		case 4:
			//ランダムに撃つ
			if(kougeki_count>kougeki_kankaku*2){
				// Random.Range(0,5) is drawn again on every loop test, so the number of shots
				// varies. If no shot fires, the counter is not reset, and firing is tried again
				// the next frame.
				for(int i=0; i<Random.Range(0,5); i+=1){
					tama_sakusei(Random.Range(-20f,30f),Random.Range(-20f,30f));
					kougeki_count=0;
				}
			}
			
			break;
		case 5:
			//ランダムに撃つ(攻撃タイプ4より多双)
			if(kougeki_count>kougeki_kankaku/2){
				tama_sakusei(Random.Range(-15f,15f),Random.Range(-15f,15f));
				kougeki_count=0;
			}
			break;
			
		default:
			//攻撃しない
			break;
		}
	}
	
	
	
	//弾生成
	void tama_sakusei(float tama_kakudo,float tama_kakudo2){
		tama_kari_ob=(GameObject)Instantiate(tama_ob, new Vector3(this_tr.position.x,this_tr.position.y,this_tr.position.z), Quaternion.identity);
		tama_kari_ri=tama_kari_ob.rigidbody;
		tama_kari_tr=tama_kari_ob.transform;
		tama_kari_tr.position=new Vector3(this_tr.position.x,this_tr.position.y,this_tr.position.z);
		
		// The first angle yaws the shot in the x-z plane and the second pitches it. With both at 0
		// the direction is (-1,0,0). A yaw of 20 gives about (-0.94,0,0.34).
		tama_kari_ri.AddForce(tama_speed*new Vector3(-Mathf.Cos(tama_kakudo*Mathf.PI/180)*Mathf.Cos(tama_kakudo2*Mathf.PI/180),Mathf.Sin(tama_kakudo2*Mathf.PI/180),Mathf.Sin(tama_kakudo*Mathf.PI/180)), ForceMode.Acceleration);
		
		//弾の制限設定
		tama_kari_control_sc=tama_kari_ob.GetComponent<tama_control_teki>();
		// Hands this enemy's damage and speed to the bullet's tama_control_teki component.
		tama_kari_control_sc.tama_iryoku=iryoku;
		tama_kari_control_sc.speed=tama_speed;
	}
	
	
	////接触したら...
	void OnCollisionEnter(Collision aite){
		aite_ob=aite.gameObject;
		
		///目的地に到着したら消す
		if(aite_ob.tag=="goal"){
			// Reaching the goal costs 1000 def_point. This path does not touch teki_kazu or
			// enemy_kazu.
			static_number.def_point-=1000;//目的地についたら更に減点
			audio3_as.PlayOneShot(Findgameobject.don01C);
			
			///一番前の位置を初期状態に戻す
			camera_sc.ichiban_mae_ichi=25;
			Destroy(HP_bar_ob);
			Destroy(this_ob);
		}
		
		if(aite_ob.tag=="yuka"){
			///地面に当たったら上向きに変える
			if(teki_shurui==5||teki_shurui==6){
				idou_ue=1;
			}
		}
		if(aite_ob.tag=="shougai_ue"){
			if(teki_shurui==5||teki_shurui==6){
				idou_ue=-1;
			}
		}
		if(aite_ob.tag=="shougai_hidari"){
			if(teki_shurui==4||teki_shurui==6){
				//方向を反転させる
				idou_migi=1;
			}
		}
		if(aite_ob.tag=="shougai_migi"){
			if(teki_shurui==4||teki_shurui==6){
				//方向を反転させる
				idou_migi=-1;
			}
		}
		
	}
}
