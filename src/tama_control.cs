/*
 * Drives one player-side projectile frame by frame. Update checks the explosion triggers, steers
 * toward a target when homing, and destroys the object once it leaves the play area.
 * OnTriggerEnter deals damage or detonates on contact. Plain projectiles damage teki objects
 * directly. bakuha and bakuha2 projectiles instead call explode or explode2, which spawn an effect
 * and a bakuhatu object carrying tama_iryoku, then destroy the projectile. bakuha is checked
 * before bakuha2 in both places, so when both are set the bakuha path wins.
 */
using UnityEngine;

//味方の弾

public class tama_control : MonoBehaviour 
{

	private GameObject this_ob;
	private Transform this_tr;
	private Rigidbody this_ri;
	public float tama_iryoku;
	public int tama_shurui;
	
	//誘導するか
	public bool yuudou;
	public float speed;
	public GameObject yuudou_ob;
	public Transform yuudou_tr;
	private int yuudou_count;
	public int yuudou_wait;
	public bool yuudou_chuusi_flag;//誘導から通常
	public float yuudougo_speed;
	
	//弾けて爆風するか
	public bool bakuha;
	public bool bakuha2;
	
	public bool jigen;
	public bool silent;
	
	private GameObject Explosion04b_kari_ob;
	private easy_control Explosion04_kari_sc;
	private GameObject bakuhatu_kari_ob;
	private bakuhatu_control bakuhatu_kari_sc;
	
	/// <summary>
	/// Counts Update calls, not seconds, so a jigen projectile explodes on its 76th frame whatever
	/// the frame rate.
	/// </summary>
	private int jigen_count = 75;
	
	//kari
	private GameObject aite_ob;
	private teki_control aite_teki_con;
	private Vector3 nerai_vec;
	private AudioSource audio2_as;
	//誘導
	private float teki_tono_kyori = 100;//敵との距離
	
	void Start () {
		this_ob = gameObject;
		this_tr = this_ob.transform;
		
		// this_ri is fetched only for homing or bakuha projectiles, the two paths in Update that
		// use it.
		if(yuudou==true){
			this_ri=this_ob.rigidbody;
			if(yuudou_ob!=null){
				yuudou_tr = yuudou_ob.transform;
			}			
		}
		
		audio2_as = Findgameobject.audio2_as;
		
		if(bakuha == true){
			this_ri=this_ob.rigidbody;
		}
	}
	
	void Update () 
	{
		if(bakuha==true){
			// bakuha projectiles detonate past x 25, or below y 1.2 while falling faster than 1
			// unit per second; a slower descent does not trigger them.
			if(this_tr.position.x>25){
				explode();
			}else if(this_tr.position.y<1.2f){
				if(this_ri.velocity.y < -1){
					explode();
				}
			}
		}else if(bakuha2==true){
			if(this_tr.position.x>25){
				explode2();
			}
		}
		
		
		if(jigen == true){
			jigen_count --;
			if(jigen_count <0){
				explode();
			}
		}
		
		
		//誘導
		if(yuudou == true)
		{
			// yuudou_wait keeps falling every frame, so the target lookup runs only on the single
			// frame where it equals exactly 0.
			yuudou_wait --;
			if(yuudou_wait==0 && yuudou_ob==null){
				yuudou_ob = Findgameobject.camera_gamecontrol_sc.ichiban_mae_teki_ob;
				if(yuudou_ob != null){
					yuudou_tr = yuudou_ob.transform;
				}
			}
			if(yuudou_wait <= 0 && yuudou_ob!=null){
				yuudou_count++;
				// Once homing is active, the course is reset only every 11th frame, not every
				// frame.
				if(yuudou_count > 10){
					
					teki_tono_kyori= Mathf.Sqrt(Mathf.Pow(yuudou_tr.position.x-this_tr.position.x,2)+Mathf.Pow(yuudou_tr.position.y-this_tr.position.y,2)+Mathf.Pow(yuudou_tr.position.z-this_tr.position.z,2));
					
					// Divides the offset by its length to get a unit direction; e.g. an offset of
					// (3,4,0) gives distance 5 and direction (0.6,0.8,0), so with yuudougo_speed
					// 20 the new velocity is (12,16,0).
					nerai_vec = new Vector3((yuudou_tr.position.x-this_tr.position.x)/teki_tono_kyori,
					                        (yuudou_tr.position.y-this_tr.position.y)/teki_tono_kyori,
					                        (yuudou_tr.position.z-this_tr.position.z)/teki_tono_kyori);
					// Velocity is zeroed first so the VelocityChange force sets the velocity
					// outright, whatever the mass, instead of adding to it.
					this_ri.velocity = Vector3.zero;
					this_ri.AddForce (yuudougo_speed * nerai_vec, ForceMode.VelocityChange);
					yuudou_count=0;
					
					// With yuudou_chuusi_flag set, homing turns off after the first correction and
					// the projectile keeps that heading.
					if(yuudou_chuusi_flag == true){
						yuudou = false;
					}
				}
			}else{
			}
		}
		
		
		//こわすしょり
		if(this_tr.position.z<-100 || 100 <this_tr.position.z){
			// ステージ外に出たとき、自身を破棄
			Destroy(this_ob);
		}
		if(this_tr.position.x>30){
			// ステージ外に出たとき、自身を破棄
			Destroy(this_ob);
		}
		//Upに出た時
		if(bakuha == false){
			// bakuha projectiles are exempt from the y bounds so they can fall to the ground and
			// explode instead of being removed.
			if(this_tr.position.y<0f || 100f<this_tr.position.y){
				// ステージ外に出たとき、自身を破棄
				Destroy(this_ob);
			}
		}
	}
	

