/*
 * Lobby menu. On the first run it seeds the saved stats, gold, effect flags and level. It then
 * switches among three pages and shows the saved gold. Skill, Ability and Monster each play the
 * click sound, show one page and refresh the gold text. FB opens the page link and, if the reward
 * was never claimed, shows the claim panel; its button adds 1000 gold and sets FB to 1, which
 * keeps the FBGOOD panel hidden on later starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class _08_ButtonControl : MonoBehaviour
{
		public Text Gold;
		public _05_CoundControl CoundControl;
		public GameObject[] PageObj;
		public Image[] GoodCard;
		public Image[] BadCard;
		private int Page;
		public GameObject FBGOOD;
		public GameObject FBGOOD2;

		void Start ()
		{
				// A missing key reads as 0, so this block runs only once, on the first launch.
				if (PlayerPrefs.GetInt ("FirstGame") == 0) {
						PlayerPrefs.SetInt ("FirstGame", 1);
						PlayerPrefs.SetInt ("PlayerAtk", 10);
						PlayerPrefs.SetInt ("PlayerHP", 20);
						PlayerPrefs.SetInt ("PlayerCure", 5);
						PlayerPrefs.SetInt ("PlayerGold", 500);
						PlayerPrefs.SetInt ("FB", 0);
										
						PlayerPrefs.SetInt ("Card04", 0);
						PlayerPrefs.SetInt ("Card05", 0);
						PlayerPrefs.SetInt ("Card06", 0);
						PlayerPrefs.SetInt ("Card07", 0);
						PlayerPrefs.SetInt ("Card08", 0);
						PlayerPrefs.SetInt ("Card09", 0);
						PlayerPrefs.SetInt ("Card10", 0);
						PlayerPrefs.SetInt ("Card11", 0);
						PlayerPrefs.SetInt ("Card12", 0);
						PlayerPrefs.SetInt ("Lv", 0);
						
						PlayerPrefs.SetInt ("FB", 0);



				}
				// Opens on page 2, the monster page.
				Page = 2;
				GoldRe ();
				NowPage ();
				if (PlayerPrefs.GetInt ("FB") == 1) {
						FBGOOD.gameObject.SetActive (false);
				}
		}
	
		void NowPage ()
		{
				for (int a = 0; a < 3; a++) {

						if (a == Page) {
								PageObj [a].gameObject.SetActive (true);
						} else {
								PageObj [a].gameObject.SetActive (false);
						}
				}
		}
	
		public void Skill ()
		{
				CoundControl.PlayVoice (0);
				for (int a = 0; a < 5; a++) {
						// Lights up the first GoodCard images, as many as the saved count, up to
						// five.
						if (PlayerPrefs.GetInt ("GoodCard") > a) {
								GoodCard [a].color = new Color (1, 1, 1, 1);
						}
				}
				Page = 0;
				NowPage ();

				GoldRe ();
		}
		
		public void Ability ()
		{
				CoundControl.PlayVoice (0);
				Page = 1;
				NowPage ();
				GoldRe ();
		}
	
		public void Monster ()
		{
				CoundControl.PlayVoice (0);
				Page = 2;
				NowPage ();
				GoldRe ();
		}
	
		public void FB ()
		{
				CoundControl.PlayVoice (0);
				Application.OpenURL ("https://www.facebook.com/examplegamepage/");

				// Shows the claim panel only while the reward is unclaimed.
				if (PlayerPrefs.GetInt ("FB") == 0) {
						FBGOOD2.gameObject.SetActive (true);
				}
		}

		public void FBGOOD2222222 ()
		{
			CoundControl.AtkVoice (8);

				PlayerPrefs.SetInt ("PlayerGold", PlayerPrefs.GetInt ("PlayerGold") + 1000);
				FBGOOD.gameObject.SetActive (false);
				FBGOOD2.gameObject.SetActive (false);

				PlayerPrefs.SetInt ("FB", 1);
				GoldRe ();
		}
		
		public void GoldRe ()
		{
				Gold.text = "" + PlayerPrefs.GetInt ("PlayerGold");
		}

		public void Exittt(){
				CoundControl.PlayVoice (0);
				Application.Quit();
		}
		
}
