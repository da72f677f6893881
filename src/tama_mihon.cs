/*
 * Controls a projectile: it can home in on an enemy, and it destroys itself once it leaves the
 * play area. When homing is on, it waits yuudou_wait frames. If no target was set, it then takes
 * the frontmost enemy that teki_control instances record on camera_gamecontrol_sc. After that it
 * re-aims its velocity every 11th frame. Start fetches the Rigidbody only when yuudou or bakuha is
 * set, and Update relies on that.
 */
using UnityEngine;

public class tama_mihon : MonoBehaviour {
	
	GameObject this_ob;
	Transform this_tr;
	Rigidbody this_ri;
	
	public float tama_iryoku=0;//攻撃力
	public int tama_shurui=0;
	
	
	/////ここから誘導処理
	public bool yuudou=false;
	public float speed=0;//誘導のときに使う変数
	
	public GameObject yuudou_ob;
	public Transform yuudou_tr;
	/// <summary>
	/// Frames since the last re-aim; a redirect happens when it passes 10, then it resets to 0.
	/// </summary>
	private int yuudou_count=0;
	public int yuudou_wait=0;
	
	public bool yuudou_chuusi_flag=false;
	
	public float yuudougo_speed=0;
	////ここから誘導処理終わり
	
	
	public bool bakuha=false;
	public bool bakuha2=false;

	
	public bool jigen=false;
	private int jigen_count=75;
	
	public bool silent=false;
	
	//エフェクト用
	private GameObject Explosion04b_kari_ob;
	private easy_control Explosion04_kari_sc;
	
	private GameObject bakuhatu_kari_ob;
	private bakuhatu_control bakuhatu_kari_sc;
	
	//相手のゲームオブジェクトを格納するための箱
	private GameObject aite_ob;
	private teki_control aite_teki_con;
	
	private float teki_tono_kyori=100;
	
	
	private Vector3 nerai_vec;
	
	void Start () {
		
		this_ob=gameObject;
		this_tr=this_ob.transform;
		
		if(yuudou==true){
			this_ri=this_ob.rigidbody;
			if(yuudou_ob!=null){
				yuudou_tr=yuudou_ob.transform;
			}
		}
		
		if(bakuha==true){
			this_ri=this_ob.rigidbody;
		}
		
	}
	
	void Update () {
		if(bakuha==true){
			if(this_tr.position.x>25){
			}else if(this_tr.position.y<1.2f){
				if(this_ri.velocity.y<-1){
				}
			}
		}else if(bakuha2==true){
			if(this_tr.position.x>25){
			}
		}
		
		
		if(jigen==true){
			jigen_count-=1;
			if(jigen_count<0){
			}
		}
		
		
		if(yuudou==true){
			yuudou_wait-=1;
			// yuudou_wait keeps dropping below zero, so it equals 0 on one frame only. A missing
			// target is looked up just that once. With yuudou_wait=30, the lookup happens on frame
			// 30 and the first re-aim on frame 40.
			if(yuudou_wait==0 && yuudou_ob==null){
				yuudou_ob=Findgameobject.camera_gamecontrol_sc.ichiban_mae_teki_ob;
				if(yuudou_ob!=null){
					yuudou_tr=yuudou_ob.transform;
				}
			}
			
			if(yuudou_wait<=0 && yuudou_ob!=null){
				yuudou_count+=1;
				
				if(yuudou_count>10){
					// Straight-line distance to the target. The next line divides the offset by it
					// to get a unit direction.
					teki_tono_kyori=Mathf.Sqrt(Mathf.Pow(yuudou_tr.position.x-this_tr.position.x,2)+Mathf.Pow(yuudou_tr.position.y-this_tr.position.y,2)+Mathf.Pow(yuudou_tr.position.z-this_tr.position.z,2));
					
					nerai_vec=new Vector3((yuudou_tr.position.x-this_tr.position.x)/teki_tono_kyori,(yuudou_tr.position.y-this_tr.position.y)/teki_tono_kyori,(yuudou_tr.position.z-this_tr.position.z)/teki_tono_kyori);
					
					// Zeroing the velocity first makes the VelocityChange set the speed to exactly
					// yuudougo_speed toward the target, with no old momentum left.
					this_ri.velocity=Vector3.zero;
					this_ri.AddForce(yuudougo_speed*nerai_vec, ForceMode.VelocityChange);
					yuudou_count=0;
					
					// With this flag set, homing turns off after the first re-aim, so the shot
					// then flies straight.
					if(yuudou_chuusi_flag==true){
						yuudou=false;
					}
					
				}
			}else{
			}
		}

		
		///奥や後ろに飛んで言ったら消す
		if(this_tr.position.z<-100 || 100<this_tr.position.z){
			Destroy(this_ob);
		}

		///前のめりに飛んでいったら消す
		if(this_tr.position.x>30){
			Destroy(this_ob);
		}
		
		// Only non-bakuha shots are culled by height. All shots are culled when z leaves
		// [-100,100] or x goes above 30.
		if(bakuha==false){
			if(this_tr.position.y<-200 || 100<this_tr.position.y){
				Destroy(this_ob);
			}
		}
	}

}
