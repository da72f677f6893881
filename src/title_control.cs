/*
 * Runs the title screen. Awake sets a 1024×768 resolution. Start looks up the UI objects by name
 * and loads the saved name through save.sys_load. It then shows either the name-entry panel or the
 * start and volume panels. Panels are shown by setting anchoredPosition to (0,0) and hidden by
 * moving them to y=-1000. The remaining methods confirm the name, load the "intermission" scene,
 * quit, and apply slider volumes.
 */
using UnityEngine;
using UnityEngine.UI;

public class title_control : MonoBehaviour {
	
	GameObject namae_ob;
	InputField namae_if;
	RectTransform namae_retr;
	
	GameObject namae_folder_ob;
	RectTransform namae_folder_retr;
	
	GameObject name_ob;
	Text name_txt;
	
	GameObject hajimeru_folder_ob;
	RectTransform hajimeru_folder_retr;
	
	GameObject camera_ob;
	AudioSource[] camera_as=new AudioSource[2];
	
	GameObject loading_ob;
	RectTransform loading_retr;
	
	//ボリューム変更スライダー用
	GameObject bgm_ob;
	Slider bgm_sl;
	
	GameObject kouka_ob;
	Slider kouka_sl;
	
	GameObject onryou_ob;
	RectTransform onryou_retr;
	
	
	int hajime=0;
	
	//使うサウンドの変数
	public AudioClip cursor21;
	

	void Awake(){
		Screen.SetResolution(1024,768,Screen.fullScreen);
	}
	void Start () {
		
		//ボリューム変更スライダー用
		bgm_ob=GameObject.Find("bgmsl");
		bgm_sl=bgm_ob.GetComponent<Slider>();
		
		kouka_ob=GameObject.Find("koukasl");
		kouka_sl=kouka_ob.GetComponent<Slider>();
		
		onryou_ob=GameObject.Find("onryou");
		onryou_retr=onryou_ob.GetComponent<RectTransform>();
		
		//操作キャラの名前設定
		namae_ob=GameObject.Find("namae");
		namae_if=namae_ob.GetComponent<InputField>();
		namae_retr=namae_ob.GetComponent<RectTransform>();
		// Random.Range on ints excludes the maximum, so the default name gets a number from 1 to
		// 9999.
		namae_if.text="nanasi"+Random.Range(1,10000).ToString();
		
		namae_folder_ob=GameObject.Find("namae_folder");
		namae_folder_retr=namae_folder_ob.GetComponent<RectTransform>();
		
		name_ob=GameObject.Find("name");
		name_txt=name_ob.GetComponent<Text>();
		
		hajimeru_folder_ob=GameObject.Find("hajimeru_folder");
		hajimeru_folder_retr=hajimeru_folder_ob.GetComponent<RectTransform>();
		
		camera_ob=GameObject.Find("camera");
		// Index 0 is used as the music source and index 1 as the effects source, in the order
		// GetComponents returns them.
		camera_as=camera_ob.GetComponents<AudioSource>();
		
		
		loading_ob=GameObject.Find("loading");
		loading_retr=loading_ob.GetComponent<RectTransform>();
		
		//名前とIDをロード
		save.sys_load();
		
		// An empty saved name means none has been chosen yet, so the player must enter one first.
		if(static_number.name==""){
			//ロードした名前が空だったら名前入力を開ける
			namae_folder_retr.anchoredPosition=new Vector2(0,0);
		}else{
			//ロードした名前が空じゃなかったら始めるへのボタンを開ける
			name_txt.text=static_number.name;
			hajimeru_folder_retr.anchoredPosition=new Vector2(0,0);
			onryou_retr.anchoredPosition=new Vector2(0,0);
		}
		
		///音楽初期化
		static_number.bgm_onryou=0.3f;
		static_number.kouka_onryou=0.3f;
	}

	void Update () {
		
	}
	

	////ここから入力された名前を決定する処理
	void kettei(){
		namae_folder_retr.anchoredPosition=new Vector2(0,-1000);
		static_number.name=namae_if.text;
		// A new id from 1 to 99999 is drawn each time a name is confirmed. Saving right after
		// keeps the name and id together for the next sys_load.
		static_number.id=Random.Range(1,100000).ToString();
		name_txt.text=static_number.name+"@"+static_number.id;
		hajimeru_folder_retr.anchoredPosition=new Vector2(0,0);
		save.sys_save();//IDは入力後に作るのでここで保存する
		
		onryou_retr.anchoredPosition=new Vector2(0,0);
		camera_as[1].PlayOneShot(cursor21);
	}
	////入力された名前を決定する処理ここまで
	
	
	void hajimeru(){
		loading_retr.anchoredPosition=new Vector2(0,0);
		Application.LoadLevel("intermission");
		
	}
	
	void shuuryou(){
		Application.Quit();
	}
	
	void bgm_change(){
		static_number.bgm_onryou=bgm_sl.value;
		// The slider value is stored for other scenes and also applied to the music source at
		// once.
		camera_as[0].volume=bgm_sl.value;
	}
	
	void kouka_change(){
		static_number.kouka_onryou=kouka_sl.value;
		camera_as[1].volume=static_number.kouka_onryou;
	}
}
