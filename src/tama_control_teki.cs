/*
 * Handles one enemy projectile. Update removes it once x drops below -10 or y below 0. While
 * shouri is 0, OnTriggerEnter applies the hansha, kekkai and tate effects at most once each, then
 * damages a mikata, kabe or Player it touches.
 */
using UnityEngine;

//enemy用
//敵の弾
public class tama_control_teki : MonoBehaviour 
{
	
	private GameObject this_ob;
	private Transform this_tr;
	private Rigidbody this_ri;
	public float tama_iryoku;
	public int tama_shurui;
	public float speed;
	
	public bool tate_flag;
	public bool kekkai_flag;
	public bool hansha_flag;
	
	//kari
	private GameObject aite_ob;
	private mikata_control aite_mikata_con;
	private kabe_control aite_kabe_con;
	private Vector3 nerai_vec;
	
	private GameObject hansha_tama_ob;
	private Rigidbody hansha_tama_ri;
	private tama_control hansha_tama_sc;
	
	//誘導
	private float teki_tono_kyori = 100;//敵との距離

	private AudioSource audio2_as;
	
	void Start () {
		this_ob = gameObject;
		this_tr = this_ob.transform;
		
		
		audio2_as = Findgameobject.audio2_as;
		
	}
	
	void Update () 
	{		
		//こわすしょり
		if(this_tr.position.x<-10){
			// ステージ外に出たとき、自身を破棄
			Destroy(this_ob);
		}
		if(this_tr.position.y<0f){
			// ステージ外に出たとき、自身を破棄
			Destroy(this_ob);
		}
	}

	void OnTriggerEnter(Collider aite){
		aite_ob = aite.gameObject;
		
		
		if(static_number.shouri==0){		
			// The flag lets this effect apply once per projectile; with a 0.3 chance the
			// projectile is replaced by a tama_control projectile moving +x at 20 with the same
			// tama_iryoku.
			if(hansha_flag ==false && aite_ob.tag=="hansha"){
				hansha_flag = true;
				
				//30%で反射
				if(Random.Range(0,1f) <0.3f){
					audio2_as.PlayOneShot (Findgameobject.byoro05C);
					// Destroy takes effect at the end of the frame, so this_tr.position is still
					// usable for the replacement spawned below.
					Destroy(this_ob);
					
					hansha_tama_ob = (GameObject)Instantiate (Findgameobject.mikata_tama_ob,this_tr.position,Quaternion.identity);
					hansha_tama_ri = hansha_tama_ob.rigidbody;
					hansha_tama_sc = hansha_tama_ob.GetComponent<tama_control>();
					hansha_tama_ri.AddForce (new Vector3 (20, 0, 0), ForceMode.VelocityChange);
					hansha_tama_sc.tama_iryoku = tama_iryoku;
				}
			}
			
			if(kekkai_flag == false && aite_ob.tag=="kekkai"){
				audio2_as.PlayOneShot (Findgameobject.byoro06C);
				// kekkai cuts power once to 60%, e.g. 100 becomes 60; a second kekkai contact
				// changes nothing.
				tama_iryoku=tama_iryoku*0.6f;
				kekkai_flag = true;
			}
			
			if(tate_flag ==false && aite_ob.tag=="tate"){
				tate_flag = true;
				
				//40%で破壊
				if(Random.Range(0,1f) <0.4f){
					audio2_as.PlayOneShot (Findgameobject.crash11C);
					Destroy(this_ob);
					
				}	
			}
			
			
			// A collider has a single tag, so at most one of these branches runs per contact;
			// mikata and kabe take damage from the same def1/def2 formula as tama_control, while
			// Player takes the full tama_iryoku.
			if (aite_ob.tag=="mikata") {
				aite_mikata_con = aite_ob.GetComponent<mikata_control>();
				aite_mikata_con.mikata_HP -= Mathf.Max(1,tama_iryoku * ((100f - aite_mikata_con.def1) / 100f) - aite_mikata_con.def2);
				audio2_as.PlayOneShot (Findgameobject.hit05C);
				Destroy(this_ob);
			} //味方に弾が衝突した時
			else if (aite_ob.tag=="kabe") {
				aite_kabe_con = aite_ob.GetComponent<kabe_control>();
				aite_kabe_con.HP -= Mathf.Max(1,tama_iryoku * ((100f - aite_kabe_con.def1) / 100f) - aite_kabe_con.def2);
				audio2_as.PlayOneShot (Findgameobject.hit05C);
				Destroy(this_ob);
			}else if (aite_ob.tag=="Player") {
				static_number.player_hp -= tama_iryoku;
				audio2_as.PlayOneShot (Findgameobject.hit05C);
				Destroy(this_ob);
			}
		}	
	}
}
