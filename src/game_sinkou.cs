/*
 * Runs one battle scene from start to finish. Start finds the UI objects by name, resets the
 * shared static_number player HP and outcome, picks the background music for static_number.stage,
 * and applies level-based spawn tuning. Each Update refreshes the HP bar and money text, then
 * takes one of three paths. Stage 100 spawns random waves on a countdown, stage 0 steps through an
 * Enter-driven tutorial, and other stages play a script keyed to the minute/second/frame counters.
 * Those scripts spawn enemies through teki_shutugen2 and swap dialogue. static_number.shouri
 * carries the outcome: it gates the clock and the loss checks, and once it is nonzero Update
 * scales the result banner and loads the next scene 420 frames later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-frame battle driver on the camera object. Time is counted in frames (60 per second) and only
/// advances while static_number.shouri is 0, so every scripted spawn and line of dialogue freezes
/// once the battle is won or lost; a clock stopped on the first frame of a second steps once
/// more, so that the second's spawns do not repeat every frame.
/// </summary>
public class game_sinkou : MonoBehaviour
	{
	/// <summary>
	/// Public copy of static_number.teki_kazu minus one, rewritten every Update; nothing in this
	/// class reads it back.
	/// </summary>
	public int teki_kazu;
	/// <summary>
	/// The scene object named "teki", found in Start and cloned by teki_shutugen2 for every spawned
	/// enemy.
	/// </summary>
	GameObject teki_ob;
	GameObject teki_ob_kari;
	teki_control teki_sc_kari;
	/// <summary>
	/// Battle clock in three counters. timer_frame rolls into timer_byou at 60, and timer_byou
	/// rolls into timer_hun at 60. Every scripted spawn and message compares against these values.
	/// </summary>
	int timer_hun;
	int timer_byou;
	int timer_frame;
	GameObject msgs_ob;
	RectTransform msgs_retr;
	GameObject face_ob;
	Image face_img;
	GameObject message_ob;
	Text message_txt;
	/// <summary>
	/// Portrait sprites assigned in the inspector; the dialogue code swaps them into face_img
	/// alongside each message.
	/// </summary>
	public Sprite g_ookiikuchii;
	public Sprite g_chiisaikuchi;
	public Sprite g_ikari;
	public Sprite g_ase;
	public Sprite g_egao;
	public Sprite g_egao2;
	public Sprite m_ase;
	public Sprite m_hutuu;
	public Sprite m_batten;
	AudioSource audio1_as;
	/// <summary>
	/// Music clips chosen in Start and, for the stage 6 finale, in Update.
	/// </summary>
	public AudioClip charge;
	public AudioClip j_24;
	public AudioClip brinyair;
	public AudioClip versus;
	GameObject shouri_ob;
	RectTransform shouri_retr;
	bool fade_out;
	bool shouri_b;
	int shouri_count;
	/// <summary>
	/// Tutorial cursor for stage 0. Cases sit at multiples of 50 or 100, and each case moves it to
	/// just below the next label so that an Enter press is needed to reach it.
	/// </summary>
	int step;
	/// <summary>
	/// Copy of static_number.level, taken in Start; it drives the random-wave formulas in
	/// tekishutugen_c.
	/// </summary>
	int level;
	/// <summary>
	/// Frames left before the next random wave in stage 100. When it reaches 0, tekishutugen_c runs
	/// and sets a new value. The public default of 180 delays the first wave unless the inspector
	/// changes it.
	/// </summary>
	public int shutugen_count = 180;
	/// <summary>
	/// Base unit for the wave delays. Start scales it once by level, and each wave type then picks
	/// a delay between multiples of it.
	/// </summary>
	int shutu_cou_base = 15;
	int tekishutugen_shurui;
	int teki_sh1;
	int teki_sh2;
	int teki_sh3;
	int teki_sh4;
	int teki_sh5;
	int random_kari;
	int random_kari2;
	int random_kari3;
	/// <summary>
	/// Scratch values shared by tekishutugen_c and the stage scripts. They are overwritten before
	/// every use, so no value carries meaning between spawns.
	/// </summary>
	int kougeki_pattern;
	int idou_pattern;
	int ichi_y_kari;
	int ichi_z_kari;
	GameObject enemy_ob;
	GameObject enemy_gage1_ob;
	GameObject enemy_gage2_ob;
	RectTransform enemy_gage2_retr;
	GameObject level_ob;
	Text level_txt;
	GameObject haiti_menu_ob;
	RectTransform haiti_menu_retr;
	/// <summary>
	/// Stage 100 enemy total, used as the denominator of the enemy gauge. It is set only in Start.
	/// </summary>
	float enemy_kazu_max;
	GameObject kuro_ob;
	RectTransform kuro_retr;
	GameObject haiboku_ob;
	RectTransform haiboku_retr;
	GameObject player_hp2_ob;
	RectTransform player_hp2_retr;
	GameObject sikin_ob;
	Text sikin_txt;
	/// <summary>
	/// Frames since the battle outcome was set. It drives the banner shrink and the scene change at
	/// 420.
	/// </summary>
	int end_count;
	GameObject camera_ob;
	game_control camera_gc;
	GameObject loading_ob;
	RectTransform loading_retr;
	/// <summary>
	/// Set only when stage 6 is cleared for the first time; at the end countdown it selects the
	/// "ending" scene instead of "intermission".
	/// </summary>
	bool ending;

	
	/// <summary>
	/// Runs before the first Update, so every reference Update uses is cached here. Any object
	/// looked up by name that is missing from the scene makes the following GetComponent call
	/// throw.
	/// </summary>
	void Start()
		{
		/**//*カメラゲームオブジェクト*/
		camera_ob = this.gameObject;
		camera_gc = camera_ob.GetComponent<game_control> ();
		// static fields keep their values across scene loads, so HP and outcome are reset here.
		// Without the reset, a previous battle's nonzero shouri would freeze the clock from the
		// first frame.
		static_number.player_hp = 500f;
		static_number.shouri = 0;
		/**//*UI*/
		sikin_ob = GameObject.Find ("sikin");
		sikin_txt = sikin_ob.GetComponent<Text> ();
		teki_ob = GameObject.Find ("teki");
		msgs_ob = GameObject.Find ("msgs");
		msgs_retr = msgs_ob.GetComponent<RectTransform> ();
		message_ob = GameObject.Find ("message");
		message_txt = message_ob.GetComponent<Text> ();
		face_ob = GameObject.Find ("face");
		face_img = face_ob.GetComponent<Image> ();
		audio1_as = Findgameobject.audio1_as;
		// Takes the saved music volume from static_number.bgm_onryou. The clip chosen below plays
		// at this volume.
		audio1_as.volume = static_number.bgm_onryou;
		shouri_ob = GameObject.Find ("shouri");
		shouri_retr = shouri_ob.GetComponent<RectTransform>();
		haiti_menu_ob = GameObject.Find ("haiti_menu");
		haiti_menu_retr = haiti_menu_ob.GetComponent<RectTransform>();
		/**//*敗北*/
		kuro_ob = GameObject.Find ("kuro");
		kuro_retr = kuro_ob.GetComponent<RectTransform>();
		haiboku_ob = GameObject.Find ("haiboku");
		haiboku_retr = haiboku_ob.GetComponent<RectTransform>();
		player_hp2_ob = GameObject.Find ("player_hp2");
		player_hp2_retr = player_hp2_ob.GetComponent<RectTransform> ();

		loading_ob = GameObject.Find ("loading");
		loading_retr = loading_ob.GetComponent<RectTransform> ();
		/**//*配置メニュー*/
		if (static_number.stage != -1) {
			haiti_menu_retr.anchoredPosition = new Vector2(0,-1000);
			}
		/**//*BGM*/
		if (static_number.stage == -1) {
			audio1_as.clip = brinyair;
			audio1_as.Play ();
			} else if (static_number.stage == 0) {
			audio1_as.clip = brinyair;
			audio1_as.Play ();
			} else if (static_number.stage == 1) {
			audio1_as.clip = charge;
			audio1_as.Play ();
			} else if (static_number.stage == 2) {
			audio1_as.clip = charge;
			audio1_as.Play ();
			} else if (static_number.stage == 100) {
			audio1_as.clip = charge;
			audio1_as.Play ();
			} else {
			audio1_as.clip = charge;
			audio1_as.Play ();
			}
		level = static_number.level;
		// Integer arithmetic: 15 + 1500/(level+100). Level 0 gives 30, level 1 gives 29 (1500/101
		// = 14), and level 100 gives 22 (1500/200 = 7). The base therefore shrinks toward 15 as
		// the level rises. Start runs once per scene, so the scaling is applied only once.
		shutu_cou_base += shutu_cou_base*100/(level + 100);
		/**//*ノーマルモードの設定*/
		if (static_number.stage == 100) {
			// level/10 is integer division, so level 25 gives 52 and level 9 gives 50. The same
			// count seeds static_number.enemy_kazu, which the stage 100 victory check counts down
			// to 0.
			enemy_kazu_max = 50 + level/10;
			static_number.enemy_kazu = 50 + level/10;
			}
		/**//*ゲージ*/
		enemy_gage2_ob = GameObject.Find ("enemy_gage2");
		enemy_gage2_retr = enemy_gage2_ob.GetComponent<RectTransform> ();
		/**//*レベル表示処理*/
		level_ob = GameObject.Find ("level");
		// Outside stage 100 the level label is destroyed, so level_txt stays unset and is used
		// only in that stage.
		if (static_number.stage == 100) {
			level_txt = level_ob.GetComponent<Text> ();
			level_txt.text = "Level:" + static_number.level.ToString ();
			} else {
			Destroy (level_ob);
			}
		/**//*講義室*/
		if (static_number.stage == -1) {
			enemy_ob = GameObject.Find ("enemy");
			enemy_gage1_ob = GameObject.Find ("enemy_gage1");
			Destroy (enemy_ob);
			Destroy (enemy_gage1_ob);
			}
		// Stage 0 skips save.ichi_load; every other stage, including -1 and 100, calls it on
		// entry.
		if (static_number.stage != 0) {
			save.ichi_load();
			}
		}
	/**//*メッセージ送る命令*/
	void message_okuri () {
		// Called once per frame from the stage 0 branch. Each Enter press adds 10, which lifts
		// step from a case's parked value onto the next case label. For example, 190 becomes 200.
		if (Input.GetKeyDown (KeyCode.Return)) {
			step += 10;
			}
		}
	
	/// <summary>
	/// Builds one random wave for stage 100. It rolls a formation and an attack pattern, derives
	/// stats from the level with ±20% jitter, spawns the formation through teki_shutugen2, and sets
	/// shutugen_count for the next wave.
	/// </summary>
	void tekishutugen_c () {
		teki_sh1 = (int)Mathf.Pow(level + timer_byou,2);
		teki_sh2 = (int)Mathf.Pow(level*2 + timer_byou,2);
		teki_sh3 = (int)Mathf.Pow(level*3 + timer_byou,2);
		teki_sh4 = (int)Mathf.Pow(level*4 + timer_byou,2);
		teki_sh5 = (int)(Mathf.Pow(100 + level*5 + timer_byou*3,2) % 1000);
		// Random.Range with ints excludes the maximum, so this yields 1 to 10000. Formation odds
		// are about 40% for 0, 17.5% each for 1 and 2, 10% each for 3 and 4, and 5% for 5.
		random_kari = Random.Range(1,10001);
		if (random_kari < 4000) {
			tekishutugen_shurui = 0;
			} else if (random_kari < 5750) {
			tekishutugen_shurui = 1;
			} else if (random_kari < 7500) {
			tekishutugen_shurui = 2;
			} else if (random_kari < 8500) {
			tekishutugen_shurui = 3;
			} else if (random_kari < 9500) {
			tekishutugen_shurui = 4;
			} else {
			tekishutugen_shurui = 5;
			}
		// Second roll, for kougeki_pattern. Patterns 0 and 1 each get about 30%, and patterns 2 to
		// 5 about 10% each. Formation 5 later overrides this with 0 or 1.
		random_kari = Random.Range(1,10001);
		if (random_kari < 3000) {
			kougeki_pattern = 0;
			} else if (random_kari < 6000) {
			kougeki_pattern = 1;
			} else if (random_kari < 7000) {
			kougeki_pattern = 2;
			} else if (random_kari < 8000) {
			kougeki_pattern = 3;
			} else if (random_kari < 9000) {
			kougeki_pattern = 4;
			} else {
			kougeki_pattern = 5;
			}
		// Integer division makes this step-shaped. Level 0 gives 120+60*100 = 6120, level 9 gives
		// 120+60*10 = 720, level 99 gives 180, and level 100 or above gives 120.
		int k_kankaku = 120 + 60*(100/(level + 1));
		// 0.1f*level/100 is float math, so level 100 yields 0.3 before the jitter and level 50
		// yields 0.25. This value is passed as the speed argument of teki_shutugen2 and becomes
		// idou_speed.
		float iryoku = (0.2f + 0.1f*level/100)*Random.Range(0.8f,1.2f);
		// Grows with the square root of the level: level 100 gives 50+7*10 = 120 before jitter. It
		// is passed as k_iryoku, so it becomes the enemy's iryoku.
		float tp = (50f + 7f*Mathf.Pow(level,0.5f))*Random.Range(0.8f,1.2f);
		float te_s = (5f + 2.5f*level/100)*Random.Range(0.8f,1.2f);//1:5.025,10:5.25,100:7.5
		// teki_shutugen2 multiplies maxHP by another 0.8 to 1.2. At level 100 the base is 450,
		// which this line jitters to 360–540, and the spawned value lands anywhere from 288 to
		// 648.
		float maxhp = (250f + 20f*Mathf.Pow(level,0.5f))*Random.Range(0.8f,1.2f);//1:270,10:313,100:450
		switch (tekishutugen_shurui) {
			case 0://地上横一列
			// Argument order is movement pattern, attack pattern, interval, speed, attack,
			// projectile speed, HP, y, z. Here the movement pattern ranges 1 to 8, and y and z
			// each range 1 to 5.
			teki_shutugen2(Random.Range(1,9),kougeki_pattern,k_kankaku,iryoku,tp,te_s,maxhp,Random.Range(1,6),Random.Range(1,6));
			shutugen_count = Random.Range(shutu_cou_base,shutu_cou_base*4);
			shutugen_count = 10;
			break;
			case 1://空中横一列
			// Horizontal row of three. Starting z at 1 to 3 keeps z+2 within 5, and all three
			// share the rolled y.
			idou_pattern = 1 + 2*Random.Range(0,2);//1or3
			ichi_y_kari = Random.Range(1,6);//1~5
			ichi_z_kari = Random.Range(1,4);
			for (int i = 0; i < 3; i++) {
				teki_shutugen2(idou_pattern,kougeki_pattern,k_kankaku,iryoku,tp,te_s,maxhp,ichi_y_kari,ichi_z_kari + i);
				}
			shutugen_count = Random.Range(shutu_cou_base*3,shutu_cou_base*6);
			break;
			case 2://空中×3
			// Vertical stack of three at one z. Starting y at 1 to 3 keeps y+2 within 5.
			idou_pattern = 1 + 1*Random.Range(0,2);//1or2
			ichi_y_kari = Random.Range(1,4);//1~3
			ichi_z_kari = Random.Range(1,6);
			for (int i = 0; i < 3; i++) {
				teki_shutugen2(idou_pattern,kougeki_pattern,k_kankaku,iryoku,tp,te_s,maxhp,ichi_y_kari + i,ichi_z_kari);
				}
			shutugen_count = Random.Range(shutu_cou_base*3,shutu_cou_base*6);
			break;
			case 3://地上縦一列
			idou_pattern = 1 + 2*Random.Range(0,2);//1or3
			ichi_y_kari = Random.Range(1,6);//1~5
			// Five enemies at one y, covering z 1 to 5.
			for (int i = 0; i < 5; i++) {
				teki_shutugen2(idou_pattern,kougeki_pattern,k_kankaku,iryoku,tp,te_s,maxhp,ichi_y_kari,1 + i);
				}
			shutugen_count = Random.Range(shutu_cou_base*5,shutu_cou_base*18);
			break;
			case 4://空中縦一列
			idou_pattern = 1 + 1*Random.Range(0,2);//1or2
			ichi_z_kari = Random.Range(1,6);
			// Five enemies at one z, covering y 1 to 5.
			for (int i = 0; i < 5; i++) {
				teki_shutugen2(idou_pattern,kougeki_pattern,k_kankaku,iryoku,tp,te_s,maxhp,1 + i,ichi_z_kari);
				}
				shutugen_count = Random.Range(shutu_cou_base*5,shutu_cou_base*18);
			break;
			case 5://差し迫る敵
			idou_pattern = 1;
			kougeki_pattern = Random.Range(0,2);
			// Fills the whole 5×5 grid with 25 enemies, all using movement pattern 1. This wave
			// also gets the longest following delay, 10 to 25 times the base.
			for (int i = 1; i < 6; i++) {
				for (int j = 1; j < 6; j++) {
					teki_shutugen2(idou_pattern,kougeki_pattern,k_kankaku,iryoku,tp,te_s,maxhp,i,j);
					}
				}
			shutugen_count = Random.Range(shutu_cou_base*10,shutu_cou_base*25);
			break;
			default://エラー
			break;
			}
		}
