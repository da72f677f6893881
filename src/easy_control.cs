/*
 * Once destroy_flag is set, destroys its object after destroy_count plus one frames.
 */
using UnityEngine;

public class easy_control : MonoBehaviour {

	public bool destroy_flag;
	public int destroy_count = 300;

	void  Start (){
	
	}

	void  Update (){
	
		if(destroy_flag){
			destroy_count--;
			if(destroy_count < 0){
				Destroy(gameObject);
			}
		}

	
	}
}
