/*
 * Looks up scene objects by fixed names in Awake and caches them, along with their Camera,
 * game_control, Transform and AudioSource components, in static fields that other scripts can read
 * without searching again. It also copies the audio clips assigned in the Inspector into static
 * twins, so those clips can be reached through the class. Awake runs before any Start in the
 * scene, so the statics are filled before scripts read them from their own Start. If the camera,
 * HP_folder or an audio object is missing, Find returns null and the next line throws.
 */
using UnityEngine;

public class Findgameobject : MonoBehaviour {

	public static GameObject camera_ob;//camera이름을가진object를담을그릇
	public static Camera camera_camera;
	public static game_control camera_gamecontrol_sc;

	public static GameObject HP_bar_ob;//HP_kuro이름을가진object를담을그릇
	public static GameObject HP_folder_ob;//HP_folder이름을가진object를담을그릇
	public static Transform HP_folder_tr;//HP_folder이름을가진object를담을그릇

	public static GameObject teki_tama_ob;//teki_tama이름을가진object를담을그릇
	public static GameObject mikata_tama_ob;//mikata_tama이름을가진object를담을그릇
	public static GameObject mikata_ob;//mikata이름을가진object를담을그릇
	public static GameObject kabe_ob;//kabe이름을가진object를담을그릇
	public static GameObject Explosion04b_ob;//Explosion04b이름을가진object를담을그릇
	public static GameObject Explosion04b2_ob;//Explosion04b2이름을가진object를담을그릇
	public static GameObject bakuhatu_ob;//bakuhatu이름을가진object를담을그릇

//audio1이름을가진object를담을그릇
	public static GameObject audio1_ob;
	public static AudioSource audio1_as;
//audio2이름을가진object를담을그릇
	public static GameObject audio2_ob;
	public static AudioSource audio2_as;
//audio3이름을가진object를담을그릇
	public static GameObject audio3_ob;
	public static AudioSource audio3_as;
	/// <summary>
	/// Each public clip is set in the Inspector, and Awake copies it into the static field with the
	/// C suffix. If several instances exist, the last one to wake decides the shared value.
	/// </summary>
	public AudioClip hit05;
	public static AudioClip hit05C;
	public AudioClip cursor20;
	public static AudioClip cursor20C;
	public AudioClip don01;
	public static AudioClip don01C;
	public AudioClip power00;
	public static AudioClip power00C;
	public AudioClip power11;
	public static AudioClip power11C;
	public AudioClip bom17_c;
	public static AudioClip bom17_cC;
	public AudioClip power36;
	public static AudioClip power36C;
	public AudioClip power35;
	public static AudioClip power35C;
	public AudioClip crash11;
	public static AudioClip crash11C;
	public AudioClip byoro05;
	public static AudioClip byoro05C;
	public AudioClip byoro06;
	public static AudioClip byoro06C;
	public AudioClip jingle_shouri;
	public static AudioClip jingle_shouriC;
	public AudioClip jingle_haiboku;
	public static AudioClip jingle_haibokuC;

	/// <summary>
	/// Awake is used rather than Start so the cached references exist before other objects' Start
	/// methods run.
	/// </summary>
	void  Awake (){

		camera_ob = GameObject.Find("camera");//camera이름을가진object찾아camera_ob에담기
		camera_camera = camera_ob.GetComponent<Camera> ();//컴퍼넌트를가져온다
		camera_gamecontrol_sc = camera_ob.GetComponent<game_control> ();

		HP_bar_ob = GameObject.Find("HP_kuro");//HP_kuro이름을가진object찾아HP_bar_ob에담기
		HP_folder_ob = GameObject.Find("HP_folder");//HP_folder이름을가진object찾아HP_folder_ob에담기
		HP_folder_tr = HP_folder_ob.transform;

		teki_tama_ob = GameObject.Find("teki_tama");
		mikata_tama_ob = GameObject.Find("mikata_tama");
		mikata_ob = GameObject.Find("mikata");
		kabe_ob = GameObject.Find("kabe");
		Explosion04b_ob = GameObject.Find("Explosion04b");
		Explosion04b2_ob = GameObject.Find("Explosion04b2");
		bakuhatu_ob = GameObject.Find("bakuhatu");




		audio1_ob = GameObject.Find("audio1");//audio1이름을가진object찾기
		audio1_as = audio1_ob.GetComponent<AudioSource>();//컴퍼넌트를가져온다
		audio2_ob = GameObject.Find("audio2");//audio2이름을가진object찾기
		audio2_as = audio2_ob.GetComponent<AudioSource>();//컴퍼넌트를가져온다
		audio3_ob = GameObject.Find("audio3");//audio3이름을가진object찾기
		audio3_as = audio3_ob.GetComponent<AudioSource>();//컴퍼넌트를가져온다

		// Only audio2 takes the shared effect volume from static_number.kouka_onryou. audio1 and
		// audio3 keep whatever volume they already have.
		audio2_as.volume = static_number.kouka_onryou;//se onryouwosetテイする

		hit05C = hit05;
		cursor20C = cursor20;
		don01C = don01;
		power00C = power00;
		power11C = power11;
		bom17_cC = bom17_c;
		power36C = power36;
		power35C = power35;
		crash11C = crash11;
		byoro05C = byoro05;
		byoro06C = byoro06;
		jingle_shouriC = jingle_shouri;
		jingle_haibokuC = jingle_haiboku;

	}

	void  Start (){
	
	}

	void  Update (){
	
	}
}