/**//*処理*/
	void Update () {
		// Refreshes the HUD every frame. HP is shown as a fraction of the 500 set in Start, so 250
		// HP gives a bar scale of 0.5. Values of 0 or below are clamped to 0.
		if (static_number.player_hp > 0) {
			player_hp2_retr.localScale = new Vector3(static_number.player_hp/500f,1,1);//HP欄
			} else {
			player_hp2_retr.localScale = new Vector3(0,1,1);
			}
		sikin_txt.text = "資金:" + static_number.sikin.ToString ();
		// Rewritten every frame from the shared count.
		teki_kazu = static_number.teki_kazu - 1;
		/**//*BGMフェードアウト*/
		if (fade_out) {
			audio1_as.volume -= 0.005f;
			if (audio1_as.volume <= 0.005f) {
				audio1_as.volume = 0.3f;
				audio1_as.clip = null;
				fade_out = false;
				}
			}
			
/**//*EXステージ敵ゲージ*/
		if (static_number.stage == 100) {
			// enemy_kazu_max is a float, so the ratio is fractional: 30 of 55 remaining gives a
			// gauge scale of about 0.545. Counts at or below 0 leave the gauge at 0.
			if (static_number.enemy_kazu/enemy_kazu_max > 0) {
				enemy_gage2_retr.localScale = new Vector3(static_number.enemy_kazu/enemy_kazu_max,1,1);
				}else {//HPが0以下
					enemy_gage2_retr.localScale = new Vector3(0,1,1);
					}
			/**//*出現命令＆のカウンタ*/
			if (shutugen_count > 0) {
				// The countdown pauses once the battle outcome is set. The next wave still fires
				// whenever the count is already 0, because that branch does not check shouri.
				if (static_number.shouri == 0) {
					shutugen_count -= 1;
					}
				} else {
					// tekishutugen_c always leaves shutugen_count positive, so the next frames
					// resume counting down.
					tekishutugen_c();
					}
			}
		
/**//*ステージ-1の時、エスケープキーで戻る*/
		if (static_number.stage == -1) {
			// In stage -1, Escape leaves through modoru, which also calls save.ichi_save. Other
			// stages use the branch below, which loads the same scene without that save.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				modoru();
				}
			}
		/**//*エスケープキー*/
		else if (Input.GetKeyDown (KeyCode.Escape)) {
			if (static_number.stage == -1) {
				modoru();
				} else {
				// Releases the cursor and shows the loading panel before the synchronous scene
				// load.
				Screen.lockCursor = false;
				loading_retr.anchoredPosition = new Vector2(0,0);//Loading時の幕
				Application.LoadLevel("intermission");
				}
			}
