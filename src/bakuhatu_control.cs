/*
 * Acts as an explosion hitbox that damages any object with a matching tag entering its trigger.
 * Each Update it counts frames, moves itself to ichi on one frame and, when destroy_flag is set,
 * removes itself after a delay.
 */
using UnityEngine;

public class bakuhatu_control : MonoBehaviour {

	public Vector3 ichi;
	public float iryoku;
	public bool destroy_flag;

	private int wait;
	private GameObject this_ob;
	private Transform this_tr;

	private GameObject aite_ob;
	private teki_control aite_teki_con;
	private mikata_control aite_mikata_con;
	private kabe_control aite_kabe_con;

	void  Start (){
		this_ob = gameObject;
		this_tr = this_ob.transform;

	}

	void  Update (){
		wait++;
		// The move to ichi happens only on the fifth Update, so before that the object stays where
		// it was spawned.
		if(wait == 5){
			this_tr.position = ichi;
		}
		// The delay is counted in frames, not seconds, so with destroy_flag set the object is
		// destroyed on the 21st Update.
		if(wait > 20 && destroy_flag){
			Destroy(this_ob);
		}
	
	}

	void  OnTriggerEnter ( Collider aite ){
		aite_ob = aite.gameObject;
		if(aite_ob.tag == "Player"){
			// The player takes the raw iryoku with no defence, and never less than 1.
			static_number.player_hp -= Mathf.Max(1, iryoku);
		}else if(aite_ob.tag == "teki"){
			aite_teki_con = aite_ob.GetComponent<teki_control>();
			// def1 reduces damage as a percentage and def2 subtracts a flat amount, with a floor
			// of 1. With def1 0 and iryoku 30, def2 10 gives 20 damage, while def2 40 gives -10,
			// which is clamped to 1.
			aite_teki_con.HP -= Mathf.Max(1.0f, (iryoku * ((100 - aite_teki_con.def1) / 100)) - aite_teki_con.def2);
		}else if(aite_ob.tag == "mikata"){
			aite_mikata_con = aite_ob.GetComponent<mikata_control>();
			aite_mikata_con.mikata_HP -= Mathf.Max(1.0f, (iryoku * ((100 - aite_mikata_con.def1) / 100)) - aite_mikata_con.def2);
		}else if(aite_ob.tag == "kabe"){
			aite_kabe_con = aite_ob.GetComponent<kabe_control>();
			aite_kabe_con.HP -= Mathf.Max(1.0f, (iryoku * ((100 - aite_kabe_con.def1) / 100)) - aite_kabe_con.def2);
		}

	}
}
