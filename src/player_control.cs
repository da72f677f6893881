/*
 * Start caches this object's GameObject, Transform and Rigidbody, and takes the game_control
 * component from Findgameobject.camera_ob. The collision handler only stores the other object and
 * tests its tag.
 */
using UnityEngine;

public class player_control : MonoBehaviour {
	
	GameObject this_ob;
	Transform this_tr;
	Rigidbody this_ri;
	//
	GameObject aite_ob;
	//カメラゲームコントロール
	GameObject camera_ob;
	game_control camera_sc;
	//-------------------	
	void Start () {
		this_ob=gameObject;
		this_tr=transform;
		this_ri=rigidbody;		
		//カメラゲームコントロール
		camera_ob=Findgameobject.camera_ob;
		camera_sc=camera_ob.GetComponent<game_control>();
		//-------------------
	}
	//
	void Update () {
	}
	//
	void OnCollisionEnter (Collision aite){
		aite_ob=aite.gameObject;
		if(aite_ob.tag=="yuka"){
		}
	}
}