/**//*ヘルプ*/
		if (static_number.stage == 0) {
			// message_okuri runs before the switch, so an Enter press is applied before this
			// frame's case match.
			message_okuri();
			switch (step) {
			// Case 0 shows the panel and the first message, then parks step at 90. Because step
			// now matches no case, nothing is rewritten on later frames until an Enter press lifts
			// it to 100.
			case 0:
				face_img.sprite = m_hutuu;
				msgs_retr.anchoredPosition = new Vector2(0,0);
				message_txt.text = "さて、まずはこのゲームを\n遊ぶにあたって、\n簡単に操作方法を説明させてもらいますね。\nメッセージ送りはEnterを押してください。";
				step += 90;
				break;
			case 100:
				message_txt.text = "ASDWキーで←↓→↑に移動が出来ます。\nスペースキーを押すと、\nジャンプも出来ますよ。\n実際にやりながら覚えてくださいね。";
				step += 90;
				break;
			case 200:
				message_txt.text = "右にある、ボタンを押してみて下さい。\n召喚できる兵が選択出来ますよ。\n基本的に下の方にある兵ほど\n強力でコストがかかると思ってください。";
				step += 90;
				break;
			case 300:
				message_txt.text = "キャラクターの側でクリック！\n選択した兵や壁を設置出来ますよ。\n今は練習なので色々設置してみましょう。";
				step += 90;
				break;
			case 400:
				message_txt.text = "壁の上には乗れますよ。\n階段代わりに使えます。\nまた、壁の上に兵を設置することも\n出来ますよ。";
				// Cases 400 to 700 are spaced 50 apart, so they park at +40 instead of +90. For
				// example, 400 parks at 440, and one press reaches 450.
				step += 40;
				break;
			case 450:
				face_img.sprite = g_chiisaikuchi;
				message_txt.text = "空中や、高い位置に壁を設置することは\n出来ないの？";
				step += 40;
				break;
			case 500:
				face_img.sprite = m_hutuu;
				message_txt.text = "あ、壁は床に接しているか、\n壁に接している場所にしか設置出来ません\n高い位置に壁を設置する時には、\n順に設置していく必要がありますよ。";
				step += 90;
				break;
			case 600:
				message_txt.text = "同じ物を設置していると、\nどんどんコストが大きくなりますよ。\n少ないコストで色々設置するには\n色々な種類の兵や壁を使うのがコツです。";
				step += 40;
				break;
			case 650:
				face_img.sprite = g_chiisaikuchi;
				message_txt.text = "間違えて要らないのを\n設置しちゃった場合には\nどうすればいいの？";
				step += 40;
				break;
			case 700:
				face_img.sprite = m_hutuu;
				message_txt.text = "間違えて設置してしまいましたか？\n右クリックで、消すことも出来ますよ。\n非戦闘中は、コストも帰ってきます！";
				step += 90;
				break;
			case 800:
				message_txt.text = "視点を変えたい場合、\nキーボードの「２」を押してください。\n主観視点に変えられますよ。\n細かい設置はこの方が便利です。";
				step += 90;
				break;
			case 900:
				message_txt.text = "キーボード「１」で元の全体表示に戻し、\nキーボード「３」がプレイヤーを\n中心とした全体表示です。";
				step += 90;
				break;
			case 1000:
				message_txt.text = "あと、マウスのホイールで\n拡大具合を変える事も出来ますよ。";
				step += 90;
				break;
			case 1100:
				message_txt.text = "altキーを押してみてください。\n矢印を表示したり非表示にしたりします。\n兵を選択する時は矢印を\n表示してないとだめです。";
				step += 90;
				break;
			case 1200:
				message_txt.text = "矢印を非表示にすると、向きを\n変える事が出来ますよ。\n上を向けば一段上、下を向けば一段下に\n壁などを設置する事も出来ます。";
				step += 90;
				break;
			case 1300:
				message_txt.text = "これで大体説明は終わりです。\n詳しくはマニュアルを参照して下さいね。\nステージ選択に戻るには、\nEscキーを押してくださいね。";
				// The last message parks at 1390. Further presses give 1400, 1410 and so on, which
				// match no case, so this text stays on screen.
				step += 90;
				break;
				}
			}
		
