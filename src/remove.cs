/*
 * Removes placed objects on contact. When its trigger touches an object tagged "kabe" or "mikata",
 * it plays a sound, destroys that object and its HP bar, and parks itself at y = -100. In stage 0
 * or -1 it first gives back money: it lowers the per-kind count in static_number, adds the refund
 * to sikin and calls game_control's description method. Update parks it again whenever it stays
 * away from y = -100 for too long.
 */
using UnityEngine;

public class remove : MonoBehaviour {

	//
	GameObject aite_ob;
	//
	int count;
	//
	GameObject this_ob;
	Transform this_tr;
	//
	kabe_control aite_kabe_control;
	mikata_control aite_mikata_control;
	//
	game_control camera_gamecontrol_sc;
	//
	AudioSource audio3_as;
	/// <summary>
	/// Caches its own transform and takes the game control script and audio source from
	/// Findgameobject rather than searching the scene.
	/// </summary>
	void Start () {
		this_ob=gameObject;
		this_tr=this_ob.transform;
		//
		//-------------------
		//カメラゲームコントロール
		camera_gamecontrol_sc=Findgameobject.camera_gamecontrol_sc;
		//-------------------
		//サウンド
		audio3_as=Findgameobject.audio3_as;
		//
	}
	void Update () {
		//タイマー
		// The count starts again while the tool is parked, so it stays ten frames after each move.
		if(this_tr.position.y==-100){
			count=0;
		}
		count++;
		// After a move away from y = -100 the count climbs 1, 2, 3 and so on, and the object is
		// parked on the frame the count reaches 11.
		if(count>10){
			this_tr.position=new Vector3(0,-100,0);
			count=0;
		}
	}
	//
	void OnTriggerEnter (Collider aite){
		aite_ob=aite.gameObject;
		if(aite.tag=="kabe"){
			//主にチュートリアル、スムーズな
			audio3_as.PlayOneShot(Findgameobject.power00C);
			// Parking right after the hit keeps the trigger from touching another object in the
			// same place.
			Destroy(aite.gameObject);
			this_tr.position=new Vector3(0,-100,0);
			//
			aite_kabe_control=aite_ob.GetComponent<kabe_control>();		
			//
			if(static_number.stage==0 || static_number.stage==-1){
				//チュートリアル専用
				kabe_haraimodosi();		
			}						
			//死
			Destroy(aite_kabe_control.HP_bar_ob);
			//
			Findgameobject.camera_gamecontrol_sc.kabejoukyou[aite_kabe_control.ichi_x,aite_kabe_control.ichi_y,aite_kabe_control.ichi_z]=0;
		}
		// An object has only one tag, so for any collider at most one of the two branches runs.
		if(aite.tag=="mikata"){
			//主にチュートリアル、スムーズな
			audio3_as.PlayOneShot(Findgameobject.power00C);			
			this_tr.position=new Vector3(0,-100,0);
			// Read before the refund, because mikata_haraimodosi takes the kind from this
			// component.
			aite_mikata_control=aite_ob.GetComponent<mikata_control>();
			//
			if(static_number.stage==0 || static_number.stage==-1){
				//チュートリアル専用
				mikata_haraimodosi();
			}	
			//
			if(aite_mikata_control.tate_ob!=null){
				//盾削除
				Destroy(aite_mikata_control.tate_ob);
			}
			//死
			Destroy(aite_mikata_control.HP_bar_ob);
			// The unit and its HP bar are destroyed in every stage; only the refund above depends
			// on the stage.
			Destroy(aite_ob);
			}
	}
	//
	void mikata_haraimodosi(){
			// First lowers the count for the removed kind, then refunds cost × bairitu raised to
			// the new count, cut down to an int. For example, cost 100, rate 1.2 and a count going
			// from 3 to 2 gives (int)(100 × 1.44) = 144.
			if(aite_mikata_control.mikata_shurui==1){
				static_number.mikata_kazu_1--;						
				static_number.sikin+=(int)(static_number.mikata_cost_1*Mathf.Pow(static_number.bairitu1,static_number.mikata_kazu_1));					
			}else if(aite_mikata_control.mikata_shurui==2){
				static_number.mikata_kazu_2--;						
				static_number.sikin+=(int)(static_number.mikata_cost_2*Mathf.Pow(static_number.bairitu2,static_number.mikata_kazu_2));					
			}else if(aite_mikata_control.mikata_shurui==3){
				static_number.mikata_kazu_3--;						
				static_number.sikin+=(int)(static_number.mikata_cost_3*Mathf.Pow(static_number.bairitu3,static_number.mikata_kazu_3));					
			}else if(aite_mikata_control.mikata_shurui==4){
				static_number.mikata_kazu_4--;						
				static_number.sikin+=(int)(static_number.mikata_cost_4*Mathf.Pow(static_number.bairitu4,static_number.mikata_kazu_4));					
			}else if(aite_mikata_control.mikata_shurui==5){
				static_number.mikata_kazu_5--;						
				static_number.sikin+=(int)(static_number.mikata_cost_5*Mathf.Pow(static_number.bairitu5,static_number.mikata_kazu_5));					
			}
			
			else if(aite_mikata_control.mikata_shurui==11){
				static_number.mikata_kazu_11--;						
				static_number.sikin+=(int)(static_number.mikata_cost_11*Mathf.Pow(static_number.bairitu11,static_number.mikata_kazu_11));					
			}else if(aite_mikata_control.mikata_shurui==12){
				static_number.mikata_kazu_12--;						
				static_number.sikin+=(int)(static_number.mikata_cost_12*Mathf.Pow(static_number.bairitu12,static_number.mikata_kazu_12));					
			}else if(aite_mikata_control.mikata_shurui==13){
				static_number.mikata_kazu_13--;						
				static_number.sikin+=(int)(static_number.mikata_cost_13*Mathf.Pow(static_number.bairitu13,static_number.mikata_kazu_13));					
			}else if(aite_mikata_control.mikata_shurui==14){
				static_number.mikata_kazu_14--;						
				static_number.sikin+=(int)(static_number.mikata_cost_14*Mathf.Pow(static_number.bairitu14,static_number.mikata_kazu_14));					
			}else if(aite_mikata_control.mikata_shurui==15){
				static_number.mikata_kazu_15--;						
				static_number.sikin+=(int)(static_number.mikata_cost_15*Mathf.Pow(static_number.bairitu15,static_number.mikata_kazu_15));					
			}
			

			else if(aite_mikata_control.mikata_shurui==21){
				static_number.mikata_kazu_21--;						
				static_number.sikin+=(int)(static_number.mikata_cost_21*Mathf.Pow(static_number.bairitu21,static_number.mikata_kazu_21));					
			}else if(aite_mikata_control.mikata_shurui==22){
				static_number.mikata_kazu_22--;						
				static_number.sikin+=(int)(static_number.mikata_cost_22*Mathf.Pow(static_number.bairitu22,static_number.mikata_kazu_22));					
			}else if(aite_mikata_control.mikata_shurui==23){
				static_number.mikata_kazu_23--;						
				static_number.sikin+=(int)(static_number.mikata_cost_23*Mathf.Pow(static_number.bairitu23,static_number.mikata_kazu_23));					
			}else if(aite_mikata_control.mikata_shurui==24){
				static_number.mikata_kazu_24--;						
				static_number.sikin+=(int)(static_number.mikata_cost_24*Mathf.Pow(static_number.bairitu24,static_number.mikata_kazu_24));					
			}else if(aite_mikata_control.mikata_shurui==25){
				static_number.mikata_kazu_25--;						
				static_number.sikin+=(int)(static_number.mikata_cost_25*Mathf.Pow(static_number.bairitu25,static_number.mikata_kazu_25));					
			}
			
			else if(aite_mikata_control.mikata_shurui==31){
				static_number.mikata_kazu_31--;						
				static_number.sikin+=(int)(static_number.mikata_cost_31*Mathf.Pow(static_number.bairitu31,static_number.mikata_kazu_31));					
			}else if(aite_mikata_control.mikata_shurui==32){
				static_number.mikata_kazu_32--;						
				static_number.sikin+=(int)(static_number.mikata_cost_32*Mathf.Pow(static_number.bairitu32,static_number.mikata_kazu_32));					
			}else if(aite_mikata_control.mikata_shurui==33){
				static_number.mikata_kazu_33--;						
				static_number.sikin+=(int)(static_number.mikata_cost_33*Mathf.Pow(static_number.bairitu33,static_number.mikata_kazu_33));					
			}else if(aite_mikata_control.mikata_shurui==34){
				static_number.mikata_kazu_34--;						
				static_number.sikin+=(int)(static_number.mikata_cost_34*Mathf.Pow(static_number.bairitu34,static_number.mikata_kazu_34));					
			}else if(aite_mikata_control.mikata_shurui==35){
				static_number.mikata_kazu_35--;						
				static_number.sikin+=(int)(static_number.mikata_cost_35*Mathf.Pow(static_number.bairitu35,static_number.mikata_kazu_35));					
			}
			// Runs for every kind, including kinds with no refund case above.
			camera_gamecontrol_sc.mikata_setumei(aite_mikata_control.mikata_shurui);
	}
	//
	void kabe_haraimodosi(){
			// Same refund rule for wall kinds 101 to 105, which use kabe fields 1 to 5. Each case
			// calls kabe_setumei itself, so a wall of any other kind gets neither a refund nor a
			// description call.
			if(aite_kabe_control.kabe_shurui==101){
				static_number.kabe_kazu_1--;						
				static_number.sikin+=(int)(static_number.kabe_cost_1*Mathf.Pow(static_number.kabe_bairitu1,static_number.kabe_kazu_1));					
				camera_gamecontrol_sc.kabe_setumei(aite_kabe_control.kabe_shurui);
			}
			if(aite_kabe_control.kabe_shurui==102){
				static_number.kabe_kazu_2--;						
				static_number.sikin+=(int)(static_number.kabe_cost_2*Mathf.Pow(static_number.kabe_bairitu2,static_number.kabe_kazu_2));					
				camera_gamecontrol_sc.kabe_setumei(aite_kabe_control.kabe_shurui);
			}
			if(aite_kabe_control.kabe_shurui==103){					
				static_number.kabe_kazu_3--;						
				static_number.sikin+=(int)(static_number.kabe_cost_3*Mathf.Pow(static_number.kabe_bairitu3,static_number.kabe_kazu_3));					
				camera_gamecontrol_sc.kabe_setumei(aite_kabe_control.kabe_shurui);
			}	
			if(aite_kabe_control.kabe_shurui==104){					
				static_number.kabe_kazu_4--;						
				static_number.sikin+=(int)(static_number.kabe_cost_4*Mathf.Pow(static_number.kabe_bairitu4,static_number.kabe_kazu_4));					
				camera_gamecontrol_sc.kabe_setumei(aite_kabe_control.kabe_shurui);
			}	
			if(aite_kabe_control.kabe_shurui==105){					
				static_number.kabe_kazu_5--;						
				static_number.sikin+=(int)(static_number.kabe_cost_5*Mathf.Pow(static_number.kabe_bairitu5,static_number.kabe_kazu_5));					
				camera_gamecontrol_sc.kabe_setumei(aite_kabe_control.kabe_shurui);
			}	
	}	
}
