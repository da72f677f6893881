/*
 * Runs an ending sequence that scrolls the credit roll upward as count grows and swaps the
 * background sprite every 340 counts. It then shows the thank-you panel with a sound and, after a
 * delay, loads the intermission scene on a click.
 */
using UnityEngine;

using UnityEngine.UI;




public class ending_control : MonoBehaviour {

	private GameObject this_ob;

	private GameObject roll_ob;
	private RectTransform roll_retr;

	private GameObject thankyou_ob;
	private RectTransform thankyou_retr;

	public AudioClip freeze09_ac;

	private AudioSource this_as;

	//Spriteのオブジェクト(Inspectorで入れる)
	public Sprite  pic1;
	public Sprite  pic2;
	public Sprite  pic3;
	public Sprite  pic4;
	public Sprite  pic5;

	//変更するImageコンポーネント
	private GameObject haikei_ob;
	private Image
	 haikei_img;

	int count;
	private int haikei_step = 0;
	bool thank;
	int count2;

	void  Start (){
		roll_ob = GameObject.Find("roll");
		roll_retr = roll_ob.GetComponent<RectTransform>();

		thankyou_ob = GameObject.Find("thankyou");
		thankyou_retr = thankyou_ob.GetComponent<RectTransform>();

		this_ob = gameObject;
		// The legacy audio shortcut gets this object's AudioSource.
		this_as = this_ob.audio;

		haikei_ob = GameObject.Find("haikei");
		haikei_img = haikei_ob.GetComponent<Image>();

	}

	void  Update (){
		if(thank == false){
			// Each background stage lasts 340 counts. haikei_step makes sure each sprite swap
			// happens once.
			if(count < 340){

			}else if(count < 340+340){
				if(haikei_step == 0){
					haikei_step = 1;
					haikei_img.sprite = pic2;
				}

			}else if(count < 340+340+340){
				if(haikei_step == 1){
					haikei_step = 2;
					haikei_img.sprite = pic3;
				}

			}else if(count < 340+340+340+340){
				if(haikei_step == 2){
					haikei_step = 3;
					haikei_img.sprite = pic4;
				}

			}else if(count < 340+340+340+340+340){
				if(haikei_step == 3){
					haikei_step = 4;
					haikei_img.sprite = pic5;
				}
			}


			if(count < 340+340+340+340+340){
				// The roll's y position is -400 plus 2 times count, so count 340 puts it at y 280.
				roll_retr.anchoredPosition = new Vector2(-400, -400+count*2);//rec position hadake-tagoto no switch
				if(Input.GetMouseButton (0)){
					// Holding the left mouse button advances the roll four times faster.
					count+=4;
				}else{
					count++;
				}
			}else{
				// This branch runs when count reaches 1700. Since thank then stays true, the sound
				// plays only once.
				thank = true;
				thankyou_retr.anchoredPosition = new Vector2(0, -50);
				this_as.PlayOneShot(freeze09_ac);
			}
		}

		if(thank == true){
			count2++;
			// Clicks are ignored until more than 100 frames after the thank-you panel appears.
			if(count2 > 100){
				if(Input.GetMouseButtonDown (0)){
					Application.LoadLevel("intermission");
				}
			}
		}
	
	}
}