/**//*ステージ1*//*生存*//*12*//*草10歩*/
		if (static_number.stage == 1) {
			/**//*ゲージ*/
			if (static_number.shouri == 0) {
				// Gauge falls linearly over 125 seconds of battle time. At 1:02 (62 s) the scale
				// is 63/125 ≈ 0.504, and at 2:05 it reaches 0. The gauge stops updating once
				// shouri is nonzero.
				if (((timer_hun*2 + timer_byou)/125f >= 0) && ((125f - (timer_hun*60 + timer_byou))/125f >= 0)) {
					enemy_gage2_retr.localScale = new Vector3((125f - (timer_hun*60 + timer_byou))/125f,1,1);
					} else {//0以下の時
						enemy_gage2_retr.localScale = new Vector3(0,1,1);
						}
				}
			/**//*敵出現*/
			if (timer_hun == 0) {
				// Checking timer_frame == 0 makes each spawn fire once per matching second instead
				// of on all 60 frames. (timer_byou/2) % 5 cycles z: second 0 gives 1, second 8
				// gives 5, and second 10 gives 1 again. This yields 15 ground spawns at y 1 over
				// seconds 0 to 28.
				if (timer_byou % 2 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					teki_shutugen2(1,0,120,0.3f,100f,10f,1000f,1,1 + timer_byou/2 %5);
					}
				if (timer_byou % 2 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					teki_shutugen2(1,0,120,0.3f,100f,10f,1000f,2,1 + timer_byou/2 %5);
					}
				}
			/**//*文章*/
			if (timer_hun == 0) {
				// Message checks omit the frame test, so they run on every frame of that second.
				// Each run writes the same sprite, position and text.
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "敵がやってきました。\nちゃんと準備はしてありますか？";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "うーん、出来てるような出来てないような。\n出来てるって言っちゃうと、絶対\n何もしてないのにー、って言い出す人が\nいると思うの。";
					}
				if (timer_byou == 10) {
					face_img.sprite = m_ase;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "そんなメタな話は聞いてません…。\n最初のほうは地上の敵だけですが、\n空の敵もいるようですよ。\n気をつけて！\n";
					}
				if (timer_byou == 15) {
					// Moving the panel to y -1000 ends the current exchange. The next message
					// moves it back to 0,0.
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "低空飛行の敵が来るようです。\n空中にも攻撃できる手段は\n用意してありますね？";
					}
				if (timer_byou == 35) {
					face_img.sprite = g_egao;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "壁で足場を作ったり、\n9way兵や狙い兵を使うって事よね？\n任せておいて。";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 1) {
				if (timer_byou % 2 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					// Minute 1 keeps the z cycle but rolls y from 1 to 5, and raises HP to 1500
					// before jitter. The second half switches the attack pattern from 0 to 1.
					teki_shutugen2(1,0,120,0.3f,100f,10f,1500f,Random.Range(1,6),1 + timer_byou/2 %5);
					}
				if (timer_byou % 2 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					teki_shutugen2(1,1,120,0.3f,100f,10f,1500f,Random.Range(1,6),1 + timer_byou/2 %5);
					}
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "かなり高い所を飛んでる敵もいるようです。\n敵の出現位置は横5マス、縦5マスですよ。";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "きちんと高い位置にも\n弾幕を張っておかないとね。";
					}
				if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "攻撃してくる敵もいますよ。\n耐久力が高い兵を前に置くとか、\n工夫しましょう。";
					}
				if (timer_byou == 35) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "でも、壁は味方の攻撃も\n貫通しません。\n使い方に注意して下さい。";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			// This guard includes shouri == 0, so once the outcome is set the 2:05 and 2:10 steps
			// stop rerunning. The clock also stops there.
			if (timer_hun == 2 && static_number.shouri == 0) {
				if (timer_byou == 5) {
					// Clearing at 2:05 removes the remaining enemies before the 2:10 completion
					// step.
					teki_shoukyo();
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "一定数の敵を倒すと、\n勝利ですよ！";
					}
				if (timer_byou == 10) {
					// Completion order: mark the stage flag, then save.sys_save, then set shouri =
					// 1. Setting shouri gates the clock and the loss checks from this frame on.
					// The banner starts at scale 10, and the post-battle branch shrinks it.
					static_number.stage1c = true;
					save.sys_save();
					static_number.shouri = 1;
					audio1_as.Stop();
					audio1_as.PlayOneShot(Findgameobject.jingle_shouriC);
					kuro_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.localScale = new Vector3(10,10,0);
					}
				}
			}
		/**//*ステージ2*//*弾速*//*12*//*院10歩*/
		if (static_number.stage == 2) {
			/**//*ゲージ*/
			if (static_number.shouri == 0) {
				// Same 125-second gauge as stage 1.
				if (((timer_hun*2 + timer_byou)/125f >= 0) && ((125f - (timer_hun*60 + timer_byou))/125f >= 0)) {
					enemy_gage2_retr.localScale = new Vector3((125f - (timer_hun*60 + timer_byou))/125f,1,1);
					} else {//0以下の時
						enemy_gage2_retr.localScale = new Vector3(0,1,1);
						}
				}
			/**//*敵出現*/
			if (timer_hun == 0) {
				if (timer_byou % 2 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(1,4)
						,100,0.3f,30f,10f,800f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				// The modulo 1 test matches every second, so from 30 to 59 one enemy spawns per
				// second instead of every other second.
				if (timer_byou % 1 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(1,4)
						,100,0.3f,30f,10f,800f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				}
			/**//*文章*/
			if (timer_hun == 0) {
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "敵がやってきました。\n一体一体は大したことないですが、\nかなり数が多いですよ！";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "弾幕をしっかり張るか、\n爆破系を使うか…。";
					}
				if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "ますます敵が増えましたよ。\n具体的には、1秒に1体です。";
					}
				if (timer_byou == 35) {
					face_img.sprite = g_egao;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "一体ずつなら、\n狙い系で確実に倒していくのも手ね。";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 1) {
				// Each even second from 0 to 28 spawns a row of five along z at one rolled y,
				// which is 75 enemies in total.
				if (timer_byou % 2 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					idou_pattern = 1 + 2*Random.Range(0,2);//1or3
					ichi_y_kari = Random.Range(1,6);//1~5
					for (int i = 0; i < 5; i++) {
						teki_shutugen2
							(
							idou_pattern,Random.Range(0,4)
							,100,0.3f,20f,10f,650f
							,ichi_y_kari,i+1
							);
						}
					}
				// Every third second from 30 to 57 spawns a full 5×5 grid: 10 waves of 25 enemies
				// each, or 250 in all.
				if (timer_byou % 3 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					idou_pattern = 1;
					for (int i = 0; i < 5; i++) {//z
						for (int j = 0; j < 5; j++) {//y
							teki_shutugen2
								(
								idou_pattern,Random.Range(0,2)
								,100,0.3f,10f,10f,500f
								,j+1,i+1
								);
							}
						}
					}
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "ますます増えました！\n5体ずつ出てきますよ！";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "一体一体が大したこと無いとはいえ、\n攻撃にも注意が必要ね。";
					}
				if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_batten;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "ますます増えましたー！\n25体ずつきますよ！？";
					}
				if (timer_byou == 35) {
					face_img.sprite = g_ikari;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "落ち着いて、\n爆破系で吹き飛ばすわよ。\n狙い系は今は無意味ね。";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 2) {
				if (timer_byou == 5) {
					teki_shoukyo();
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "やりました！\n私たちの勝利です！";
					}
				// The shouri test stops the completion step from running again on the frame the
				// clock stops on at 2:10.
				if (timer_byou == 10 && static_number.shouri == 0) {
					static_number.stage2c = true;
					save.sys_save();
					static_number.shouri = 1;
					audio1_as.Stop();
					audio1_as.PlayOneShot(Findgameobject.jingle_shouriC);
					kuro_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.localScale = new Vector3(10,10,0);
					}
				}
			}
		/**//*ステージ3*//*防御力*//*28*//*院20歩*/
		if (static_number.stage == 3) {
			/**//*ゲージ*/
			if (static_number.shouri == 0) {
				if (((timer_hun*2 + timer_byou)/125f >= 0) && ((125f - (timer_hun*60 + timer_byou))/125f >= 0)) {
					enemy_gage2_retr.localScale = new Vector3((125f - (timer_hun*60 + timer_byou))/125f,1,1);
					} else {//0以下の時
						enemy_gage2_retr.localScale = new Vector3(0,1,1);
						}
				}
			/**//*敵出現*/
			if (timer_hun == 0) {
				// Spawns every fifth second, so 6 per half-minute, with HP rising from 1500 to
				// 2000 in the second half.
				if (timer_byou % 5 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(0,4)
						,100,0.3f,30f,10f,1500f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				if (timer_byou % 5 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(1,4)
						,100,0.3f,30f,10f,2000f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				}
			/**//*文章*/
			if (timer_hun == 0) {
				if (timer_byou == 0) {//0
 					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "今回の敵は、HPが高いですよ。\n数は少ないのですが。";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "数は少ないから…\n狙い兵や誘導兵の出番ね。";
					}
				if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "ますます硬い敵が来ました。\nHPは2000ぐらいのようです。";
					}
				if (timer_byou == 35) {
					face_img.sprite = g_egao2;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "大丈夫、１体１体倒していこう。\n誘導系の兵を\nバランス良く配置すれば大丈夫。";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 1) {
				if (timer_byou % 5 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(1,4)
						,100,0.3f,30f,10f,3000f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				if (timer_byou % 5 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					// Minute 1's second half always spawns at the fixed cell y 3, z 3, with attack
					// pattern 1 to 5 and 5000 HP before jitter.
					teki_shutugen2
						(
						1,Random.Range(1,6)
						,100,0.3f,50f,10f,5000f
						,3,3
						);
					}
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "敵のHPがますます上がっていきます！\nHP3000！";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_ikari;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "所詮一体ずつよ！\n集中砲火を浴びせれば\n倒せるはず。";
					}
				if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_batten;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "まだ敵のHPが上がっていく…\nHP5000！？\nそ、測定装置の故障でしょうか！？？";
					}
				if (timer_byou == 35) {
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "いや…でも、\n動きが単調になってる。\n今のうちに、思い切り打ち込めば\n倒せるはずよ。";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 2) {
				if (timer_byou == 5) {
					teki_shoukyo();
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "しぶとかったぁ…。\nでも、勝てましたね！";
					}
				// Records stage 3 and saves, then sets the outcome.
				if (timer_byou == 10 && static_number.shouri == 0) {
					static_number.stage3c = true;
					save.sys_save();
					static_number.shouri = 1;
					audio1_as.Stop();
					audio1_as.PlayOneShot(Findgameobject.jingle_shouriC);
					kuro_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.localScale = new Vector3(10,10,0);
					}
				}
			}
		/**//*ステージ4*//*攻撃力*//*60*//*滝30歩*/
		if (static_number.stage == 4) {
			/**//*ゲージ*/
			if (static_number.shouri == 0) {
				if (((timer_hun*2 + timer_byou)/125f >= 0) && ((120f - (timer_hun*60 + timer_byou))/125f) >= 0) {
					enemy_gage2_retr.localScale = new Vector3((125f - (timer_hun*60 + timer_byou))/125f,1,1);
					} else {//0以下の時
						enemy_gage2_retr.localScale = new Vector3(0,1,1);
						}
				}
			/**//*敵出現*/
			if (timer_hun == 0) {
				// Stage 4 uses a 60-frame attack interval and a 300 attack value for every spawn.
				if (timer_byou % 3 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(0,6)
						,60,0.3f,300f,10f,500f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				if (timer_byou % 2 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(0,6)
						,60,0.3f,300f,10f,500f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				}
			/**//*文章*/
			if (timer_hun == 0) {
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "攻撃力の高い敵が出てきます。\n攻撃を受けるとあっという間に\nやられちゃいますよ。";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "防御系の兵も必要ね。\n耐久兵を前に置いて、\nその後ろから攻撃しよう。";
					}
				if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "段々攻撃が激しくなっていきますよ。\n草の壁はすぐ壊されちゃいますから、\n足場として使うのは危険です。";
					}
				if (timer_byou == 35) {
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "攻撃があたらない場所なら、\n草の壁でもいいよね？";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 1) {
				if (timer_byou % 3 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					idou_pattern = 1 + 2*Random.Range(0,2);//1or3
					ichi_y_kari = Random.Range(1,6);//1~5
					// Rows of three at z 2 to 4, the middle columns, with 400 HP. The half after
					// second 30 widens to five at z 1 to 5 with 300 HP.
					for (int i = 0; i < 3; i++) {
						teki_shutugen2
							(
							idou_pattern,Random.Range(0,6)
							,60,0.3f,300f,10f,400f
							,ichi_y_kari,i+2
							);
						}
					}
				if (timer_byou % 3 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					idou_pattern = 1 + 2*Random.Range(0,2);//1or3
					ichi_y_kari = Random.Range(1,6);//1~5
					for (int i = 0; i < 5; i++) {
						teki_shutugen2
							(
							idou_pattern,Random.Range(0,6)
							,60,0.3f,300f,10f,300f
							,ichi_y_kari,i+1
							);
						}
					}
				if (timer_byou == 0) {//0
					face_img.sprite = m_batten;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "なんかたくさんきたー＞＜\nなんとかしのいで下さい！";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "大丈夫、耐久兵はそう簡単には\nやられないよ。\n回復兵と合わせれば、\nほぼやられない。";
					}
				if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_ase;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "5体ずつ来ます！\nがんばって下さい！";
					}
				if (timer_byou == 35) {
					face_img.sprite = g_ase;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "精神論になってきたね。\nわたしがやられても負けだから、\n気をつけて。";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 2) {
				if (timer_byou == 5) {
					teki_shoukyo();
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "勝てました。\nよく耐え切りましたね！";
					}
				// Records stage 4 and saves, then sets the outcome.
				if (timer_byou == 10 && static_number.shouri == 0) {
					static_number.stage4c = true;
					save.sys_save();
					static_number.shouri = 1;
					audio1_as.Stop();
					audio1_as.PlayOneShot(Findgameobject.jingle_shouriC);
					kuro_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.localScale = new Vector3(10,10,0);
					}
				}
			}
		/**//*ステージ5*//*移動力*//*60*//*体育10歩*/
		if (static_number.stage == 5) {
			/**//*ゲージ*/
			if (static_number.shouri == 0) {
				if (((timer_hun*2 + timer_byou)/125f >= 0) && ((120f - (timer_hun*60 + timer_byou))/125f) >= 0) {
					enemy_gage2_retr.localScale = new Vector3((125f - (timer_hun*60 + timer_byou))/125f,1,1);
					} else {//0以下の時
						enemy_gage2_retr.localScale = new Vector3(0,1,1);
						}
				}
			/**//*敵出現*/
			if (timer_hun == 0) {
				// The first half-minute uses speed 1.5, and the second uses 7. Minute 1 keeps 7
				// throughout.
				if (timer_byou % 3 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(0,6)
						,60,1.5f,50f,10f,500f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				if (timer_byou % 2 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(0,6)
						,60,7f,50f,10f,500f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				}
			/**//*文章*/
			if (timer_hun == 0) {
				// This stage chains its message checks with else-if. Only one matches in any
				// second, so the effect is the same as the separate ifs elsewhere.
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "今回の敵は、\nスピードに定評があるようです。";
					} else if (timer_byou == 5) {//5
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "速い敵は厄介よね。\n攻撃も当てづらいし。";
					} else if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					} else if (timer_byou == 30) {
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "さらに速い敵が\n来たみたいね…。";
					} else if (timer_byou == 35) {
					face_img.sprite = m_batten;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "いや、早いってレベルじゃないですよ！\n3倍とか、赤いとかそんなチャチな\nもんじゃ断じてない、\nもっと恐ろしい何かです！";
					} else if (timer_byou == 40) {
					face_img.sprite = g_ikari;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "壁や、兵で進路を塞いで\n通れなくしてしまおう。";
					} else if (timer_byou == 45) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 1) {
				if (timer_byou % 3 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					idou_pattern = 1 + 2*Random.Range(0,2);//1or3
					ichi_y_kari = Random.Range(1,6);//1~5
					for (int i = 0; i < 3; i++) {
						teki_shutugen2
							(
							idou_pattern,Random.Range(0,6)
							,60,7f,50f,10f,500f
							,ichi_y_kari,i+2
							);
						}
					}
				if (timer_byou % 3 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					idou_pattern = 1 + 2*Random.Range(0,2);//1or3
					ichi_y_kari = Random.Range(1,6);//1~5
					for (int i = 0; i < 5; i++) {
						teki_shutugen2
							(
							idou_pattern,Random.Range(0,6)
							,60,7f,50f,10f,500f
							,ichi_y_kari,i+1
							);
						}
					}
				if (timer_byou == 0) {//0
					face_img.sprite = m_ase;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "たくさん来ました。\n壁は出来てますか？";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "壁に引っかかった敵は\n誘導系で倒そう。\nそうしないと、壁を壊されて\n抜けられちゃうから。";
					}
				if (timer_byou == 10) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "5体ずつ来ますよ。\n攻撃力も低くは無いので\n草の壁では心元ないです。";
					}
				if (timer_byou == 35) {
					face_img.sprite = g_egao2;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "いくら速度が速くても、\nしっかり塞いでおけば大丈夫ね。";
					}
				if (timer_byou == 40) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 2) {
				if (timer_byou == 5) {
					teki_shoukyo();
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "勝てました。\nよく耐え切りましたね！";
					}
				// Records stage 5 and saves, then sets the outcome.
				if (timer_byou == 10 && static_number.shouri == 0) {
					static_number.stage5c = true;
					save.sys_save();
					static_number.shouri = 1;
					audio1_as.Stop();
					audio1_as.PlayOneShot(Findgameobject.jingle_shouriC);
					kuro_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.localScale = new Vector3(10,10,0);
					}
				}
			}
		/**//*ステージ6*//*弾速&高速部隊*//*181*//*主人公王国に入る10歩*/
		if (static_number.stage == 6) {
			/**//*ゲージ*/
			if (static_number.shouri == 0) {
				if (((timer_hun*2 + timer_byou)/125f >= 0) && ((125f - (timer_hun*60 + timer_byou))/125f >= 0)) {
					enemy_gage2_retr.localScale = new Vector3((125f - (timer_hun*60 + timer_byou))/125f,1,1);
					} else {//0以下の時
						enemy_gage2_retr.localScale = new Vector3(0,1,1);
						}
				}
			/**//*敵出現*/
			if (timer_hun == 0) {
				// Stage 6 raises projectile speed to 15 in minute 0. The modulo 1 check at second
				// 30 and after spawns one enemy every second.
				if (timer_byou % 2 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(1,4)
						,100,0.3f,70f,15f,1000f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				if (timer_byou % 1 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(1,4)
						,100,0.3f,70f,15f,1000f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				}
			/**//*文章*/
			if (timer_hun == 0) {
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "良く、今まで戦ってくれました。\nここでの戦いに勝てば、\n□□王国はしばらく沈黙するでしょう！";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "そう…。\nこれで最後になるのね。\nこれが終わったらでもいいけど、\n言っておきたい事があるの。";
					}
				if (timer_byou == 10) {
					face_img.sprite = m_batten;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "いや、その先は何か不吉なので\n言わないで下さい＞＜\n敵の戦力もバランスが取れてますよ。\n頑張って下さい！";
					}
				if (timer_byou == 15) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				if (timer_byou == 30) {
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "私にはね、家族がいないの。";
					}
				if (timer_byou == 35) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "…そうなんですか。";
					}
				if (timer_byou == 40) {
					face_img.sprite = g_egao;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "だから、元の世界に戻らなくても、\nいいかなー、なんて。\nだから、呼ばれたんじゃないかな？";
					}
				if (timer_byou == 45) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 1) {
				if (timer_byou % 2 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					idou_pattern = 1 + 2*Random.Range(0,2);//1or3
					ichi_y_kari = Random.Range(1,6);//1~5
					for (int i = 0; i < 5; i++) {
						teki_shutugen2
							(
							idou_pattern,Random.Range(0,4)
							,120,0.3f,50f,10f,650f
							,ichi_y_kari,i+1
							);
						}
					}
				if (timer_byou % 3 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					idou_pattern = 1;
					for (int i = 0; i < 5; i++) {//z
						for (int j = 0; j < 5; j++) {//y
							teki_shutugen2
								(
								idou_pattern,Random.Range(0,2)
								,150,0.3f,40f,10f,500f
								,j+1,i+1
								);
							}
						}
					}
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "…さっきの話ですが、\n私は違うと思いますよ。";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "どういうこと？";
					}
				if (timer_byou == 10) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "貴女は、やはり必要だから呼ばれたのです。\n貴女がいなければ、\nここまで戦う事は出来ませんでしたよ。";
					}
				if (timer_byou == 15) {
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "………。\n攻撃が激しくなってくるわ。\n勝ちましょう。";
					}
				if (timer_byou == 20) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "はい！";
					}
				if (timer_byou == 25) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 2) {
				if (timer_byou == 5) {
					teki_shoukyo();
					// Stopping the music at 2:05 leaves silence until the versus clip starts at
					// 2:10.
					audio1_as.Stop();
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "敵、沈黙！\n勝った…？";
					}
				if (timer_byou == 8) {
					face_img.sprite = g_ikari;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "いや…。少数精鋭部隊？\n突っ込んでくる！";
					}
				// Runs once, on frame 0 of 2:10. It starts the versus clip and spawns one enemy at
				// cell (3,3) with attack pattern 5, a 10-frame interval and 4000 HP before jitter.
				if (timer_byou == 10 && timer_frame == 0) {
					audio1_as.clip = versus;
					audio1_as.Play ();
					teki_shutugen2
						(
						1,5,10,0.15f,120f,15f,4000f
						,3,3
						);
					}
				if (timer_byou == 13) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				// At 2:20 a full 5×5 grid of 25 enemies with 1500 HP follows.
				if (timer_byou == 20 && timer_frame == 0) {
					idou_pattern = 1;
					for (int i = 0; i < 5; i++) {//z
						for (int j = 0; j < 5; j++) {//y
							teki_shutugen2
								(
								idou_pattern,1
								,60,0.3f,50f,10f,1500f
								,j+1,i+1
								);
							}
						}
					}
				// Stage 6 clears enemies at 2:45 and completes at 2:50, later than the other
				// stages' 2:05 and 2:10.
				if (timer_byou == 45) {
					teki_shoukyo();
					face_img.sprite = m_batten;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "勝った…？\n勝ったぁぁーーー！\n勝ちましたよーーー！";
					}
				if (timer_byou == 50 && static_number.shouri == 0) {
					// The test reads stage6c before it is set on the next line. As a result,
					// ending is true only for a first clear, and a repeat clear returns to
					// "intermission".
					if (static_number.stage6c == false) {
						ending = true;
						}
					static_number.stage6c = true;
					save.sys_save();
					static_number.shouri = 1;
					audio1_as.Stop();
					audio1_as.PlayOneShot(Findgameobject.jingle_shouriC);
					kuro_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.localScale = new Vector3(10,10,0);
					}
				}
			}
		/**//*ステージ7*//*EX*//*警察60歩*/
		if (static_number.stage == 7) {
			/**//*ゲージ*/
			if (static_number.shouri == 0) {
				if (((timer_hun*2 + timer_byou)/125f >= 0) && ((125f - (timer_hun*60 + timer_byou))/125f >= 0)) {
					enemy_gage2_retr.localScale = new Vector3((125f - (timer_hun*60 + timer_byou))/125f,1,1);
					} else {//0以下の時
						enemy_gage2_retr.localScale = new Vector3(0,1,1);
						}
				}
			/**//*敵出現*/
			if (timer_hun == 0) {
				// Movement speeds of 2 and then 5 make this stage's minute-0 enemies faster than
				// stage 6's.
				if (timer_byou % 2 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(1,4)
						,100,2f,70f,15f,1000f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				if (timer_byou % 2 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_frame == 0) {
					teki_shutugen2
						(
						Random.Range(1,8),Random.Range(1,4)
						,100,5f,70f,15f,1000f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				}
			/**//*文章*/
			if (timer_hun == 0) {
				if (timer_byou == 0) {//0
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "まだ、□□王国は戦力が残ってたの？";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "そういえ、もう風前の灯といいますか。\nもうほとんど戦力は無いはずなのですが。\nもう一ふんばりですよ。";
					}
				if (timer_byou == 10) {
					face_img.sprite = g_chiisaikuchi;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "前回の戦いで、\n最後に単機突撃してきたやつ、\nすごかったよね。";
					}
				if (timer_byou == 15) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "猛将と言うやつですね。\nでもまさか、あんな人材が\nまだ何人もいるはずがありません。";
					}
				if (timer_byou == 20) {
					face_img.sprite = g_egao2;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "そうだよねー。\nあっはっは。";
					}
				if (timer_byou == 25) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "あっはっはっは。";
					}
				if (timer_byou == 30) {
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "でも、なかなかの部隊ね。\n油断せずいきましょう。";
					}
				if (timer_byou == 35) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 1) {
				// Frame 0 of 1:00 brings the fixed (3,3) spawn with 3000 HP. At 1:20 and 1:40 the
				// same enemy appears at a random cell.
				if (timer_byou == 0 && timer_frame == 0) {
					teki_shutugen2
						(
						1,5,10,0.15f,120f,15f,3000f
						,3,3
						);
					}
				if (timer_byou == 20 || timer_byou == 40) {
					if (timer_frame == 0) {
						teki_shutugen2
							(
							1,5,10,0.15f,120f,15f,3000f
							,Random.Range(1,6),Random.Range(1,6)
							);
						}
					}
				// The timer_byou % 20 != 0 test skips seconds 0 and 20, when the special enemy
				// spawns. One enemy appears in each of the other seconds from 1 to 29.
				if (timer_byou % 1 == 0 && 0 <= timer_byou && timer_byou < 30 && timer_byou % 20 != 0 && timer_frame == 0) {
					idou_pattern = 1;
					teki_shutugen2
						(
						idou_pattern,Random.Range(0,4)
						,120,5f,50f,10f,650f
						,Random.Range(1,6),Random.Range(1,6)
						);
					}
				// Rows of three at z 2 to 4 on even seconds from 30 to 58, skipping 40 when the
				// special enemy spawns.
				if (timer_byou % 2 == 0 && 30 <= timer_byou && timer_byou < 60 && timer_byou % 20 != 0 && timer_frame == 0) {
					idou_pattern = 1 + 2*Random.Range(0,2);//1or3
					ichi_y_kari = Random.Range(1,6);//1~5
					for (int i = 0; i < 3; i++) {
						teki_shutugen2
							(
							idou_pattern,Random.Range(0,4)
							,120,5f,50f,10f,650f
							,ichi_y_kari,i+2
							);
						}
					}
				if (timer_byou == 0) {//0
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "なんか来たー＞＜";
					}
				if (timer_byou == 5) {//5
					face_img.sprite = g_ookiikuchii;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "落ち着いて、\n壁を壊されたら修復しましょう。\n高速部隊に抜けられないように。";
					}
				if (timer_byou == 10) {
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "集中砲火を浴びせれば、\n猛将でも倒せるはずよ。\nがんばりましょう。";
					}
				if (timer_byou == 15) {
					msgs_retr.anchoredPosition = new Vector2(0,-1000);
					}
				}
			if (timer_hun == 2 && timer_hun == 2) {
				if (timer_byou == 5) {
					teki_shoukyo();
					face_img.sprite = m_hutuu;
					msgs_retr.anchoredPosition = new Vector2(0,0);
					message_txt.text = "手ごわかったですが…\n勝てましたね！";
					}
				// Records stage 7 and saves, then sets the outcome.
				if (timer_byou == 10 && static_number.shouri == 0) {
					static_number.stage7c = true;
					save.sys_save();
					static_number.shouri = 1;
					audio1_as.Stop();
					audio1_as.PlayOneShot(Findgameobject.jingle_shouriC);
					kuro_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.localScale = new Vector3(10,10,0);
					}
				}
			}
		// The clock advances after the stage scripts, so those scripts saw the current values this
		// frame.
		if (static_number.shouri == 0 || timer_frame == 0) {
			timer_frame++;
			}
		// Rollover subtracts instead of resetting to zero; one increment per frame means the
		// subtraction always lands on 0.
		if (timer_frame >= 60) {
			timer_frame -= 60;
			timer_byou += 1;
			}
		// There is no rollover past timer_hun, so the scripts' minute-2 checks are reached 120
		// seconds in.
		if (timer_byou >= 60) {
			timer_byou -= 60;
			timer_hun += 1;
			}
		/**//*負ける*/
		if (static_number.shouri == 0) {
			// This check covers every stage below 100, including -1 and 0. Losing the def_point
			// total takes priority. The player-death animation flag is set only when HP is the
			// cause.
			if (static_number.stage < 100) {//ノーマルモード以外
				if (static_number.def_point <= 0) {
					haiboku();
				} else if (static_number.player_hp <= 0) {
					// Sets the "sibou" bool on game_control's player2_anime animator before the
					// loss is recorded.
					camera_gc.player2_anime.SetBool("sibou",true);
					haiboku();
					}
				}
			// Stage 100 has the same two loss checks, plus a victory when static_number.enemy_kazu
			// reaches 0. Unlike the scripted stages, that victory sets no stage flag and calls no
			// save.
			if (static_number.stage == 100) {//ノーマルモード
				if (static_number.def_point <= 0) {
					haiboku();
				} else if (static_number.player_hp <= 0) {
					camera_gc.player2_anime.SetBool("sibou",true);
					haiboku();
				} else if (static_number.enemy_kazu <= 0){
					static_number.shouri = 1;
					teki_shoukyo();
					audio1_as.Stop();
					audio1_as.PlayOneShot(Findgameobject.jingle_shouriC);
					kuro_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.anchoredPosition = new Vector2(0,0);
					shouri_retr.localScale = new Vector3(10,10,0);
					}
				}
			}
		else {//戦闘終了後
			// end_count runs only once shouri is nonzero. Both outcome banners share it.
			end_count += 1;
			if (static_number.shouri == -1) {
				if (end_count < 30) {
					// The banner shrinks from scale 10 to 1 over 30 frames. At end_count 1 it is
					// 10.67, at 15 it is 6, at 29 it is 1.33, and from 30 on it stays at 1.
					haiboku_retr.localScale = new Vector3(11-end_count/3f , 11-end_count/3f , 1);
					} else {
						haiboku_retr.localScale = new Vector3(1 , 1 , 1);
						}
				} else if (static_number.shouri == 1) {
				if (end_count < 30) {
					shouri_retr.localScale = new Vector3(11-end_count/3f , 11-end_count/3f , 1);
					} else {
						shouri_retr.localScale = new Vector3(1 , 1 , 1);
						}
				}
			// An exact equality fires once. At 420 frames after the outcome, the next scene loads.
			if (end_count == 420) {
				Screen.lockCursor = false;
				// The loading panel is shown before either synchronous load.
				if (ending) {
					loading_retr.anchoredPosition = new Vector2(0,0);//Loading時の幕
					Application.LoadLevel("ending");
				} else{
					loading_retr.anchoredPosition = new Vector2(0,0);//Loading時の幕
					Application.LoadLevel("intermission");
					}
				}
		}
		}
	
