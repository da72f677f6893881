/*
 * Moves a physics-driven player from keyboard input and places the view in one of three camera
 * modes. It tracks a grid cell one step ahead of the player, and on left click spends
 * static_number.sikin to place a unit (type ids below 101) or a wall (ids 101 to 105) in that
 * cell. Each Update runs respawn, the defence gauge and the summon cooldown first, then jump and
 * damping, then camera_ichi for camera and movement, then targetcube_ichi for the cell, and
 * finally click handling. Prices, counts and money live in static_number, and the same cost
 * formula feeds both the charge and the description text. Walls are recorded in kabejoukyou, which
 * later wall placements read to require support. Start must run before Update, because every
 * cached reference is looked up there by object name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// camera_ichi moves and rotates this component's own transform (this_tr), while camera_camera is
/// only used for projecting the player onto the screen.
/// </summary>
public class game_control : MonoBehaviour
{
    //カメラ
    private GameObject camera_ob;//カメラオブジェクト
    /// <summary>
    /// Used only for WorldToScreenPoint when a left click is handled.
    /// </summary>
    private Camera camera_camera;//カメラ
    //プレイヤー
    private GameObject player_ob;//プレイヤーオブジェクト
    /// <summary>
    /// Read for every derived position: camera orbit, target cell and respawn check.
    /// </summary>
    private Transform player_tr;//プレイヤーポジション
    /// <summary>
    /// Movement, jumping and damping all go through this Rigidbody's velocity, never by setting the
    /// transform.
    /// </summary>
    private Rigidbody player_ri;
    //player2
    private GameObject player2_ob;//プレイヤー2オブジェクト
    private Transform player2_tr;//プレイヤー2ポジション
    /// <summary>
    /// Public, but overwritten in Start with player2's Animator; this class writes only the integer
    /// parameters "shoukan" and "hasiru" on it.
    /// </summary>
    public Animator player2_anime;//アニメーター
    //ターゲットキューブ
    private GameObject targetcube_ob;
    /// <summary>
    /// Its position is both the visible marker of the chosen cell and the spawn point for units,
    /// walls and hikari copies.
    /// </summary>
    private Transform targetcube_tr;
    //味方
    private GameObject mikata_ob;
    //壁
    private GameObject kabe_ob;
    //作成する兵隊の種類
    private int sakusei_shurui = 101;
    //プレイヤー向き
    private float player_muki;
    //プレイヤー移動速度
    private float idou_sokudo = 0.3f;
    //プレイヤーに選ばれたマス
    private int target_x;
    /// <summary>
    /// target_x, target_y and target_z hold the rounded cell computed each frame by
    /// targetcube_ichi. They keep out-of-range values when the cell is outside the field, so every
    /// consumer re-checks bounds before indexing kabejoukyou.
    /// </summary>
    private int target_y;
    /// <summary>
    /// Placeable cells satisfy 1 ≤ x ≤ 19, 1 ≤ y ≤ 5 and 1 ≤ z ≤ 5, which keeps every ±1 neighbour
    /// inside the 22×7×7 kabejoukyou array.
    /// </summary>
    private int target_z;
    //壁
    public int[,,] kabejoukyou = new int[22, 7, 7];//1は配置
    //プレイヤーまでのカーソルまでの距離
    private float player_cursor_kyori;
    //プレイヤーのスクリーン座標
    private float player_screen_x;
    /// <summary>
    /// player_screen_x and player_screen_y are pixel coordinates of the player, refreshed only on a
    /// left click.
    /// </summary>
    private float player_screen_y;
    //カメラの拡大率
    private float kakudai = 1f;
    /// <summary>
    /// kakudai, kakudai2 and kakudai3 are zoom factors for camera modes 0, 2 and 1, clamped in
    /// camera_ichi to 0.7–1.0, 0.3–1.0 and 0–1.5. Each mode keeps its own value, so switching modes
    /// keeps that mode's last zoom.
    /// </summary>
    private float kakudai2 = 1f;
    /// <summary>
    /// For kakudai3, 0 puts the orbit camera right at the player's head height, and 1.5 sets it 4.5
    /// units back.
    /// </summary>
    private float kakudai3 = 1f;
    //仮のコピー
    private kabe_control kabe_kari_control_sc;
    private GameObject ichibanmae_teki_ob;
    public float ichiban_mae_ichi = 25f;
    /// <summary>
    /// Holds the most recently instantiated unit or wall; every spawn overwrites it.
    /// </summary>
    private GameObject mikata_sakusei_kari;
    private mikata_control mikata_sakusei_control_kari;
    //consol
    private GameObject remove_target_ob;
    /// <summary>
    /// Moved to the target cell on right click; nothing else here reads it.
    /// </summary>
    private Transform remove_target_tr;
    //ichiran
    private GameObject tama_ichiran_ob;
    /// <summary>
    /// The five list panels are shown by moving the chosen one to anchored (0, 0), and hidden by
    /// moving the others to y -1000.
    /// </summary>
    private RectTransform tama_ichiran_retr;
    private GameObject yuudou_ichiran_ob;
    private RectTransform yuudou_ichiran_retr;
    private GameObject kabe_ichiran_ob;
    private RectTransform kabe_ichiran_retr;
    private GameObject bougyo_ichiran_ob;
    private RectTransform bougyo_ichiran_retr;
    private GameObject bakuha_ichiran_ob;
    private RectTransform bakuha_ichiran_retr;
    //FPS
    private GameObject FPS_ob;
    /// <summary>
    /// FPS_txt receives the frame count once per second.
    /// </summary>
    private Text FPS_txt;
    /// <summary>
    /// framecount counts the frames since the last readout.
    /// </summary>
    int framecount;
    /// <summary>
    /// nexttime is the Time.time of the next readout. It starts at 0, so the very first frame
    /// prints a count of 1, and then it advances in whole seconds.
    /// </summary>
    float nexttime;
    //ほかのスクリプトで使う
    //1番前の敵
    public GameObject ichiban_mae_teki_ob;//一番前の敵オブジェクト
    private Transform ichiban_mae_teki_tr;
    /// <summary>
    /// Public; this class never reads or writes it.
    /// </summary>
    public bool kabe_touch = false;//壁が触れているか
    //カメラの状態
    private int camera_mode = 0;
    //操作
    private GameObject this_ob;
    /// <summary>
    /// camera_ichi sets the position and euler angles of this transform every frame while
    /// static_number.shouri is 0.
    /// </summary>
    private Transform this_tr;
    //カメラコントロール
    private float houkou_yoko = 0;
    /// <summary>
    /// houkou_yoko and houkou_tate are orbit yaw and pitch in degrees for camera mode 1. Pitch is
    /// clamped to ±45; yaw is unbounded because it only ever passes through sin and cos.
    /// </summary>
    private float houkou_tate = 0;
    //ジャンプフラグ
    private bool jump_flag;
    //減速
    int gensoku_count = 0;
    //召喚が終わるまで
    private int shoukan_delay;
    //ウィンドウ文字
    private GameObject window_moji_ob;
    /// <summary>
    /// Receives every description built by mikata_setumei and kabe_setumei.
    /// </summary>
    private Text window_moji_txt;
    //音
    private AudioSource audio3_as;
    //HP
    private GameObject defence_gage2_ob;
    /// <summary>
    /// Its x scale shows def_point as a fraction of 10000.
    /// </summary>
    private RectTransform defence_gage2_retr;
    private GameObject player_hp2_ob;
    /// <summary>
    /// player_hp2_retr is cached in Start, but this class never changes it.
    /// </summary>
    private RectTransform player_hp2_retr;
    //勝敗
    private int shouri = 0;
    //光
    public bool yuka_touch = true;//床が触れているか
    /// <summary>
    /// Template copied at the target cell on every kabe_sakusei2 call.
    /// </summary>
    private GameObject hikari_ob;
    private GameObject hikari_kari_ob;
    /// <summary>
    /// easy_control of the latest copy; only destroy_flag is set on it.
    /// </summary>
    private easy_control hikari_kari_sc;

    /// <summary>
    /// Empty; every lookup happens in Start, so no other script can rely on these references during
    /// its own Awake.
    /// </summary>
    private void Awake()
    {
 
    }

    // Use this for initialization
    void Start()
    {

        // Every reference below comes from GameObject.Find by exact name, which returns null for a
        // missing or inactive object; any later transform or GetComponent access on it would then
        // throw.
        this_ob = this.gameObject;
        this_tr = this_ob.transform;
        //光
        hikari_ob = GameObject.Find("hikari");
        //カメラ
        camera_ob = GameObject.Find("camera");
        camera_camera = camera_ob.GetComponent<Camera>();
        //プレイヤー
        player_ob = GameObject.Find("player");
        player_tr = player_ob.transform;
        player_ri = player_ob.GetComponent<Rigidbody>();
        //プレイヤー2
        player2_ob = GameObject.Find("player2");
        player2_tr = player2_ob.transform;
        player2_anime = player2_ob.GetComponent<Animator>();
        //味方と壁
        mikata_ob = GameObject.Find("mikata");
        kabe_ob = GameObject.Find("kabe");
        //ターゲットキューブ
        targetcube_ob = GameObject.Find("targetcube");
        targetcube_tr = targetcube_ob.transform;
        //コンソール
        remove_target_ob = GameObject.Find("remove_target");
        remove_target_tr = remove_target_ob.transform;
        //ichiran
        tama_ichiran_ob = GameObject.Find("tama_ichiran");
        tama_ichiran_retr = tama_ichiran_ob.GetComponent<RectTransform>();
        yuudou_ichiran_ob = GameObject.Find("yuudou_ichiran");
        yuudou_ichiran_retr = yuudou_ichiran_ob.GetComponent<RectTransform>();
        kabe_ichiran_ob = GameObject.Find("kabe_ichiran");
        kabe_ichiran_retr = kabe_ichiran_ob.GetComponent<RectTransform>();
        bougyo_ichiran_ob = GameObject.Find("bougyo_ichiran");
        bougyo_ichiran_retr = bougyo_ichiran_ob.GetComponent<RectTransform>();
        bakuha_ichiran_ob = GameObject.Find("bakuha_ichiran");
        bakuha_ichiran_retr = bakuha_ichiran_ob.GetComponent<RectTransform>();
        //FPS
        FPS_ob = GameObject.Find("FPS");
        FPS_txt = FPS_ob.GetComponent<Text>();
        //ウィンドウの文字
        window_moji_ob = GameObject.Find("window_moji");
        window_moji_txt = window_moji_ob.GetComponent<Text>();
        // This initial text is replaced at the end of Start by kabe_setumei(sakusei_shurui),
        // because sakusei_shurui starts at 101.
        window_moji_txt.text = "木の壁\nコスト:" + (int)(100f * Mathf.Pow(1.2f, static_number.kabe_kazu_1)) + "\n\n木で出来た壁。\n耐久力は高くない。";
        //音
        audio3_as = Findgameobject.audio3_as;
        // The sound effect source is shared through the static Findgameobject, and its volume
        // comes from static_number.kouka_onryou.
        audio3_as.volume = static_number.kouka_onryou;
        //HP
        defence_gage2_ob = GameObject.Find("defence_gage2");
        defence_gage2_retr = defence_gage2_ob.GetComponent<RectTransform>();
        player_hp2_ob = GameObject.Find("player_hp2");
        player_hp2_retr = player_hp2_ob.GetComponent<RectTransform>();
        // Resets the shared defence points to 10000, the same constant Update divides by, so the
        // gauge starts at full width 1.
        static_number.def_point = 10000f;
        //壁
        kabe_setumei(sakusei_shurui);
    }

    /// <summary>
    /// For example, if 58 frames pass before Time.time reaches nexttime, the text shows "FPS:58",
    /// the count restarts, and the next readout is one second later.
    /// </summary>
    void FPS_count(){
        framecount += 1;
        if(Time.time >= nexttime){
        FPS_txt.text = "FPS:" + framecount;
        framecount = 0;
        nexttime += 1;
      }
    }

    /// <summary>
    /// Places the view according to camera_mode and then calls the matching movement routine.
    /// Movement is therefore read only through here, and only while static_number.shouri is 0.
    /// </summary>
    void camera_ichi()
    {
        // Once static_number.shouri is nonzero, the camera freezes and keyboard movement stops.
        if(static_number.shouri ==0){
        if (camera_mode == 0)
        {
            this_tr.eulerAngles = new Vector3(30f, 0f, 0f);
            // Scrolling up returns a positive axis value, which lowers kakudai and brings the
            // camera closer.
            kakudai -= Input.GetAxisRaw("Mouse ScrollWheel");
            if (kakudai < 0.7f)
            {
                kakudai = 0.7f;
            }
            else if(kakudai>1.0f)
            {
                kakudai = 1.0f;
            }
            // The x position is fixed at 10, so this mode does not follow the player. With kakudai
            // 1 the camera sits at (10, 12, -15); with kakudai 0.7 it sits at (10, 8.7, -10.5).
            this_tr.position = new Vector3(10f, 1 + 11 * kakudai, -15f * kakudai);
            // Modes 0 and 2 move the player in world directions.
            idou();
        }

        else if (camera_mode == 1)
        {
            // As in the other modes, scrolling up zooms in by lowering the factor.
            kakudai3 -= Input.GetAxisRaw("Mouse ScrollWheel");
            if (kakudai3 < 0f)
            {
                kakudai3 = 0f;
            }
            else if (kakudai3 > 1.5f)
            {
                kakudai3 = 1.5f;
            }
            // Mouse look only applies while the cursor is locked, which Left Alt toggles in
            // Update.
            if (Screen.lockCursor)
            {
                // Moving the mouse up lowers houkou_tate, and the clamp keeps the view within 45
                // degrees above or below level.
                houkou_tate -= Input.GetAxis("Mouse Y");
                if (houkou_tate < -45f)
                {
                    houkou_tate = -45f;
                }
                else if (houkou_tate > 45f)
                {
                    houkou_tate = 45f;
                }
                // Yaw uses three times the mouse x sensitivity and has no clamp.
                houkou_yoko -= 3f * Input.GetAxis("Mouse X");
            }
            // A y angle of 90 minus the yaw makes the camera look along (cos yaw, sin yaw) in the
            // x-z plane. This matches player_muki, where 0 points to +x and 90 points to +z; the
            // 15-degree base pitch tilts the view down.
            this_tr.eulerAngles = new Vector3(15+houkou_tate, -houkou_yoko + 90f, 0f);
            // The camera sits 3·kakudai3 units behind the player along the look direction, raised
            // by 1 + 0.8·kakudai3. For yaw 0, pitch 0 and kakudai3 1, that is the player position
            // plus (-3, 1.8, 0), looking toward +x.
            this_tr.position = new Vector3(player_tr.position.x - kakudai3*3f*Mathf.Cos(houkou_yoko/180*Mathf.PI)*Mathf.Cos(houkou_tate / 180 * Mathf.PI), player_tr.position.y +1f +   0.8f*kakudai3 +kakudai3*3f * Mathf.Sin(houkou_tate / 180 * Mathf.PI), player_tr.position.z - kakudai3 * 3f * Mathf.Sin(houkou_yoko / 180 * Mathf.PI) *Mathf.Cos(houkou_tate / 180 * Mathf.PI));
            // In mode 1, movement is relative to the camera yaw.
            idou_camera_1();
        }

        else if (camera_mode == 2)
        {
            // Same tilt as mode 0, but the camera follows the player.
            this_tr.eulerAngles = new Vector3(30f,0f, 0f);
            kakudai2 -= Input.GetAxisRaw("Mouse ScrollWheel");
            if (kakudai2 < 0.3f)
            {
                kakudai2 = 0.3f;
            }
            else if (kakudai2 > 1f)
            {
                kakudai2 = 1f;
            }
            // It follows the player's x and height, but z is an absolute -15·kakudai2 rather than
            // an offset from the player.
            this_tr.position = new Vector3(player_tr.position.x, player_tr.position.y + 11*kakudai2, -15f * kakudai2);
            idou();
        }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A player who falls below y -2 is moved back to y 8, keeping x, z and current velocity.
        if(player_tr.position.y<-2){
          player_tr.position=new Vector3(player_tr.position.x,8,player_tr.position.z);
        }
        //HP
        if (static_number.def_point > 0)
        {
            // For example, a def_point of 2500 gives a gauge x scale of 0.25.
            defence_gage2_retr.localScale = new Vector3(static_number.def_point / 10000, 1f, 1f);
        }

        else
        {
            defence_gage2_retr.localScale = new Vector3(0f, 1f, 1f);
            // This sets only this class's shouri field; every input gate here checks
            // static_number.shouri instead.
            shouri = -1;
        }

        //shoukandelay
        if (shoukan_delay > 0)
        {
            // Trace from 30: each frame subtracts one, and when the value reaches 1 the next check
            // clears it to 0 and resets the "shoukan" animation. Movement and placement stay
            // blocked for those 29 frames.
            shoukan_delay -= 1;
        }
        if (shoukan_delay == 1)
        {
            shoukan_delay = 0;
            // Returns player2's animator from the summon pose.
            player2_anime.SetInteger("shoukan", 0);
        }
        if (static_number.shouri == 0)
        {
            //スクリーンロック alt
            if (Input.GetKeyDown(KeyCode.LeftAlt))
            {
                // Left Alt toggles cursor lock, which enables or disables mouse look in camera
                // mode 1.
                if (Screen.lockCursor == false)
                {
                    Screen.lockCursor = true;
                }
                else
                {
                    Screen.lockCursor = false;
                }
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                // A jump is allowed only when vertical speed is under 0.1 in either direction,
                // which is treated as standing.
                if (Mathf.Abs(player_ri.velocity.y) < 0.1f)
                {
                    jump_flag = true;
                    // VelocityChange adds 6 units per second upward regardless of mass.
                    player_ri.AddForce(6f * new Vector3(0f,1f,0f), ForceMode.VelocityChange);
                }
            }
        }
        //減速
        gensoku_count += 1;
        // Horizontal damping runs once gensoku_count passes 10, which is every 11 frames while no
        // jump has just started.
        if (jump_flag == false && gensoku_count > 10)
        {
            // Halves x and z velocity and leaves vertical speed untouched, so this caps walking
            // speed without affecting jumps or falls.
            player_ri.velocity = new Vector3(player_ri.velocity.x / 2f, player_ri.velocity.y, player_ri.velocity.z / 2f);
            gensoku_count = 0;
        }
        else
        {
            // Clears jump_flag, so on the frame a jump starts the halving is skipped. The count is
            // not reset, so if it is already above 10, halving happens on the next frame.
            jump_flag = false;
        }
        // Camera and movement run before the mode keys below, so a new mode takes effect on the
        // next frame.
        camera_ichi();
        //カメラのタイプ
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Leaving orbit mode copies the camera yaw into the walking direction, so the target
            // cell stays where the player was looking.
            player_muki = houkou_yoko;
            camera_mode = 0;
        }

        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            // Entering orbit mode starts the camera behind the player's current facing.
            houkou_yoko = player_muki;
            camera_mode = 1;
        }

        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            player_muki = houkou_yoko;
            camera_mode = 2;
        }
        FPS_count();
        // Runs after camera_ichi, so the target cell uses this frame's position and angles.
        targetcube_ichi();
        if (static_number.shouri == 0)
        {
            //クリック判定
            if (Input.GetMouseButtonDown(0))
            {

                //プレイヤーとマウスの距離算出処理
                player_screen_x = camera_camera.WorldToScreenPoint(player_tr.position).x;
                // player_cursor_kyori is the pixel distance between the player's screen point and
                // the cursor; Mathf.Abs has no effect on a square root.
                player_screen_y = camera_camera.WorldToScreenPoint(player_tr.position).y;
                player_cursor_kyori = Mathf.Abs(Mathf.Sqrt(Mathf.Pow(player_screen_x - Input.mousePosition.x, 2) + Mathf.Pow(player_screen_y - Input.mousePosition.y, 2)));
                // Placement only happens when the cursor is below 680 and left of 850 in screen
                // pixels.
                if (Input.mousePosition.y < 680f)
                {
                    if (Input.mousePosition.x < 850f)
                    {
                        // No placement while a summon animation is running.
                        if (shoukan_delay == 0)
                        {
                            kabe_sakusei();
                        }
                    }
                }
                //マウスの位置が一定範囲内の時のみ作成可能。
            }

            if (Input.GetMouseButtonDown(1))
            {
                // A right click moves remove_target to the current target cell, whether or not it
                // is inside the field.
                remove_target_tr.position = new Vector3(target_x, target_y, target_z);
            }
        }
    }

    //共通処理、兵隊を作成する。 
    void mikata_sakusei()
    {
        // Spawns a unit at the target cube with no cost, no type and no y or occupancy check; x
        // must be 1–19 and z 1–5.
        if (0 < target_x && target_x < 20 && 0 < target_z && target_z < 6)
        {
            mikata_sakusei_kari = Instantiate(mikata_ob, targetcube_tr.position, Quaternion.identity) as GameObject;
        }
    }
    /// <summary>
    /// Validates the target cell for the active type and passes it to kabe_sakusei2, which charges
    /// money and spawns.
    /// </summary>
    void kabe_sakusei()
    {
        if (sakusei_shurui < 101)
        {
            // Units need an in-bounds cell that holds no wall, and have no support rule.
            if (0 < target_x && target_x < 20 && 0 < target_z && target_z < 6 && 0 < target_y && target_y < 6)
            {
                if (kabejoukyou[target_x, target_y, target_z] == 0)
                {
                    kabe_sakusei2();
                }
            }
        }
        else if (sakusei_shurui >= 101 && 0 < target_x && target_x < 20 && 0 < target_z && target_z < 6 && 0 < target_y && target_y < 6)
        {
            // Walls additionally need either the bottom layer or a neighbouring wall.
            if (kabejoukyou[target_x, target_y, target_z] == 0)
            {
                // Layer 1 is always allowed, so walls can start from the floor.
                if (target_y == 1)
                {
                    kabe_sakusei2();
                }

                else if (target_y < 6)
                {
                    // Requires one of the six face neighbours to hold a wall. Bounds keep the
                    // indices valid: x ± 1 stays within 0–20 and y or z ± 1 stays within 0–6.
                    if (kabejoukyou[target_x, target_y - 1, target_z] == 1 || kabejoukyou[target_x - 1, target_y, target_z] == 1 || kabejoukyou[target_x, target_y, target_z - 1] == 1 || kabejoukyou[target_x + 1, target_y, target_z] == 1 || kabejoukyou[target_x, target_y, target_z + 1] == 1 || kabejoukyou[target_x, target_y + 1, target_z] == 1)
                    {
                        kabe_sakusei2();
                    }
                }
            }
            else
            {
                // An occupied cell plays the error sound; a cell that is unsupported or outside
                // the field does nothing.
                audio3_as.PlayOneShot(Findgameobject.cursor20C);
            }
        }
    }

    /// <summary>
    /// Spawns a unit of the given type just above the target cube and then refreshes the
    /// description.
    /// </summary>
    void kabe_sakusei3(int kabe_sakusei3_shurui)
    {
        // The unit is lifted 0.2 above the cell centre, unlike walls, which spawn exactly at the
        // cube.
        mikata_sakusei_kari = Instantiate(mikata_ob, new Vector3(targetcube_tr.position.x, targetcube_tr.position.y + 0.2f, targetcube_tr.position.z), Quaternion.identity) as GameObject;
        mikata_sakusei_control_kari = mikata_sakusei_kari.GetComponent<mikata_control>();
        // The type id is handed to mikata_control through its mikata_shurui field.
        mikata_sakusei_control_kari.mikata_shurui = kabe_sakusei3_shurui;
        // The count was already incremented by the caller, so the text shows the price of the next
        // unit.
        mikata_setumei(kabe_sakusei3_shurui);
    }

    /// <summary>
    /// Turns player2 toward the cell, charges static_number.sikin for the active type, spawns
    /// through kabe_sakusei4 or kabe_sakusei5, and then always leaves a hikari copy at the cell.
    /// </summary>
    void kabe_sakusei2()
    {
        // The angle comes from atan(dz/dx) in degrees and is negated for Unity's clockwise yaw. A
        // target at dx 1, dz 1 gives -45; at dx -1, dz 1, atan gives -45 and the else branch gives
        // 180 + 45 = 225. This is the same facing idou2 would set for a direction of 135.
        if (targetcube_tr.position.x - player2_tr.position.x > 0f)
        {
            player2_tr.localEulerAngles = new Vector3(0f, (-Mathf.Rad2Deg * 1f * Mathf.Atan((targetcube_tr.position.z - (player2_tr.position.z)) / (targetcube_tr.position.x - (player2_tr.position.x)))), 0f);
        }

        else
        {
            player2_tr.localEulerAngles = new Vector3(0f, 180 - (Mathf.Rad2Deg * 1f * Mathf.Atan((targetcube_tr.position.z - (player2_tr.position.z)) / (targetcube_tr.position.x - (player2_tr.position.x)))), 0f);
        }
        // Unit branch. Each id has its own cost, rate and count in static_number, and the blocks
        // differ only in those fields.
        if (sakusei_shurui < 101)
        {
            if (sakusei_shurui == 1)
            {
                // The price is cost × rate^count, truncated to int and computed identically for
                // the check and the charge. For example, a cost of 100 with rate 1.2 and count 2
                // costs 144.
                if (static_number.sikin >= (int)((static_number.mikata_cost_1) * (Mathf.Pow(static_number.bairitu1, static_number.mikata_kazu_1))))
                {
                    // Money is deducted before the count rises, so this purchase pays the current
                    // price and the next one pays the higher price.
                    static_number.sikin -= (int)((static_number.mikata_cost_1) * (Mathf.Pow(static_number.bairitu1, static_number.mikata_kazu_1)));
                    static_number.mikata_kazu_1 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    // Not enough money plays the error sound and spawns nothing.
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 2)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_2) * (Mathf.Pow(static_number.bairitu2, static_number.mikata_kazu_2))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_2) * (Mathf.Pow(static_number.bairitu2, static_number.mikata_kazu_2)));
                    static_number.mikata_kazu_2 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 3)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_3) * (Mathf.Pow(static_number.bairitu3, static_number.mikata_kazu_3))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_3) * (Mathf.Pow(static_number.bairitu3, static_number.mikata_kazu_3)));
                    static_number.mikata_kazu_3 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 4)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_4) * (Mathf.Pow(static_number.bairitu4, static_number.mikata_kazu_4))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_4) * (Mathf.Pow(static_number.bairitu4, static_number.mikata_kazu_4)));
                    static_number.mikata_kazu_4 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 5)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_5) * (Mathf.Pow(static_number.bairitu5, static_number.mikata_kazu_5))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_5) * (Mathf.Pow(static_number.bairitu5, static_number.mikata_kazu_5)));
                    static_number.mikata_kazu_5 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 11)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_11) * (Mathf.Pow(static_number.bairitu11, static_number.mikata_kazu_11))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_11) * (Mathf.Pow(static_number.bairitu11, static_number.mikata_kazu_11)));
                    static_number.mikata_kazu_11 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 12)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_12) * (Mathf.Pow(static_number.bairitu12, static_number.mikata_kazu_12))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_12) * (Mathf.Pow(static_number.bairitu12, static_number.mikata_kazu_12)));
                    static_number.mikata_kazu_12 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 13)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_13) * (Mathf.Pow(static_number.bairitu13, static_number.mikata_kazu_13))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_13) * (Mathf.Pow(static_number.bairitu13, static_number.mikata_kazu_13)));
                    static_number.mikata_kazu_13 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 14)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_14) * (Mathf.Pow(static_number.bairitu14, static_number.mikata_kazu_14))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_14) * (Mathf.Pow(static_number.bairitu14, static_number.mikata_kazu_14)));
                    static_number.mikata_kazu_14 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 15)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_15) * (Mathf.Pow(static_number.bairitu15, static_number.mikata_kazu_15))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_15) * (Mathf.Pow(static_number.bairitu15, static_number.mikata_kazu_15)));
                    static_number.mikata_kazu_15 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 21)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_21) * (Mathf.Pow(static_number.bairitu21, static_number.mikata_kazu_21))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_21) * (Mathf.Pow(static_number.bairitu21, static_number.mikata_kazu_21)));
                    static_number.mikata_kazu_21 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 22)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_22) * (Mathf.Pow(static_number.bairitu22, static_number.mikata_kazu_22))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_22) * (Mathf.Pow(static_number.bairitu22, static_number.mikata_kazu_22)));
                    static_number.mikata_kazu_22 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 23)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_23) * (Mathf.Pow(static_number.bairitu23, static_number.mikata_kazu_23))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_23) * (Mathf.Pow(static_number.bairitu23, static_number.mikata_kazu_23)));
                    static_number.mikata_kazu_23 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 24)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_24) * (Mathf.Pow(static_number.bairitu24, static_number.mikata_kazu_24))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_24) * (Mathf.Pow(static_number.bairitu24, static_number.mikata_kazu_24)));
                    static_number.mikata_kazu_24 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 25)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_25) * (Mathf.Pow(static_number.bairitu25, static_number.mikata_kazu_25))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_25) * (Mathf.Pow(static_number.bairitu25, static_number.mikata_kazu_25)));
                    static_number.mikata_kazu_25 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 31)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_31) * (Mathf.Pow(static_number.bairitu31, static_number.mikata_kazu_31))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_31) * (Mathf.Pow(static_number.bairitu31, static_number.mikata_kazu_31)));
                    static_number.mikata_kazu_31 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 32)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_32) * (Mathf.Pow(static_number.bairitu32, static_number.mikata_kazu_32))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_32) * (Mathf.Pow(static_number.bairitu32, static_number.mikata_kazu_32)));
                    static_number.mikata_kazu_32 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 33)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_33) * (Mathf.Pow(static_number.bairitu33, static_number.mikata_kazu_33))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_33) * (Mathf.Pow(static_number.bairitu33, static_number.mikata_kazu_33)));
                    static_number.mikata_kazu_33 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 34)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_34) * (Mathf.Pow(static_number.bairitu34, static_number.mikata_kazu_34))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_34) * (Mathf.Pow(static_number.bairitu34, static_number.mikata_kazu_34)));
                    static_number.mikata_kazu_34 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }

            else if (sakusei_shurui == 35)
            {
                if (static_number.sikin >= (int)((static_number.mikata_cost_35) * (Mathf.Pow(static_number.bairitu35, static_number.mikata_kazu_35))))
                {
                    static_number.sikin -= (int)((static_number.mikata_cost_35) * (Mathf.Pow(static_number.bairitu35, static_number.mikata_kazu_35)));
                    static_number.mikata_kazu_35 += 1;
                    kabe_sakusei4(sakusei_shurui);
                }
                else
                {
                    audio3_as.PlayOneShot(Findgameobject.cursor20C);
                }
            }
        }

        // Wall branch. Ids 101–105 cannot match the unit branch above, so at most one purchase
        // happens per call.
        if (sakusei_shurui == 101)
        {
            // Same price formula, using the wall cost, rate and count fields.
            if (static_number.sikin >= (int)((static_number.kabe_cost_1) * (Mathf.Pow(static_number.kabe_bairitu1, static_number.kabe_kazu_1))))
            {
                static_number.sikin -= (int)((static_number.kabe_cost_1) * (Mathf.Pow(static_number.kabe_bairitu1, static_number.kabe_kazu_1)));
                static_number.kabe_kazu_1 += 1;
                // kabe_sakusei5 also records the wall in kabejoukyou.
                kabe_sakusei5(sakusei_shurui);
            }
            else
            {
                audio3_as.PlayOneShot(Findgameobject.cursor20C);
            }
        }

        else if (sakusei_shurui == 102)
        {
            if (static_number.sikin >= (int)((static_number.kabe_cost_2) * (Mathf.Pow(static_number.kabe_bairitu2, static_number.kabe_kazu_2))))
            {
                static_number.sikin -= (int)((static_number.kabe_cost_2) * (Mathf.Pow(static_number.kabe_bairitu2, static_number.kabe_kazu_2)));
                static_number.kabe_kazu_2 += 1;
                kabe_sakusei5(sakusei_shurui);
            }
            else
            {
                audio3_as.PlayOneShot(Findgameobject.cursor20C);
            }
        }

        else if (sakusei_shurui == 103)
        {
            if (static_number.sikin >= (int)((static_number.kabe_cost_3) * (Mathf.Pow(static_number.kabe_bairitu3, static_number.kabe_kazu_3))))
            {
                static_number.sikin -= (int)((static_number.kabe_cost_3) * (Mathf.Pow(static_number.kabe_bairitu3, static_number.kabe_kazu_3)));
                static_number.kabe_kazu_3 += 1;
                kabe_sakusei5(sakusei_shurui);
            }
            else
            {
                audio3_as.PlayOneShot(Findgameobject.cursor20C);
            }
        }

        else if (sakusei_shurui == 104)
        {
            if (static_number.sikin >= (int)((static_number.kabe_cost_4) * (Mathf.Pow(static_number.kabe_bairitu4, static_number.kabe_kazu_4))))
            {
                static_number.sikin -= (int)((static_number.kabe_cost_4) * (Mathf.Pow(static_number.kabe_bairitu4, static_number.kabe_kazu_4)));
                static_number.kabe_kazu_4 += 1;
                kabe_sakusei5(sakusei_shurui);
            }
            else
            {
                audio3_as.PlayOneShot(Findgameobject.cursor20C);
            }
        }

        else if (sakusei_shurui == 105)
        {
            if (static_number.sikin >= (int)((static_number.kabe_cost_5) * (Mathf.Pow(static_number.kabe_bairitu5, static_number.kabe_kazu_5))))
            {
                static_number.sikin -= (int)((static_number.kabe_cost_5) * (Mathf.Pow(static_number.kabe_bairitu5, static_number.kabe_kazu_5)));
                static_number.kabe_kazu_5 += 1;
                kabe_sakusei5(sakusei_shurui);
            }
            else
            {
                audio3_as.PlayOneShot(Findgameobject.cursor20C);
            }
        }

        // Runs after every branch, including failed purchases and ids that match no branch.
        hikari_kari_ob = Instantiate(hikari_ob, new Vector3(targetcube_tr.position.x, targetcube_tr.position.y, targetcube_tr.position.z), Quaternion.identity) as GameObject;
        hikari_kari_sc = hikari_kari_ob.GetComponent<easy_control>();

        // Only the copy gets destroy_flag; the template in the scene stays unchanged.
        hikari_kari_sc.destroy_flag = true;
    }

    /// <summary>
    /// Shared spawn step for units: play the sound, spawn, then start the 30-frame summon lock.
    /// </summary>
    void kabe_sakusei4(int number)
    {
        audio3_as.PlayOneShot(Findgameobject.power11C);
        kabe_sakusei3(number);
        // Setting "shoukan" to 1 starts the summon animation, which Update resets when the delay
        // ends.
        player2_anime.SetInteger("shoukan", 1);
        shoukan_delay = 30;
    }

    /// <summary>
    /// Shared spawn step for walls: play the sound, start the summon lock, instantiate the wall,
    /// and register it in the grid.
    /// </summary>
    void kabe_sakusei5(int number)
    {
        audio3_as.PlayOneShot(Findgameobject.power11C);
        player2_anime.SetInteger("shoukan", 1);
        shoukan_delay = 30;
        // The wall is placed exactly on the target cube, which targetcube_ichi only puts on
        // integer in-bounds cells.
        mikata_sakusei_kari = Instantiate(kabe_ob, targetcube_tr.position, Quaternion.identity) as GameObject;
        kabe_kari_control_sc = mikata_sakusei_kari.GetComponent<kabe_control>();
        // The wall receives its own grid coordinates through ichi_x, ichi_y and ichi_z.
        kabe_kari_control_sc.ichi_x = target_x;
        kabe_kari_control_sc.ichi_y = target_y;
        kabe_kari_control_sc.ichi_z = target_z;
        // Marks the cell as occupied. This class never sets an entry back to 0, but the array is
        // public.
        kabejoukyou[target_x, target_y, target_z] = 1;
        kabe_kari_control_sc.kabe_shurui = number;
        // The wall count was incremented before this call, so the text shows the next wall's
        // price.
        kabe_setumei(number);
    }

    /// <summary>
    /// This picks the cell one unit ahead of the player. Mode 0 uses the walking direction, with y
    /// rounded from just below the feet. Mode 1 uses the camera yaw and pitch, and a pitch offset
    /// of 15 degrees matches the camera tilt. Mode 2 moves with the same keys as mode 0 and uses
    /// its rule.
    /// </summary>
    void targetcube_ichi()
    {
        if (camera_mode == 0 || camera_mode == 2)
        {
            // For example, a player at (5, 1.1, 3) with player_muki 0 gets the cell x = round(6) =
            // 6, y = round(0.95) = 1, z = 3.
            target_x = Mathf.RoundToInt(player_tr.position.x + 1f * Mathf.Cos(player_muki * Mathf.PI / 180));
            // Subtracting 0.15 keeps a slightly raised player on the layer they stand on; 1.6
            // rounds to 1 rather than 2.
            target_y = Mathf.RoundToInt(player_tr.position.y - 0.15f);
            target_z = Mathf.RoundToInt(player_tr.position.z + 1 * Mathf.Sin(player_muki * Mathf.PI / 180));
        }
        else if (camera_mode == 1)
        {
            // The horizontal step shrinks by cos(pitch), so looking steeply up or down selects a
            // cell closer below or above the player.
            target_x = Mathf.RoundToInt(player_tr.position.x + 1f * Mathf.Cos(houkou_yoko / 180 * Mathf.PI) * Mathf.Cos((houkou_tate) / 180 * Mathf.PI));
            // Looking 15 degrees down (houkou_tate 0) takes sin(15°) ≈ 0.26 off y before rounding.
            target_y = Mathf.RoundToInt(player_tr.position.y - 1f * Mathf.Sin(((houkou_tate + 15f)) / 180 * Mathf.PI));
            target_z = Mathf.RoundToInt(player_tr.position.z + 1 * Mathf.Sin(houkou_yoko / 180 * Mathf.PI) * Mathf.Cos(houkou_tate / 180 * Mathf.PI));
        }
        // Only in-bounds cells show the marker.
        if (0 < target_x && target_x < 20 && 0 < target_z && target_z < 6 && 0 < target_y && target_y < 6)
        {
            targetcube_tr.position = new Vector3(target_x, target_y, target_z);
        }
        else
        {
            // Otherwise the marker is parked at y -2, 1.5 units ahead in player_muki. target_x,
            // target_y and target_z keep their out-of-range values, which kabe_sakusei rejects.
            targetcube_tr.position = new Vector3(Mathf.RoundToInt(player_tr.position.x + 1.5f * Mathf.Cos(player_muki * Mathf.PI / 180)), -2f, Mathf.RoundToInt(player_tr.position.z + 1.5f * Mathf.Sin(player_muki * Mathf.PI / 180)));
        }
    }

    /// <summary>
    /// Picks a floor cell 1.5 units ahead in player_muki, clamps only x to at least 1, and leaves
    /// target_y unchanged; this class never calls it.
    /// </summary>
    void targetcube_ichi2()
    {
        target_x = Mathf.RoundToInt(player_tr.position.x + 1.5f * Mathf.Cos(player_muki * Mathf.PI / 180));
        target_z = Mathf.RoundToInt(player_tr.position.z + 1.5f * Mathf.Sin(player_muki * Mathf.PI / 180));
        if (target_x < 1)
        {
            target_x = 1;
        }
        targetcube_tr.position = new Vector3(target_x, 1, target_z);
    }

    void idou()
    {
        // Keys map to angles in degrees from +x toward +z: d 0, d+w 45, w 90, w+a 135, a 180, a+s
        // 225, s 270, d+s 315.
        if (shoukan_delay == 0)
        {
            //各方向
            if (Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou2(0);
            }

            else if (Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou2(45f);
            }

            else if (!Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou2(90f);
            }

            else if (!Input.GetKey("d") && Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou2(135f);
            }

            else if (!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou2(180f);
            }

            else if (!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && Input.GetKey("s"))
            {
                idou2(225f);
            }

            else if (!Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s"))
            {
                idou2(270f);
            }

            else if (Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s"))
            {
                idou2(315f);
            }

            else
            {
                // Any other combination, including no keys, opposite keys or three keys, applies
                // no force and stops the run animation; the periodic halving then slows the
                // player.
                player2_anime.SetInteger("hasiru", 0);
            }
        }
    }

    /// <summary>
    /// Stores the direction as the player's facing, pushes the Rigidbody that way and turns player2
    /// to match.
    /// </summary>
    void idou2(float player_muki_a)
    {
        player_muki = player_muki_a;
        // Adds 0.3 units per second of velocity every frame. Together with halving every 11
        // frames, speed settles where (v + 3.3) / 2 = v, so about 3.3 after each halving and about
        // 6.6 just before it, before friction.
        player_ri.AddForce(idou_sokudo * new Vector3(Mathf.Cos(Mathf.PI * player_muki_a / 180), 0, Mathf.Sin(Mathf.PI * player_muki_a / 180)), ForceMode.VelocityChange);
        // Negated because Unity's positive yaw turns clockwise seen from above, while player_muki
        // counts from +x toward +z.
        player2_tr.localEulerAngles = new Vector3(0, -player_muki_a, 0);
        player2_anime.SetInteger("hasiru", 1);
    }

    void idou_camera_1()
    {
        // Same key combinations as idou, but the angles are offsets from the camera yaw: w 0, a
        // 90, s 180, d -90.
        if (shoukan_delay == 0)
        {
            //各方向
            if (Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou_camera_1_2(-90f);
            }

            else if (Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou_camera_1_2(-45f);
            }

            else if (!Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou_camera_1_2(0f);
            }

            else if (!Input.GetKey("d") && Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou_camera_1_2(45f);
            }

            else if (!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s"))
            {
                idou_camera_1_2(90f);
            }

            else if (!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && Input.GetKey("s"))
            {
                idou_camera_1_2(135f);
            }

            else if (!Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s"))
            {
                idou_camera_1_2(180f);
            }

            else if (Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s"))
            {
                idou_camera_1_2(225f);
            }

            else
            {
                // With no valid combination, there is no force and the run animation stops.
                player2_anime.SetInteger("hasiru", 0);
            }
        }
    }

    void idou_camera_1_2(float player_muki_a)
    {
        // player_muki becomes an absolute angle, so targetcube_ichi and a later switch to mode 0
        // or 2 use the direction actually walked.
        player_muki = houkou_yoko + player_muki_a;
        // The same 0.3 velocity change per frame as idou2, applied along the combined angle.
        player_ri.AddForce(idou_sokudo * new Vector3(Mathf.Cos(Mathf.PI * player_muki / 180), 0, Mathf.Sin(Mathf.PI * player_muki / 180)), ForceMode.VelocityChange);
        player2_tr.localEulerAngles = new Vector3(0, -player_muki, 0);
        player2_anime.SetInteger("hasiru", 1);
    }

    //攻撃タイプ及び設置物
    void one_way()
    {
        // Each of these parameterless setters changes the type id read by kabe_sakusei and
        // kabe_sakusei2, then shows that unit's description and current price.
        sakusei_shurui = 1;
        mikata_setumei(1);
    }

    void three_way()
    {
        sakusei_shurui = 2;
        mikata_setumei(2);
    }

    void five_way()
    {
        sakusei_shurui = 3;
        mikata_setumei(3);
    }

    void nine_way()
    {
        sakusei_shurui = 4;
        mikata_setumei(4);
    }

    void rensha()
    {
        sakusei_shurui = 5;
        mikata_setumei(5);
    }

    void nerai()
    {
        // Ids jump from 5 to 11, from 15 to 21 and from 25 to 31; only the ids listed in
        // kabe_sakusei2 can be bought.
        sakusei_shurui = 11;
        mikata_setumei(11);
    }

    void snipe()
    {
        sakusei_shurui = 12;
        mikata_setumei(12);
    }

    void yuudou()
    {
        sakusei_shurui = 13;
        mikata_setumei(13);
    }

    void yuudou_3way()
    {
        sakusei_shurui = 14;
        mikata_setumei(14);
    }

    void yuudou_bakugeki()
    {
        sakusei_shurui = 15;
        mikata_setumei(15);
    }

    void taikyuu()
    {
        sakusei_shurui = 21;
        mikata_setumei(21);
    }

    void tate()
    {
        sakusei_shurui = 22;
        mikata_setumei(22);
    }

    void sakusei_shurui_23()
    {
        sakusei_shurui = 23;
        mikata_setumei(23);
    }

    void sakusei_shurui_24()
    {
        sakusei_shurui = 24;
        mikata_setumei(24);
    }

    void sakusei_shurui_25()
    {
        sakusei_shurui = 25;
        mikata_setumei(25);
    }

    void sakusei_shurui_31()
    {
        sakusei_shurui = 31;
        mikata_setumei(31);
    }

    void sakusei_shurui_32()
    {
        sakusei_shurui = 32;
        mikata_setumei(32);
    }

    void sakusei_shurui_33()
    {
        sakusei_shurui = 33;
        mikata_setumei(33);
    }

    void sakusei_shurui_34()
    {
        sakusei_shurui = 34;
        mikata_setumei(34);
    }

    void sakusei_shurui_35()
    {
        sakusei_shurui = 35;
        mikata_setumei(35);
    }

    void kabe_1()
    {
        // The wall setters use ids 101–105, which kabe_sakusei routes through the support rule.
        sakusei_shurui = 101;
        kabe_setumei(101);
    }

    void kabe_2()
    {
        sakusei_shurui = 102;
        kabe_setumei(102);
    }

    void kabe_3()
    {
        sakusei_shurui = 103;
        kabe_setumei(103);
    }

    void kabe_4()
    {
        sakusei_shurui = 104;
        kabe_setumei(104);
    }

    void kabe_5()
    {
        sakusei_shurui = 105;
        kabe_setumei(105);
    }

    //ichiran
    void bakuha_ichiran_hyouji()
    {
        // All panels are hidden before the chosen one is shown, so at most one panel is visible.
        ichiran_shokika();
        bakuha_ichiran_retr.anchoredPosition = new Vector2(0f, 0f);
    }

    void bougyo_ichiran_hyouji()
    {
        ichiran_shokika();
        bougyo_ichiran_retr.anchoredPosition = new Vector2(0f, 0f);
    }

    void yuudou_ichiran_hyouji()
    {
        ichiran_shokika();
        yuudou_ichiran_retr.anchoredPosition = new Vector2(0f, 0f);
    }

    void tama_ichiran_hyouji()
    {
        ichiran_shokika();
        tama_ichiran_retr.anchoredPosition = new Vector2(0f, 0f);
    }

    void kabe_ichiran_hyouji()
    {
        ichiran_shokika();
        kabe_ichiran_retr.anchoredPosition = new Vector2(0f, 0f);
    }

    void ichiran_shokika()
    {
        // y -1000 moves each panel below its anchor; the panels stay active.
        yuudou_ichiran_retr.anchoredPosition = new Vector2(0f, -1000f);
        tama_ichiran_retr.anchoredPosition = new Vector2(0f, -1000f);
        kabe_ichiran_retr.anchoredPosition = new Vector2(0f, -1000f);
        bougyo_ichiran_retr.anchoredPosition = new Vector2(0f, -1000f);
        bakuha_ichiran_retr.anchoredPosition = new Vector2(0f, -1000f);
    }

    // 味方の説明文の表示
    public void mikata_setumei(int number)
    {
        // Shows the name, the price from the same formula kabe_sakusei2 charges, and a
        // description. An id that matches no branch leaves the previous text in place.
        if (number == 1)
        {
            window_moji_txt.text = "1way兵\nコスト:" + (int)(static_number.mikata_cost_1 * Mathf.Pow(static_number.bairitu1, static_number.mikata_kazu_1)) + "\n\nただまっすぐに弾を撃つ兵。\nコストが低く、\n攻撃頻度も高い。";
        }

        else if (number == 2)
        {
            window_moji_txt.text = "3way兵\nコスト:" + (int)(static_number.mikata_cost_2 * Mathf.Pow(static_number.bairitu2, static_number.mikata_kazu_2)) + "\n\n3way弾を撃つ兵。\nある程度横への\n攻撃が可能。";
        }

        else if (number == 3)
        {
            window_moji_txt.text = "5way兵\nコスト:" + (int)(static_number.mikata_cost_3 * Mathf.Pow(static_number.bairitu3, static_number.mikata_kazu_3)) + "\n\n5way弾を撃つ兵。\n横方向へ広く\n攻撃が可能。";
        }

        else if (number == 4)
        {
            window_moji_txt.text = "9way兵\nコスト:" + (int)(static_number.mikata_cost_4 * Mathf.Pow(static_number.bairitu4, static_number.mikata_kazu_4)) + "\n\n9way弾を撃つ兵。\n縦、横方向へ\n拡散する攻撃が可能。";
        }

        else if (number == 5)
        {
            // Id 5 reuses the label text of id 2 but reads its own cost fields.
            window_moji_txt.text = "3way兵\nコスト:" + (int)(static_number.mikata_cost_5 * Mathf.Pow(static_number.bairitu5, static_number.mikata_kazu_5)) + "\n\n連射弾を打つ兵。\nやや精度が悪いが、\n正面方向への攻撃は最強。";
        }

        else if (number == 11)
        {
            window_moji_txt.text = "狙い兵\nコスト:" + (int)(static_number.mikata_cost_11 * Mathf.Pow(static_number.bairitu11, static_number.mikata_kazu_11)) + "\n\n一番前の敵を狙い撃つ兵。\n幅広い対応が出来、\nとても便利。";
        }

        else if (number == 12)
        {
            window_moji_txt.text = "スナイパー兵\nコスト:" + (int)(static_number.mikata_cost_12 * Mathf.Pow(static_number.bairitu12, static_number.mikata_kazu_12)) + "\n\n高速の狙い弾を放つ兵。\n高速移動している敵でも\n打ちもらしづらいだろう。";
        }

        else if (number == 13)
        {
            window_moji_txt.text = "誘導兵\nコスト:" + (int)(static_number.mikata_cost_13 * Mathf.Pow(static_number.bairitu13, static_number.mikata_kazu_13)) + "\n\n誘導弾を放つ兵。\n変な動きをする敵にも\n当てやすいはず。";
        }

        else if (number == 14)
        {
            window_moji_txt.text = "3way誘導兵\nコスト:" + (int)(static_number.mikata_cost_14 * Mathf.Pow(static_number.bairitu14, static_number.mikata_kazu_14)) + "\n\n3way連射弾を打つ兵。\n誘導開始まで\n少し時間がかかる。";
        }

        else if (number == 15)
        {
            window_moji_txt.text = "誘爆撃兵\nコスト:" + (int)(static_number.mikata_cost_15 * Mathf.Pow(static_number.bairitu15, static_number.mikata_kazu_15)) + "\n\n上空から敵を狙い撃つ\n誘導爆撃を行う。\n壁に隠れながらの\n運用が可能";
        }

        else if (number == 21)
        {
            window_moji_txt.text = "耐久兵\nコスト:" + (int)(static_number.mikata_cost_21 * Mathf.Pow(static_number.bairitu21, static_number.mikata_kazu_21)) + "\n\nとても耐久力が高い兵。\n攻撃は不可能だが、\n非常に高い防御力を誇る。";
        }

        else if (number == 22)
        {
            window_moji_txt.text = "盾兵\nコスト:" + (int)(static_number.mikata_cost_22 * Mathf.Pow(static_number.bairitu22, static_number.mikata_kazu_22)) + "\n\n攻撃を防ぐ盾を持つ兵。\n盾は40%の確率で\n敵の攻撃を無効化する。";
        }

        else if (number == 23)
        {
            window_moji_txt.text = "結界兵\nコスト:" + (int)(static_number.mikata_cost_23 * Mathf.Pow(static_number.bairitu23, static_number.mikata_kazu_23)) + "\n\n結界を持つ兵。\n結界は敵の攻撃を\n40%に軽減する。";
        }

        else if (number == 24)
        {
            window_moji_txt.text = "反射兵\nコスト:" + (int)(static_number.mikata_cost_24 * Mathf.Pow(static_number.bairitu24, static_number.mikata_kazu_24)) + "\n\n反射盾を持つ兵。\n反射盾は敵の攻撃を\n30%の確率で反射する。";
        }

        else if (number == 25)
        {
            window_moji_txt.text = "回復兵\nコスト:" + (int)(static_number.mikata_cost_25 * Mathf.Pow(static_number.bairitu25, static_number.mikata_kazu_25)) + "\n\n周囲の敵を回復させる兵。\n回復量は\n対象の最大HPに依存。";
        }

        else if (number == 31)
        {
            window_moji_txt.text = "爆破兵\nコスト:" + (int)(static_number.mikata_cost_31 * Mathf.Pow(static_number.bairitu31, static_number.mikata_kazu_31)) + "\n\n爆発する弾を撃つ兵。\n複数の敵を攻撃できるが、\n自爆に注意する必要がある。";
        }

        else if (number == 32)
        {
            window_moji_txt.text = "時限爆破兵\nコスト:" + (int)(static_number.mikata_cost_32 * Mathf.Pow(static_number.bairitu32, static_number.mikata_kazu_32)) + "\n\n時間で爆発する弾を撃つ兵。\n爆破兵より\n使い勝手に優れる。";
        }

        else if (number == 33)
        {
            window_moji_txt.text = "放物爆破兵\nコスト:" + (int)(static_number.mikata_cost_33 * Mathf.Pow(static_number.bairitu33, static_number.mikata_kazu_33)) + "\n\n爆発する放物弾を撃つ兵。\n自爆のリスクが小さく、\n使いやすい。";
        }

        else if (number == 34)
        {
            window_moji_txt.text = "連続爆破兵\nコスト:" + (int)(static_number.mikata_cost_34 * Mathf.Pow(static_number.bairitu34, static_number.mikata_kazu_34)) + "\n\n爆発放物弾を複数撃つ兵。\n一体でもかなりの\n攻撃力を誇る。";
        }

        else if (number == 35)
        {
            // Id 35 reuses the label text of id 34 but reads its own cost fields.
            window_moji_txt.text = "連続爆破兵\nコスト:" + (int)(static_number.mikata_cost_35 * Mathf.Pow(static_number.bairitu35, static_number.mikata_kazu_35)) + "\n\n大爆発する弾を撃つ兵。\n威力も範囲も大きいが\n攻撃速度は遅い。";
        }
    }

    // 壁の説明文の表示
    public void kabe_setumei(int number)
    {
        // Independent ifs rather than else-if; since the ids are distinct, at most one matches,
        // and any other id leaves the text unchanged.
        if (number == 101)
        {
            window_moji_txt.text = "草の壁\nコスト:" + (int)(static_number.kabe_cost_1 * Mathf.Pow(static_number.kabe_bairitu1, static_number.kabe_kazu_1)) + "\n\n草で出来た壁。\n耐久力は皆無。";
        }

        if (number == 102)
        {
            // Each wall id reads its own kabe_cost, kabe_bairitu and kabe_kazu fields, matching
            // the charge in kabe_sakusei2.
            window_moji_txt.text = "土の壁\nコスト:" + (int)(static_number.kabe_cost_2 * Mathf.Pow(static_number.kabe_bairitu2, static_number.kabe_kazu_2)) + "\n\n土で出来た壁。\n耐久力は一般兵と同程度。";
        }
        if (number == 103)
        {
            window_moji_txt.text = "木の壁\nコスト:" + (int)(static_number.kabe_cost_3 * Mathf.Pow(static_number.kabe_bairitu3, static_number.kabe_kazu_3)) + "\n\n木で出来た壁。\n耐久力もそこそこ。";
        }
        if (number == 104)
        {
            window_moji_txt.text = "石の壁\nコスト:" + (int)(static_number.kabe_cost_4 * Mathf.Pow(static_number.kabe_bairitu4, static_number.kabe_kazu_4)) + "\n\n石で出来た壁。\n耐久力は耐久兵に匹敵する。";
        }
        if (number == 105)
        {
            window_moji_txt.text = "鉄の壁\nコスト:" + (int)(static_number.kabe_cost_5 * Mathf.Pow(static_number.kabe_bairitu5, static_number.kabe_kazu_5)) + "\n\n鉄で出来た壁。\n非常に高い耐久力を誇る。";
        }
    }
}
