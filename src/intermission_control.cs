/*
 * Runs the menu scene shown between battles. Start finds every UI panel, sound source and stage
 * button by name and removes the stage buttons that saved progress has not unlocked. It then opens
 * either the first-run dialogue or the menu. A panel is shown by moving its anchored position to
 * (0,0) and hidden by moving it to (0,-1000). The parameterless methods switch panels, pick a
 * battle by writing static_number.stage before loading the battle scene, or save and load. Update
 * steps the dialogue and times out the save/load notices, while coroutines upload a won level as a
 * score and rebuild the ranking list from downloaded leaderboard text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class intermission_control : MonoBehaviour
{
	/// <summary>
	/// Face sprites that Update puts on face_img, one per dialogue line.
	/// </summary>
	public Sprite g_ookiikuti;
	public Sprite g_chiisaikuti;
	public Sprite g_ikari;
	public Sprite g_ase;
	public Sprite g_egao;
	public Sprite g_egao2;
	public Sprite m_ase;
	public Sprite m_hutuu;
	public Sprite m_batten;
	/// <summary>
	/// cursor15_a plays for dialogue clicks and panel openers, cursor20 when returning to the menu
	/// and cursor21 for quick save and load, all through this_as[1].
	/// </summary>
	public AudioClip cursor15_a;
	public AudioClip cursor20;
	public AudioClip cursor21;

	private GameObject camera3d_ob;
	private Transform camera3d_tr;
	private Camera camera3d_camera;
	private float camera3d_muki;
	private GameObject mikata_ob;
	private Transform mikata_tr;

	private GameObject mikata2_ob;
	private Transform mikata2_tr;
	private float mikata_muki;
	/// <summary>
	/// Component on the sample unit clone; the jouhou methods write a code into its mikata_shurui
	/// (1–5, 11–15, 21–25 or 31–35).
	/// </summary>
	private mikata_mihon mikata2_sc;
	private GameObject camera_ob;
	private AudioSource camera_as;
	private GameObject level_ob;
	private InputField level_infi;
	private GameObject haiti_ob;
	private RectTransform haiti_retr;
	private GameObject intermission_ob;
	private RectTransform intermission_retr;
	private GameObject main_game_ob;
	private RectTransform main_game_retr;
	private GameObject level_txt_ob;
	private Text level_txt_txt;
	private GameObject ranking_ob;
	private RectTransform ranking_retr;
	private GameObject story_ob;
	private RectTransform story_retr;
	private GameObject save_ob;
	private RectTransform save_retr;
	private GameObject load_ob;
	private RectTransform load_retr;
	private GameObject savesi_ob;
	private RectTransform savesi_retr;
	private GameObject loadsi_ob;
	private RectTransform loadsi_retr;
	private GameObject jouhou_ob;
	private RectTransform jouhou_retr;
	private GameObject setumei_ob;
	private Text setumei_txt;
	/// <summary>
	/// Update frames left before the save and load notices go back offscreen; 0 means no countdown
	/// is running.
	/// </summary>
	private int savesi_count;
	/// <summary>
	/// Replaced in Start by the object's own AudioSource components: index 0 takes the music volume
	/// and index 1 the effects volume, so the object needs at least two.
	/// </summary>
	private AudioSource[] this_as = new AudioSource[2];
	private GameObject this_ob;
	private GameObject text_ob;
	private GameObject text_folder_ob;
	private Transform text_folder_tr;
	private GameObject nettoni_ob;
	private GameObject stage1c_ob;
	private GameObject stage2c_ob;
	private GameObject stage3c_ob;
	private GameObject stage4c_ob;
	private GameObject stage5c_ob;
	/// <summary>
	/// 1 while the first-run dialogue is playing, 0 otherwise; set in Start from
	/// static_number.kaiwa1 and cleared when the dialogue's last step runs.
	/// </summary>
	private int story_on;
	private GameObject serihu_ob;
	private Text serihu_txt;
	/// <summary>
	/// Dialogue position: a multiple of 100 means the line for that value is about to be shown, and
	/// that value plus 50 means the line is showing and waiting for a click.
	/// </summary>
	private int serihu_step;
	private GameObject kaiwa_ob;
	private RectTransform kaiwa_retr;
	private GameObject face_ob;
	private Image face_img;
	private GameObject loading_ob;
	private RectTransform loading_retr;

	void Start () {
		// story_on must be settled before the rest of Start, because both the sample unit and the
		// panel opened at the end depend on it.
		if(static_number.kaiwa1 == false){
			story_on=1;
		}

		serihu_ob=GameObject.Find("serihu");
		serihu_txt=serihu_ob.GetComponent<Text>();
		kaiwa_ob=GameObject.Find("kaiwa");
		kaiwa_retr=kaiwa_ob.GetComponent<RectTransform>();
		face_ob=GameObject.Find("face");
		face_img=face_ob.GetComponent<Image>();



		mikata_ob = GameObject.Find ("mikata");
		mikata_tr=mikata_ob.transform;
		// The sample unit is cloned here only when the menu opens directly; during the dialogue it
		// is created later by jouhou1 through mikata_remake.
		if(story_on==0){
			mikata2_ob = Instantiate (mikata_ob, new Vector3 (0, 0, -4), Quaternion.identity) as GameObject;
			mikata2_tr=mikata2_ob.transform;

			mikata2_sc=mikata2_ob.GetComponent<mikata_mihon>();
			mikata2_sc.mikata_shurui=1;
		}

		// main_start writes stage 100 for the level-based game, so only a win there uploads
		// static_number.level as the score, followed by a download; every other return only
		// downloads.
		if(static_number.shouri==1 && static_number.stage==100){
			StartCoroutine(uploadhighscore2(static_number.name,static_number.level));
		}else{
			StartCoroutine("downloadranking");
		}
		// Cleared at once, so a later entry into this scene does not upload the same win again
		// unless shouri is set back to 1.
		static_number.shouri=0;
		
		camera_ob=GameObject.Find("UIcamera");
		camera_as=camera_ob.audio;
		level_ob=GameObject.Find("level");
		level_infi=level_ob.GetComponent<InputField>();
		// The field starts at 100, so starting without editing it runs level 100, and the label
		// below reads "Level:100".
		level_infi.text="100";
		level_txt_ob=GameObject.Find("level_txt");
		level_txt_txt=level_txt_ob.GetComponent<Text>();
		ranking_ob=GameObject.Find("ranking");
			ranking_retr=ranking_ob.GetComponent<RectTransform>();
		story_ob=GameObject.Find("story");
			story_retr=story_ob.GetComponent<RectTransform>();
		haiti_ob=GameObject.Find("haiti");
			haiti_retr=haiti_ob.GetComponent<RectTransform>();
		intermission_ob=GameObject.Find("intermission");
			intermission_retr=intermission_ob.GetComponent<RectTransform>();
		main_game_ob=GameObject.Find("main_game");
			main_game_retr=main_game_ob.GetComponent<RectTransform>();
		save_ob=GameObject.Find("save");
			save_retr=save_ob.GetComponent<RectTransform>();
		load_ob=GameObject.Find("load");
			load_retr=load_ob.GetComponent<RectTransform>();
		savesi_ob=GameObject.Find("savesi");
			savesi_retr=savesi_ob.GetComponent<RectTransform>();
		loadsi_ob=GameObject.Find("loadsi");
			loadsi_retr=loadsi_ob.GetComponent<RectTransform>();
		jouhou_ob=GameObject.Find("jouhou");
			jouhou_retr=jouhou_ob.GetComponent<RectTransform>();
		setumei_ob=GameObject.Find("setumei");
			setumei_txt=setumei_ob.GetComponent<Text>();

		this_ob=this.gameObject;
		this_as=this_ob.GetComponents<AudioSource>();
		this_as[0].volume=static_number.bgm_onryou;
		this_as[1].volume=static_number.kouka_onryou;
		

		text_ob=GameObject.Find("text_moto");
		text_folder_ob=GameObject.Find("text_folder");
		text_folder_tr=text_folder_ob.transform;
		nettoni_ob=GameObject.Find("nettoni");

				loading_ob=GameObject.Find("loading");
		loading_retr=loading_ob.GetComponent<RectTransform>();

		level_txt_txt.text="Level:"+level_infi.text;

		stage1c_ob=GameObject.Find("stage1c");
		stage2c_ob=GameObject.Find("stage2c");
		stage3c_ob=GameObject.Find("stage3c");
		stage4c_ob=GameObject.Find("stage4c");
		stage5c_ob=GameObject.Find("stage5c");
		GameObject stage6c_ob=GameObject.Find("stage6c");
		GameObject stage6_ob=GameObject.Find("stage6");

		GameObject stage7c_ob=GameObject.Find("stage7c");
		GameObject stage7_ob=GameObject.Find("stage7");

		// Each stageNc object is removed when its clear flag is false.
		if(static_number.stage1c==false){
			Destroy(stage1c_ob);
		}
		if(static_number.stage2c==false){
			Destroy(stage2c_ob);
		}
		if(static_number.stage3c==false){
			Destroy(stage3c_ob);
		}
		if(static_number.stage4c==false){
			Destroy(stage4c_ob);
		}
		if(static_number.stage5c==false){
			Destroy(stage5c_ob);
		}
		// A missing stage 6 clear removes both its marker and the stage 7 button, so stage 7 is
		// offered only after stage 6 is cleared.
		if(static_number.stage6c==false){
			Destroy(stage6c_ob);
			Destroy(stage7_ob);
		}
		if(static_number.stage7c==false){
			Destroy(stage7c_ob);
		}
		// The stage 6 button stays only when stages 1 to 5 are all cleared; any single missing
		// clear removes it.
		if(static_number.stage1c==false || static_number.stage2c==false || static_number.stage3c==false || static_number.stage4c==false || static_number.stage5c==false){
			Destroy(stage6_ob);
		}

		// Only one of the two panels comes onscreen, because story_on is 0 exactly when kaiwa1 is
		// true.
		if(static_number.kaiwa1==false){
			kaiwa_retr.anchoredPosition=new Vector2(0f,0f);
		}
		if(story_on==0){
			intermission_retr.anchoredPosition=new Vector2(0f,0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(story_on==1){
			int serihu_step_mae=serihu_step;
			// Trace: step 0 shows the first line and becomes 50. A later click raises it to 100,
			// and the next frame shows the line for 100. Values ending in 50 match no case, so the
			// shown line stays until clicked.
			switch(serihu_step){
				case 0:
					face_img.sprite=g_chiisaikuti;
					serihu_txt.text="あれ…？ここはどこ？\n早く起きて学校に行かなくちゃ。";
					serihu_step+=50;
					break;
				case 100:
					face_img.sprite=m_hutuu;
					serihu_txt.text="初めまして。\nお初にお目にかかります。";
					serihu_step+=50;
					break;
				case 200:
					face_img.sprite=g_egao2;
					serihu_txt.text="え？\n何これ、かわいい～。";
					serihu_step+=50;
					break;
				case 300:
					face_img.sprite=m_hutuu;
					serihu_txt.text="あ、いや…\n私、これでも成人してますので…。";
					serihu_step+=50;
					break;
				case 400:
					face_img.sprite=g_chiisaikuti;
					serihu_txt.text="って言うか、あなたはだれ？\nここはどこ？\n私は誰？";
					serihu_step+=50;
					break;
				case 500:
					face_img.sprite=m_ase;
					serihu_txt.text="いや、最後の質問は自分でわかりますよね？\nここは○○王国（まるまるおうこく）、\n私は○○王国の参謀をやっている者です。";
					serihu_step+=50;
					break;
				case 600:
					face_img.sprite=m_hutuu;
					serihu_txt.text="貴殿には、我が王国の戦闘指揮を\n行って頂きたく、\n召喚させて頂きました。";
					serihu_step+=50;
					break;
				case 700:
					face_img.sprite=g_ase;
					serihu_txt.text="わー、何か一方的ー。\n大体、私ただの女子中学生なんだけど、\n何で私が？？";
					serihu_step+=50;
					break;
				case 800:
					face_img.sprite=m_hutuu;
					serihu_txt.text="いや、詳しくは分かりませんが…。\n召喚対象として、貴女が選ばれたのです。\nその資質があるのだと思います。\n体も大きくて強そうですし。";
					serihu_step+=50;
					break;
				case 900:
					face_img.sprite=g_ookiikuti;
					serihu_txt.text="いや、人間の中じゃ小さい方なんだけど。\nそもそも体積はあなたの方があるよね？\n…それで、何をすればいいの？";
					serihu_step+=50;
					break;
				case 1000:
					face_img.sprite=m_hutuu;
					serihu_txt.text="我々の戦闘時の隊列を決めて欲しいのです。\n敵が右方向から来ますから、\n何かいい具合に配置して、\n敵を撃破するのです。";
					serihu_step+=50;
					break;
				case 1100:
					face_img.sprite=m_hutuu;
					serihu_txt.text="詳しいやり方は、チュートリアルを\nやってみて下さい。";
					serihu_step+=50;
					break;
				case 1200:
					face_img.sprite=g_egao2;
					serihu_txt.text="うーん、わかった。\nよろしくね！";
					serihu_step+=50;
					break;
				// After the last line, the flag is saved through save.sys_save before leaving the
				// dialogue. The menu then opens with the first unit's description, and jouhou1
				// also creates the sample unit that Start skipped.
				case 1300:
					static_number.kaiwa1=true;
					save.sys_save();
					story_on=0;
					serihu_step=0;
					intermission2();
					jouhou1();
					break;
				default:
					break;
			}

			// A click counts only while a line was already waiting when the frame began, at a value
			// of 50 modulo 100, so a click on the same frame a line is shown cannot skip it.
			if(serihu_step_mae%100==50 && Input.GetMouseButtonDown(0)){
				this_as[1].PlayOneShot(cursor15_a);
				serihu_step+=50;
			}

		}



		// Counts down the 90 frames set by utusi_s or utusi_l. On reaching 0, both notices are
		// moved offscreen together, because they share this one counter.
		if(savesi_count>0){
			savesi_count--;
			if(savesi_count==0){
				savesi_retr.localPosition=new Vector3(-1200,-200,0);
				loadsi_retr.localPosition=new Vector3(-1200,-200,0);
			}
		}

	}

	/// <summary>
	/// Starts the level-based game only when the field holds a value from 1 to 999.
	/// </summary>
	void main_start(){
		if(level_infi.text==null){
			static_number.level=1;
		}else if(level_infi.text==string.Empty){
			static_number.level=1;
		}else if(int.Parse(level_infi.text)<=0){
			level_infi.text="1";
		}else if(int.Parse(level_infi.text)>999){
			level_infi.text="999";
		}else{
			// For example "250" sets level 250 and stage 100, the stage value Start checks when
			// deciding whether to upload a won score.
			static_number.level=int.Parse(level_infi.text);
			static_number.stage=100;
			loading_retr.anchoredPosition=new Vector2(0f,0f);
			Application.LoadLevel("battle");
		}
	}

	/// <summary>
	/// Each battle entry point shows the loading panel, writes a stage code and loads the battle
	/// scene. The codes are 0 here, -1 in haiti_start, 1–7 in stage1 to stage7 and 100 in
	/// main_start.
	/// </summary>
	void chut(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=0;
		Application.LoadLevel("battle");
	}


	void haiti_start(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=-1;
		Application.LoadLevel("battle");
	}
	void stage1(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=1;
		Application.LoadLevel("battle");
	}
	void stage2(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=2;
		Application.LoadLevel("battle");
	}
	void stage3(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=3;
		Application.LoadLevel("battle");
	}
	void stage4(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=4;
		Application.LoadLevel("battle");
	}
	void stage5(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=5;
		Application.LoadLevel("battle");
	}
	void stage6(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=6;
		Application.LoadLevel("battle");
	}
	void stage7(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		static_number.stage=7;
		Application.LoadLevel("battle");
	}

	/// <summary>
	/// Shows the save notice at (-200,-200) for 90 Update frames, then calls save.utusi_save.
	/// Starting either notice restarts the shared countdown.
	/// </summary>
	void utusi_s(){
		this_as[1].PlayOneShot(cursor21);
		savesi_retr.localPosition=new Vector3(-200,-200,0);
		savesi_count=90;
		save.utusi_save();
	}
	void utusi_l(){
		this_as[1].PlayOneShot(cursor21);
		loadsi_retr.localPosition=new Vector3(-200,-200,0);
		savesi_count=90;
		save.utusi_load();
	}


	/// <summary>
	/// Each panel opener plays the click sound, brings its panel to (0,0) and drops the menu to
	/// (0,-1000).
	/// </summary>
	void load(){
		this_as[1].PlayOneShot(cursor15_a);
		load_retr.anchoredPosition=new Vector2(0f,0f);
		intermission_retr.anchoredPosition=new Vector2(0f,-1000f);
	}

	void save_r(){
		this_as[1].PlayOneShot(cursor15_a);
		save_retr.anchoredPosition=new Vector2(0f,0f);
		intermission_retr.anchoredPosition=new Vector2(0f,-1000f);
	}

	void story(){
		this_as[1].PlayOneShot(cursor15_a);
		story_retr.anchoredPosition=new Vector2(0f,0f);
		intermission_retr.anchoredPosition=new Vector2(0f,-1000f);
	}
	void main_game(){
		this_as[1].PlayOneShot(cursor15_a);
		main_game_retr.anchoredPosition=new Vector2(0f,0f);
		intermission_retr.anchoredPosition=new Vector2(0f,-1000f);
	}
	void haiti(){
		this_as[1].PlayOneShot(cursor15_a);
		haiti_retr.anchoredPosition=new Vector2(0f,0f);
		intermission_retr.anchoredPosition=new Vector2(0f,-1000f);
	}
	/// <summary>
	/// Hides every panel, the dialogue panel included, and brings the menu back. intermission2 does
	/// the same without the sound.
	/// </summary>
	void intermission(){
		this_as[1].PlayOneShot(cursor20);
		jouhou_retr.anchoredPosition=new Vector2(0f,-1000f);
		load_retr.anchoredPosition=new Vector2(0f,-1000f);
		save_retr.anchoredPosition=new Vector2(0f,-1000f);
		haiti_retr.anchoredPosition=new Vector2(0f,-1000f);
		main_game_retr.anchoredPosition=new Vector2(0f,-1000f);
		ranking_retr.anchoredPosition=new Vector2(0f,-1000f);
		story_retr.anchoredPosition=new Vector2(0f,-1000f);
		kaiwa_retr.anchoredPosition=new Vector2(0f,-1000f);
		intermission_retr.anchoredPosition=new Vector2(0f,0f);
	}
	void intermission2(){
		jouhou_retr.anchoredPosition=new Vector2(0f,-1000f);
		load_retr.anchoredPosition=new Vector2(0f,-1000f);
		save_retr.anchoredPosition=new Vector2(0f,-1000f);
		haiti_retr.anchoredPosition=new Vector2(0f,-1000f);
		main_game_retr.anchoredPosition=new Vector2(0f,-1000f);
		ranking_retr.anchoredPosition=new Vector2(0f,-1000f);
		story_retr.anchoredPosition=new Vector2(0f,-1000f);
		kaiwa_retr.anchoredPosition=new Vector2(0f,-1000f);
		intermission_retr.anchoredPosition=new Vector2(0f,0f);
	}
	void ranking(){
		this_as[1].PlayOneShot(cursor15_a);
		ranking_retr.anchoredPosition=new Vector2(0f,0f);
		intermission_retr.anchoredPosition=new Vector2(0f,-1000f);
	}
	void jouhou(){
		this_as[1].PlayOneShot(cursor15_a);
		jouhou_retr.anchoredPosition=new Vector2(0f,0f);
		intermission_retr.anchoredPosition=new Vector2(0f,-1000f);
	}
	/// <summary>
	/// Replaces the sample unit with a fresh clone of mikata at (0,0,-4), first destroying the old
	/// clone and its tate_ob. When there is no old clone, as right after the dialogue, the destroy
	/// step is skipped. The caller sets mikata_shurui on the new clone.
	/// </summary>
	void mikata_remake(){
		this_as[1].PlayOneShot(cursor15_a);
		if(mikata2_ob!=null){
			if(mikata2_sc.tate_ob!=null){
				Destroy(mikata2_sc.tate_ob);
			}
			Destroy(mikata2_ob);

		}
		mikata2_ob = Instantiate (mikata_ob, new Vector3 (0, 0, -4), Quaternion.identity) as GameObject;
		mikata2_tr=mikata2_ob.transform;
		mikata2_sc=mikata2_ob.GetComponent<mikata_mihon>();
	}
	/// <summary>
	/// Each jouhouN rebuilds the sample unit, sets mikata_shurui to N and fills setumei_txt with
	/// that unit's stats. It then calls intermission2, which moves the info panel offscreen and
	/// shows the menu.
	/// </summary>
	void jouhou1(){
		mikata_remake();
		mikata2_sc.mikata_shurui=1;
		setumei_txt.text="ただ真っ直ぐに弾を撃つ兵。\nコストが低く、攻撃頻度も高い。\n一直線にしか攻撃できないが、\nその分たくさん配置でき、火力も高いため\n決して使えない子ではない。\nmaxHP:500　攻撃ディレイ:50\nコスト:100　攻撃力:100";
		intermission2();
	}
	void jouhou2(){
		mikata_remake();
		mikata2_sc.mikata_shurui=2;
		setumei_txt.text="3way弾を撃つ兵。\nある程度横への攻撃が可能。\n攻撃範囲とコストのバランスが良い。\nmaxHP:500　攻撃ディレイ:65\nコスト:200　攻撃力:100";
		intermission2();
	}
	void jouhou3(){
		mikata_remake();
		mikata2_sc.mikata_shurui=3;
		setumei_txt.text="5way弾を撃つ兵。\n横方向へ広く攻撃が可能。\n上下方向には攻撃が出来ないが、\n各段に1つずつ置けば、幅広くに攻撃が出来る。\nmaxHP:500　攻撃ディレイ:80\nコスト:300　攻撃力:100";
		intermission2();
	}
	void jouhou4(){
		mikata_remake();
		mikata2_sc.mikata_shurui=4;
		setumei_txt.text="9way弾を撃つ兵。\n縦、横方向へ拡散する攻撃が可能。\n幅広く攻撃が可能だが、\n連射力は低い。\n3段目に配置すると良いかもしれない。\nmaxHP:500　攻撃ディレイ:100\nコスト:400　攻撃力:100";
		intermission2();
	}
	void jouhou5(){
		mikata_remake();
		mikata2_sc.mikata_shurui=5;
		setumei_txt.text="連射弾を撃つ兵。\nやや精度が悪いが、正面方向への攻撃は最強。\n単純計算で、1way兵の5倍の火力だが、\n良くも悪くも攻撃方向がブレるのが特徴。\nmaxHP:500　攻撃ディレイ:10\nコスト:500　攻撃力:100";
		intermission2();
	}


	void jouhou11(){
		mikata_remake();
		mikata2_sc.mikata_shurui=11;
		setumei_txt.text="一番前の敵を狙い撃つ兵。\n幅広い対応が出来、とても便利。\n攻撃頻度も高いが、弾速が遅いため、\n速い敵や遠くの敵は撃ちもらすことがある。\nmaxHPが低いのに注意。\nmaxHP:300　攻撃ディレイ:60\nコスト:200　攻撃力:100";
		intermission2();
	}
	void jouhou12(){
		mikata_remake();
		mikata2_sc.mikata_shurui=12;
		setumei_txt.text="高速の狙い弾を放つ兵。\n高速移動している敵でも撃ちもらしづらいだろう。\nその分、攻撃頻度は\n狙い兵より大幅に劣る。\nmaxHP:300　攻撃ディレイ:90\nコスト:300　攻撃力:100";
		intermission2();
	}
	void jouhou13(){
		mikata_remake();
		mikata2_sc.mikata_shurui=13;
		setumei_txt.text="誘導弾を放つ兵。\n変な動きをする敵にも当てやすいはず。\nしかし、高速移動する敵には\n追いつかない可能性もある。\n攻撃頻度はスナイパー兵と同じ。\nmaxHP:300　攻撃ディレイ:90\nコスト:400　攻撃力:100";
		intermission2();
	}
	void jouhou14(){
		mikata_remake();
		mikata2_sc.mikata_shurui=14;
		setumei_txt.text="3way連射弾を撃つ兵。\n誘導開始まで少し時間がかかる。\n3つ全て当たると結構な威力になるが、\n誘導相手がやられてしまうと、\n誘導は終了する。\nmaxHP:300　攻撃ディレイ:100\nコスト:700　攻撃力:100";
		intermission2();
	}
	void jouhou15(){
		mikata_remake();
		mikata2_sc.mikata_shurui=15;
		setumei_txt.text="上空から敵を狙い撃つ誘導爆撃を行う。\n壁に隠れながらの運用が可能。\n5つ全て当たると、強烈。\nまた、弾は上昇中にも攻撃判定がある。\n高速で移動する敵には当たらない事がある。\nmaxHP:300　攻撃ディレイ:120\nコスト:1000　攻撃力:100";
		intermission2();
	}

	void jouhou21(){
		mikata_remake();
		mikata2_sc.mikata_shurui=21;
		setumei_txt.text="とても耐久力が高い兵。\n攻撃は不可能だが、非常に高い防御力を誇る。\n兵の中では珍しく、防御力を持っており、\nHP以上の耐久力を持っている。\nコストも低く、防御用途には欠かせない。\nmaxHP:2000　除算def:50　減算def:20\nコスト:300　";
		intermission2();
	}
	void jouhou22(){
		mikata_remake();
		mikata2_sc.mikata_shurui=22;
		setumei_txt.text="攻撃を防ぐ盾を持つ兵。\n盾は40%の確率で敵の攻撃を無効化する。\n大事な兵を守るのに使いたい。\n敵の攻撃力が高いほど効果を発揮する。\nmaxHP:1000　コスト:500";
		intermission2();
	}
	void jouhou23(){
		mikata_remake();
		mikata2_sc.mikata_shurui=23;
		setumei_txt.text="結界を持つ兵。\n結界は敵の攻撃を40%に軽減する。\n盾兵のように完全には遮断できないが、\n安定した効果を発揮できる。\nmaxHP:1000　コスト:500";
		intermission2();
	}
	void jouhou24(){
		mikata_remake();
		mikata2_sc.mikata_shurui=24;
		setumei_txt.text="反射盾を持つ兵。\n反射盾は敵の攻撃を30%の確率で反射する。\n敵の攻撃力が高いほど、\n反射の威力も上がる。\nmaxHP:1000　コスト:1000";
		intermission2();
	}
	void jouhou25(){
		mikata_remake();
		mikata2_sc.mikata_shurui=25;
		setumei_txt.text="周囲の敵を回復させる兵。\n回復量は対象の最大HPに依存。\nコストは高いが、耐久兵を組み合わせれば、\nさらに高い効果を発揮する。\n耐久兵以外でも、それなりの効果は\n期待できる。\nmaxHP:500　コスト:2000";
		intermission2();
	}

	void jouhou31(){
		mikata_remake();
		mikata2_sc.mikata_shurui=31;
		setumei_txt.text="爆発する弾を撃つ兵。\n複数の敵を攻撃できるが、自爆に注意する必要がある。\n特に敵が多い時に役に立つ。\n爆破によるダメージは通常の弾より威力が高い。\nmaxHP:500　攻撃ディレイ:100\nコスト:300　攻撃力:150";
		intermission2();
	}
	void jouhou32(){
		mikata_remake();
		mikata2_sc.mikata_shurui=32;
		setumei_txt.text="時間で爆発する弾を撃つ兵。\n爆破兵より使い勝手に優れる。\n置く位置によって、\n弾が爆発する位置を調節できる。\n単に、爆破兵の代替としても使える。\nmaxHP:500　攻撃ディレイ:100\nコスト:400　攻撃力:150";
		intermission2();
	}
	void jouhou33(){
		mikata_remake();
		mikata2_sc.mikata_shurui=33;
		setumei_txt.text="爆発する放物弾を撃つ兵。\n自爆のリスクが小さく、使いやすい。\n放物弾は壁や味方越しに撃てる。\n但し、攻撃できる高さは調節できない。\nmaxHP:500　攻撃ディレイ:150\nコスト:500　攻撃力:150";
		intermission2();
	}
	void jouhou34(){
		mikata_remake();
		mikata2_sc.mikata_shurui=34;
		setumei_txt.text="爆発放物弾を複数撃つ兵。\n一体でもかなりの攻撃力を誇る。\nとりあえず一体置いておけば、単純計算で\n放物爆破兵の3倍の価値があるので、オトク。\nその分、弾の精度は悪く、多少バラつきがある。\nmaxHP:500　攻撃ディレイ:150\nコスト:1200　攻撃力:150";
		intermission2();
	}
	void jouhou35(){
		mikata_remake();
		mikata2_sc.mikata_shurui=35;
		setumei_txt.text="大爆発する弾を撃つ兵。\n威力も範囲も大きいが攻撃速度は遅い。\nコストも高いが、一体は置いておく価値はあるはず。\n最大限威力を発揮し、自爆を避けるため、\n他の兵と併用するのが望ましい。\nmaxHP:500　攻撃ディレイ:250\nコスト:2000　攻撃力:220";
		intermission2();
	}


	void title_modoru(){
		loading_retr.anchoredPosition=new Vector2(0f,0f);
		Application.LoadLevel("title");
	}

	/// <summary>
	/// Keeps the level field to an empty value or an integer from 1 to 999, then mirrors it into
	/// the label.
	/// </summary>
	void level_txt_input(){
		// Fetches the label again if it is still null, so the method works even when it runs
		// before Start has assigned it.
		if(level_txt_txt==null){
			level_txt_ob=GameObject.Find("level_txt");
			level_txt_txt=level_txt_ob.GetComponent<Text>();
		}

		if(level_infi.text==string.Empty){
			level_infi.text=string.Empty;
		}else{
			int test_int;
			// TryParse also fails on numbers beyond the int range, so "99999999999" is cleared
			// rather than clamped. Likewise "abc" is cleared, "1500" becomes "999" and "-3"
			// becomes "1".
			if(!int.TryParse(level_infi.text,out test_int)){
				level_infi.text=string.Empty;
			}else if(int.Parse(level_infi.text)>999){
				level_infi.text="999";
			}else if(int.Parse(level_infi.text)<=0){
				level_infi.text="1";
			}
		}
		// An empty field leaves the label as "Level:" alone.
		level_txt_txt.text="Level:"+level_infi.text;
	}

	/// <summary>
	/// Uploads the score under the key name@id, escaped as a whole, and then rebuilds the ranking
	/// in either branch.
	/// </summary>
	IEnumerator uploadhighscore2(string username, int score){
		// A name that would change under URL escaping is not uploaded, which keeps the name part
		// of the leaderboard key readable when it is split on '@' again; the ranking is still
		// downloaded.
		if(username!=WWW.EscapeURL(username)){
			StartCoroutine("downloadranking");
		}else{
			WWW www=new WWW("http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_KEY/add/" + WWW.EscapeURL(username+"@"+static_number.id) + "/" + score);
			// Waiting here means the download starts only after the upload request has finished.
			// The upload's error state is not checked, so the download runs either way.
			yield return www;
			StartCoroutine("downloadranking");
		}
	}
	/// <summary>
	/// The same upload without the follow-up download; a name that changes under escaping is
	/// skipped without any request.
	/// </summary>
	IEnumerator uploadhighscore(string username, int score){
		if(username!=WWW.EscapeURL(username)){
			
		}else{
			WWW www=new WWW("http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_KEY/add/" + WWW.EscapeURL(username+"@"+static_number.id) + "/" + score);
			yield return www;
		}
	}

	/// <summary>
	/// Fetches the leaderboard as text, one entry per line with '|'-separated fields: field 0 is
	/// the name@id key and field 1 the score. Each drawn row is three clones of text_ob under
	/// text_folder, with the rank at x 0, the name at x 100 and the score at x 500. A row whose key
	/// equals the local name@id is coloured red.
	/// </summary>
	IEnumerator downloadranking(){
		WWW www=new WWW("http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_KEY/pipe/");
		yield return www;
		// The nettoni object is removed once the request finishes, whether it succeeded or not; on
		// error nothing else is drawn.
		Destroy(nettoni_ob);
		if(string.IsNullOrEmpty(www.error)){
			string loaddata=www.text;
			// RemoveEmptyEntries drops blank lines such as a trailing newline, so gyou.Length
			// counts entries only.
			string[] gyou=loaddata.Split(new char[]{'\n'},System.StringSplitOptions.RemoveEmptyEntries);
			for(int i=0;i<gyou.Length;i++){
				string[] retu=gyou[i].Split(new char[]{'|'},System.StringSplitOptions.RemoveEmptyEntries);
				// The first ten entries sit 40 units apart, from y 0 down to y -360. Each rank is
				// the entry's position in the response plus one.
				if(i<10){
					GameObject text_number=Instantiate(text_ob) as GameObject;
					text_number.transform.SetParent(text_folder_tr);
					RectTransform text_number_retr=text_number.GetComponent<RectTransform>();
					text_number_retr.localScale=new Vector3(1f,1f,1f);
					text_number_retr.localRotation=Quaternion.identity;
					text_number_retr.localPosition=new Vector3(0,0-i*40,0);
					Text text_number_txt=text_number.GetComponent<Text>();
					text_number_txt.text=(i+1).ToString();
					if(retu[0]==static_number.name+"@"+static_number.id){
						text_number_txt.color=Color.red;
					}

					GameObject text_kari=Instantiate(text_ob) as GameObject;
					text_kari.transform.SetParent(text_folder_tr);
					RectTransform text_kari_retr=text_kari.GetComponent<RectTransform>();
					text_kari_retr.localScale=new Vector3(1f,1f,1f);
					text_kari_retr.localRotation=Quaternion.identity;
					text_kari_retr.localPosition=new Vector3(100,0-i*40,0);
					Text text_kari_txt=text_kari.GetComponent<Text>();
					// The shown name is the text before the first '@' of the key.
					string[] namae_id=retu[0].Split(new char[]{'@'},System.StringSplitOptions.RemoveEmptyEntries);
					text_kari_txt.text=namae_id[0];
					if(retu[0]==static_number.name+"@"+static_number.id){
						text_kari_txt.color=Color.red;
					}
					

					GameObject text_score=Instantiate(text_ob) as GameObject;
					text_score.transform.SetParent(text_folder_tr);
					RectTransform text_score_retr=text_score.GetComponent<RectTransform>();
					text_score_retr.localScale=new Vector3(1f,1f,1f);
					text_score_retr.localRotation=Quaternion.identity;
					text_score_retr.localPosition=new Vector3(500,0-i*40,0);
					Text text_score_txt=text_score.GetComponent<Text>();
					text_score_txt.text=retu[1];
					if(retu[0]==static_number.name+"@"+static_number.id){
						text_score_txt.color=Color.red;
					}	
				}
				else if(10<=i && i<gyou.Length-1){
					if(retu[0]==static_number.name+"@"+static_number.id){

					GameObject text_number=Instantiate(text_ob) as GameObject;
					text_number.transform.SetParent(text_folder_tr);
					RectTransform text_number_retr=text_number.GetComponent<RectTransform>();
					text_number_retr.localScale=new Vector3(1f,1f,1f);
					text_number_retr.localRotation=Quaternion.identity;
					text_number_retr.localPosition=new Vector3(0,-440,0);
					Text text_number_txt=text_number.GetComponent<Text>();
					text_number_txt.text=(i+1).ToString();
					text_number_txt.color=Color.red;

					GameObject text_kari=Instantiate(text_ob) as GameObject;
					text_kari.transform.SetParent(text_folder_tr);
					RectTransform text_kari_retr=text_kari.GetComponent<RectTransform>();
					text_kari_retr.localScale=new Vector3(1f,1f,1f);
					text_kari_retr.localRotation=Quaternion.identity;
					text_kari_retr.localPosition=new Vector3(100,-440,0);
					Text text_kari_txt=text_kari.GetComponent<Text>();
					string[] namae_id=retu[0].Split(new char[]{'@'},System.StringSplitOptions.RemoveEmptyEntries);
					text_kari_txt.text=namae_id[0];
					text_kari_txt.color=Color.red;
					

					GameObject text_score=Instantiate(text_ob) as GameObject;
					text_score.transform.SetParent(text_folder_tr);
					RectTransform text_score_retr=text_score.GetComponent<RectTransform>();
					text_score_retr.localScale=new Vector3(1f,1f,1f);
					text_score_retr.localRotation=Quaternion.identity;
					text_score_retr.localPosition=new Vector3(500,-440,0);
					Text text_score_txt=text_score.GetComponent<Text>();
					text_score_txt.text=retu[1];	
					text_score_txt.color=Color.red;
					}
				}
				else if(i==gyou.Length-1){
					GameObject text_number=Instantiate(text_ob) as GameObject;
					text_number.transform.SetParent(text_folder_tr);
					RectTransform text_number_retr=text_number.GetComponent<RectTransform>();
					text_number_retr.localScale=new Vector3(1f,1f,1f);
					text_number_retr.localRotation=Quaternion.identity;
					text_number_retr.localPosition=new Vector3(0,-500,0);
					Text text_number_txt=text_number.GetComponent<Text>();
					text_number_txt.text=(i+1).ToString();
					if(retu[0]==static_number.name+"@"+static_number.id){
						text_number_txt.color=Color.red;
					}

					GameObject text_kari=Instantiate(text_ob) as GameObject;
					text_kari.transform.SetParent(text_folder_tr);
					RectTransform text_kari_retr=text_kari.GetComponent<RectTransform>();
					text_kari_retr.localScale=new Vector3(1f,1f,1f);
					text_kari_retr.localRotation=Quaternion.identity;
					text_kari_retr.localPosition=new Vector3(100,-500,0);
					Text text_kari_txt=text_kari.GetComponent<Text>();
					string[] namae_id=retu[0].Split(new char[]{'@'},System.StringSplitOptions.RemoveEmptyEntries);
					text_kari_txt.text=namae_id[0];
					if(retu[0]==static_number.name+"@"+static_number.id){
						text_kari_txt.color=Color.red;
					}
					

					GameObject text_score=Instantiate(text_ob) as GameObject;
					text_score.transform.SetParent(text_folder_tr);
					RectTransform text_score_retr=text_score.GetComponent<RectTransform>();
					text_score_retr.localScale=new Vector3(1f,1f,1f);
					text_score_retr.localRotation=Quaternion.identity;
					text_score_retr.localPosition=new Vector3(500,-500,0);
					Text text_score_txt=text_score.GetComponent<Text>();
					text_score_txt.text=retu[1];
					if(retu[0]==static_number.name+"@"+static_number.id){
						text_score_txt.color=Color.red;
					}	
				}
			}
		}
	}
}