/*各種関数*/
	void haiboku () {
		// Setting -1 first stops the clock and takes the frame out of the loss and win checks, so
		// the stop and jingle play once.
		static_number.shouri = -1;//-1が負けの意味
		audio1_as.Stop();
		audio1_as.PlayOneShot(Findgameobject.jingle_haibokuC);
		kuro_retr.anchoredPosition = new Vector2(0,0);
		haiboku_retr.anchoredPosition = new Vector2(0,0);
		// Starts the loss banner at scale 10; the post-battle branch shrinks it to 1 over 30
		// frames.
		haiboku_retr.localScale = new Vector3(10,10,0);
		}
	/// <summary>
	/// Removes every "teki"-tagged object whose teki_shurui is above 0, along with its HP bar.
	/// Objects with 0 or below are kept, and an object without teki_control makes tecs null and
	/// throws.
	/// </summary>
	void teki_shoukyo() {//敵を消去する命令
		GameObject[] tekis = GameObject.FindGameObjectsWithTag ("teki");
		foreach (GameObject ob in tekis) {
			teki_control tecs = ob.GetComponent<teki_control> ();
			if (tecs.teki_shurui > 0) {
				Destroy (tecs.HP_bar_ob);
				Destroy (ob);
				}
			}
		}
	void teki_shutugen(int shurui,float speed,float maxHP,float ichi_y,float ichi_z) {
		teki_ob_kari = (GameObject)Instantiate (teki_ob, new Vector3 (25,ichi_y,ichi_z), Quaternion.identity);
		teki_sc_kari = teki_ob_kari.GetComponent<teki_control>();
		teki_sc_kari.teki_shurui = shurui;
		teki_sc_kari.idou_speed = speed;
		teki_sc_kari.maxHP = maxHP;
		}
	/// <summary>
	/// Clones teki_ob at x 25 with the given y and z, then writes the parameters into its
	/// teki_control. Attack and HP get an extra random factor between 0.8 and 1.2, so two calls
	/// with equal arguments still differ.
	/// </summary>
	void teki_shutugen2(int shurui,int k_shurui,int k_kankaku,float speed,float k_iryoku,float t_speed,float maxHP,float ichi_y,float ichi_z) {
		teki_ob_kari = (GameObject)Instantiate (teki_ob, new Vector3 (25,ichi_y,ichi_z), Quaternion.identity);
		teki_sc_kari = teki_ob_kari.GetComponent<teki_control>();
		teki_sc_kari.teki_shurui = shurui;
		teki_sc_kari.kougeki_kankaku = k_kankaku;
		teki_sc_kari.kougeki_shurui = k_shurui;
		teki_sc_kari.idou_speed = speed;
		// With a base of 100, the enemy's iryoku ends between 80 and 120.
		teki_sc_kari.iryoku = k_iryoku*Random.Range(0.8f,1.2f);
		teki_sc_kari.tama_speed = t_speed;
		teki_sc_kari.maxHP = maxHP*Random.Range(0.8f,1.2f);
		}
	/// <summary>
	/// Saves through save.ichi_save before the load; this is the only exit in this class that calls
	/// it.
	/// </summary>
	void modoru () {
		save.ichi_save();
		Screen.lockCursor = false;
		loading_retr.anchoredPosition = new Vector2(0,0);//Loading時の幕
		Application.LoadLevel("intermission");
		}
	/// <summary>
	/// Sets money to max_sikin, plus 300 for each of stages 1 to 5 cleared and 500 each for stages
	/// 6 and 7. For example, with stages 1, 2 and 6 cleared the total is max_sikin + 1100. It then
	/// removes placed units and walls and calls save.kazu_reset.
	/// </summary>
	void shokika () {
		/*資金を最大にする*/
		Findgameobject.audio3_as.PlayOneShot(Findgameobject.power36C);
		static_number.sikin = static_number.max_sikin;
		if (static_number.stage1c) {
			static_number.sikin += 300;
			}
		if (static_number.stage2c) {
			static_number.sikin += 300;
			}
		if (static_number.stage3c) {
			static_number.sikin += 300;
			}
		if (static_number.stage4c) {
			static_number.sikin += 300;
			}
		if (static_number.stage5c) {
			static_number.sikin += 300;
			}
		if (static_number.stage6c) {
			static_number.sikin += 500;
			}
		if (static_number.stage7c) {
			static_number.sikin += 500;
			}

		GameObject[] mikatas = GameObject.FindGameObjectsWithTag ("mikata");
		foreach (GameObject ob in mikatas) {
			mikata_control mikcs = ob.GetComponent<mikata_control> ();
			// Units with mikata_shurui 0 are kept. Others are destroyed together with their HP bar
			// and any attached tate_ob.
			if (mikcs.mikata_shurui != 0) {//ドローンは破壊しない
				if (mikcs.tate_ob != null) {
					Destroy (mikcs.tate_ob);
					}
				Destroy (mikcs.HP_bar_ob);
				Destroy (ob);
				}
			}
		GameObject[] kabes = GameObject.FindGameObjectsWithTag ("kabe");
		foreach (GameObject ob in kabes) {
			kabe_control kbcs = ob.GetComponent<kabe_control> ();
			// Every wall's grid cell in kabejoukyou is zeroed, including the cells of kept walls.
			Findgameobject.camera_gamecontrol_sc.kabejoukyou [kbcs.ichi_x, kbcs.ichi_y, kbcs.ichi_z] = 0;
			// Walls of kabe_shurui 1 stay in the scene; all other walls are destroyed with their
			// HP bars.
			if (kbcs.kabe_shurui != 1) {
				Destroy (kbcs.HP_bar_ob);
				Destroy (ob);
				}
			}
		// Runs after the unit and wall removal, once per call.
		save.kazu_reset ();
		}
	}
