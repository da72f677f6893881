/*
 * Cycles a healing effect while kaisi_flag is set, counting frames. The child kaihuku2 is kept
 * hidden at y -1000 and moved onto this object at count 115. In the battle scene a sound plays at
 * that moment. The child is hidden again once the count passes 120 and wraps to 0, so it is shown
 * for about six frames in every 122.
 */
using UnityEngine;

public class kaihuku_control : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		this_ob=gameObject;
		this_tr=this_ob.transform;
		kaihuku2_tr=this_tr.FindChild("kaihuku2");
		kaihuku2_ob=kaihuku2_tr.gameObject;
		kaihuku2_tr.position=new Vector3(0,-1000,0);
		// audio_2 is only set in the battle scene, and Update checks the same scene before
		// playing.
		if(Application.loadedLevelName=="battle"){
			audio_2=Findgameobject.audio2_as;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(kaisi_flag){
			if(kaihuku_count==0){
				kaihuku2_tr.position=new Vector3(0,-1000,0);
			}
			kaihuku_count++;
			if(kaihuku_count==115){
				kaihuku2_tr.position=this_tr.position;
				if(Application.loadedLevelName=="battle"){
					audio_2.PlayOneShot(Findgameobject.power35C);
				}
			}
			if(kaihuku_count>120){
				kaihuku_count=0;
			}
		}
	}//void Update

	GameObject aite_ob;
	mikata_control aite_mikata_con;
	int kaihuku_count;
	GameObject this_ob;
	Transform this_tr;
	GameObject kaihuku2_moto;
	GameObject kaihuku2_ob;
	Transform kaihuku2_tr;
	AudioSource audio_2;
	public bool kaisi_flag;

	void OnTriggerEnter(Collider aite){

	}//void OnTriggerEnter
}//kaihuku_control
