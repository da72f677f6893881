using UnityEngine;

/// <summary>
/// Trigger volume that heals a mikata unit by one twentieth of its max HP per entry, capped at max.
/// </summary>
public class kaihuku2_control : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	GameObject aite_ob;
	mikata_control aite_mikata_con;

	void OnTriggerEnter(Collider aite){
		aite_ob=aite.gameObject;

		if(aite_ob.tag=="mikata"){
			aite_mikata_con=aite_ob.GetComponent<mikata_control>();
			// For example, maxHP 400 heals 20.
			aite_mikata_con.mikata_HP+=aite_mikata_con.mikata_maxHP/20;
			if(aite_mikata_con.mikata_HP>aite_mikata_con.mikata_maxHP){
				aite_mikata_con.mikata_HP=aite_mikata_con.mikata_maxHP;
			}
		}

	}//void OnTriggerEnter
}//kaihuku2_control