	void explode(){
		//bom17
		if (silent == false) {
			audio2_as.PlayOneShot (Findgameobject.bom17_cC);
		}
		
		Explosion04b_kari_ob = (GameObject)Instantiate (Findgameobject.Explosion04b_ob,this_tr.position,Quaternion.identity);
		Explosion04_kari_sc = Explosion04b_kari_ob.GetComponent<easy_control>();
		Explosion04_kari_sc.destroy_flag = true;
		
		// The bakuhatu object is spawned at (0,-100,0) and receives the impact point through ichi
		// instead.
		bakuhatu_kari_ob = (GameObject)Instantiate (Findgameobject.bakuhatu_ob,new Vector3(0,-100,0),Quaternion.identity);
		bakuhatu_kari_sc = bakuhatu_kari_ob.GetComponent<bakuhatu_control>();
		bakuhatu_kari_sc.ichi = this_tr.position;
		//iryoku
		bakuhatu_kari_sc.iryoku = tama_iryoku;
		bakuhatu_kari_sc.destroy_flag = true;
		
		Destroy (this_ob);
	}


	void explode2(){
		//bom17
		if (silent == false) {
			audio2_as.PlayOneShot(Findgameobject.bom17_cC);
		}
		
		Explosion04b_kari_ob = (GameObject)Instantiate (Findgameobject.Explosion04b2_ob,this_tr.position,Quaternion.identity);
		Explosion04_kari_sc = Explosion04b_kari_ob.GetComponent<easy_control>();
		Explosion04_kari_sc.destroy_flag = true;
		
		bakuhatu_kari_ob = (GameObject)Instantiate (Findgameobject.bakuhatu_ob,new Vector3(0,-100,0),Quaternion.identity);
		// Apart from the Explosion04b2_ob effect, this is explode with the blast object scaled to
		// 8 on each axis.
		bakuhatu_kari_ob.transform.localScale=new Vector3(8f,8f,8f);
		bakuhatu_kari_sc = bakuhatu_kari_ob.GetComponent<bakuhatu_control>();
		bakuhatu_kari_sc.ichi = this_tr.position;
		//iryoku
		bakuhatu_kari_sc.iryoku = tama_iryoku;
		bakuhatu_kari_sc.destroy_flag = true;
		
		Destroy (this_ob);
	}
	
	
	//衝突、爆発
	void OnTriggerEnter(Collider aite){
		aite_ob = aite.gameObject;
		
		// Hits count only while shouri is 0; after that, contacts have no effect.
		if(static_number.shouri==0){
			
			if(bakuha==false && bakuha2==false){
				if (aite_ob.tag=="teki") {
					aite_teki_con = aite_ob.GetComponent<teki_control>();
					// def1 scales damage as a percentage, then def2 is subtracted, with at least 1
					// dealt; iryoku 50, def1 20 and def2 5 give 50*0.8-5 = 35, while def2 60 would
					// give the minimum of 1.
					aite_teki_con.HP -= Mathf.Max(1,tama_iryoku * ((100f - aite_teki_con.def1) / 100f) - aite_teki_con.def2);
					audio2_as.PlayOneShot (Findgameobject.hit05C);
					Destroy(this_ob);
				} //敵に弾が衝突した時
				
				// Plain projectiles are removed on a kabe without damaging it.
				if (aite_ob.tag=="kabe") {
					Destroy(this_ob);
				}
			}else if(bakuha2 == true){
				// Exploding projectiles also detonate on mikata objects, not only on teki and
				// kabe.
				if(aite_ob.tag=="teki" || aite_ob.tag=="kabe" || aite_ob.tag=="mikata"){
					explode2();
				}
			}else{
				if(aite_ob.tag=="teki" || aite_ob.tag=="kabe" || aite_ob.tag=="mikata"){
					//bom17
					explode();
				}
			}//落下弾
		}//static_number.shouri
	}
}
