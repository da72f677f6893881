/*
 * Manages one destructible wall block that shows a health bar on screen. Start creates its own
 * copy of a shared HP bar under a common UI folder. It then picks the material and maximum HP from
 * kabe_shurui. Each frame, Update keeps the bar over the wall and sizes its green fill by the HP
 * ratio. Once HP is at or below zero, it lowers the matching per-type wall count, clears the
 * wall's grid cell, and destroys both the bar and the wall.
 */
using UnityEngine;

public class kabe_control : MonoBehaviour {

	public int ichi_x=1;
	public int ichi_y=1;
	public int ichi_z=1;

	Camera camera_camera;

	GameObject aite_ob;
	Transform aite_tr;
	GameObject this_ob;
	Transform this_tr;

	public float def1;
	public float def2;

	public float maxHP=100;
	public float HP=100;

	public GameObject HP_bar_ob;
	Transform HP_bar_tr;
	RectTransform HP_bar_retr;
	GameObject HP_bar_midori_ob;
	Transform HP_bar_midori_tr;
	RectTransform HP_bar_midori_retr;
	float HP_bar_scale;
	Vector3 W_to_S;

	public int kabe_shurui=1;

	public Material kusa;
	public Material tuti;
	public Material wood;
	public Material isi;
	public Material tetu;


	// Use this for initialization
	void Start () {
		camera_camera=Findgameobject.camera_camera;
		this_ob=gameObject;
		this_tr=transform;

		HP_bar_ob=(GameObject)Object.Instantiate(Findgameobject.HP_bar_ob);
		HP_bar_tr=HP_bar_ob.transform;
		HP_bar_tr.SetParent(Findgameobject.HP_folder_tr);
		HP_bar_retr=HP_bar_ob.GetComponent<RectTransform>();
		HP_bar_midori_tr=HP_bar_tr.FindChild("HP_midori");
		HP_bar_midori_ob=HP_bar_midori_tr.gameObject;
		HP_bar_midori_retr=HP_bar_midori_ob.GetComponent<RectTransform>();

		// Types other than 101 to 105 keep the inspector's material and maxHP.
		if(kabe_shurui==101){
			this_ob.renderer.material=kusa;
			maxHP=200;
		}
		if(kabe_shurui==102){
			this_ob.renderer.material=tuti;
			maxHP=1000;
		}
		if(kabe_shurui==103){
			this_ob.renderer.material=wood;
			maxHP=3000;
		}
		if(kabe_shurui==104){
			this_ob.renderer.material=isi;
			maxHP=8000;
		}
		if(kabe_shurui==105){
			this_ob.renderer.material=tetu;
			maxHP=20000;
		}
		// Any HP set in the inspector is overwritten here, so every wall starts full.
		HP=maxHP;

	}//void Start
	
	// Update is called once per frame
	void Update () {
		W_to_S=camera_camera.WorldToScreenPoint(this_tr.position);
		// Scale falls with camera depth. At z=1.5 it is 5, and below z=0.75 it would pass 10 and
		// is clamped. Behind the camera z is negative, so the scale goes negative.
		HP_bar_scale=7.5f/W_to_S.z;
		if(HP_bar_scale>10){
			HP_bar_scale=10;
		}else if(HP_bar_scale<-10){
			HP_bar_scale=-10;
		}
		HP_bar_retr.localScale=new Vector3(HP_bar_scale,HP_bar_scale,1);
		if(W_to_S.z>0){	
			// The screen point is shifted by 512 and 384, and the bar is lowered 75 units per unit
			// of scale. At scale 5 that is 375 below the wall.
			HP_bar_retr.anchoredPosition=new Vector2(W_to_S.x-512,W_to_S.y-384-75*HP_bar_scale);
		}else{
			// A wall behind the camera would project to a mirrored point, so its bar is parked
			// off-screen instead.
			HP_bar_retr.anchoredPosition=new Vector2(0,-1000);
		}
		if(HP>0){
			// The green fill shrinks horizontally with the HP ratio, so HP 500 of maxHP 1000 gives
			// half width.
			HP_bar_midori_retr.localScale=new Vector3(HP/maxHP,1,1);
		}else{
			HP_bar_midori_retr.localScale=new Vector3(0,1,1);
			
			// Only types 101 to 105 change a count. Other types are removed without touching any
			// count.
			if(kabe_shurui==101){
				static_number.kabe_kazu_1--;
			}else if(kabe_shurui==102){
				static_number.kabe_kazu_2--;
			}else if(kabe_shurui==103){
				static_number.kabe_kazu_3--;
			}else if(kabe_shurui==104){
				static_number.kabe_kazu_4--;
			}else if(kabe_shurui==105){
				static_number.kabe_kazu_5--;
			}
			// The ichi indices must lie inside the bounds of kabejoukyou.
			Findgameobject.camera_gamecontrol_sc.kabejoukyou[ichi_x,ichi_y,ichi_z]=0;
			// The bar is parented to the shared folder, not to the wall, so it must be destroyed
			// separately.
			Destroy(HP_bar_ob);
			Destroy(this_ob);
		}
	}//void update

	void OnCollisionEnter(Collision aite){
		this_tr=transform;
		aite_ob=aite.gameObject;
		aite_tr=aite_ob.transform;
		// Straight-line distance between the two centres.
		float kyori=Mathf.Sqrt(Mathf.Pow(aite_tr.position.x-this_tr.position.x,2)
		                       +Mathf.Pow(aite_tr.position.y-this_tr.position.y,2)
		                       +Mathf.Pow(aite_tr.position.z-this_tr.position.z,2));

		// A mikata object almost exactly at the wall's position removes it and its HP bar without
		// touching the wall counts.
		if(aite_ob.tag=="mikata"&&kyori<0.1f){
			Findgameobject.camera_gamecontrol_sc.kabejoukyou[ichi_x,ichi_y,ichi_z]=0;
			Destroy(HP_bar_ob);
			Destroy(this.gameObject);
		}
	}//void OnCollisionEnter(Collision aite)
}//kabe_control
