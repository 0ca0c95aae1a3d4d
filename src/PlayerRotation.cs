/*
 * Runs a touch-driven first-person shooter player with three weapons: a TT pistol, a machine gun
 * and a rocket launcher. Update checks touches against an on-screen fire area and starts
 * CameraJerk, which spends ammo, plays animation and sound, adds a small recoil lift, starts
 * checkHit and calls ReloadWeapon when a clip runs out. checkHit raycasts from the screen centre
 * and acts on the collider's tag. OnGUI draws the crosshair, scope overlay and health bar, and the
 * button handlers switch weapons, pause and load scenes. Start must run first, because it caches
 * the screen size, the fire rectangle and the health bar textures.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (CharacterController))]
public class PlayerRotation : MonoBehaviour
{
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject rlRocket;	
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlame; 
	private GameObject firedRocket;
	public GameObject prefabExplosion;		
	public GameObject enemyRegdollPrefab;
	public GameObject enemyFirePos;
	private Vector2 touchDeltaPosition;
		
	public object y;
	public object x;
	static public float rotationSpeed = 130.0f;
	public float speed = 0.8f;
	public int enemyPower = 2;
	/// <summary>
	/// Remaining hits for each enemy object that has been shot, written by checkHit on every enemy
	/// hit.
	/// </summary>
	private System.Collections.Generic.Dictionary<GameObject, int> enemyPowers = new System.Collections.Generic.Dictionary<GameObject, int> ();
	/// <summary>
	/// Machine gun clip, refilled to 30 by ReloadWeapon; countReload is its reserve and loses 30
	/// per reload.
	/// </summary>
	public int playerGunBurst = 30;
	/// <summary>
	/// TT clip, refilled to 8 with no reserve limit, which is why the HUD shows it out of infinity.
	/// </summary>
	public int DplayerGunBurst = 8;
	public int rlGunBurst = 1;
	/// <summary>
	/// Whole-second time at which a machine gun reload ends; weapon switching and firing wait for
	/// it.
	/// </summary>
	public int timeReload;
	public int DtimeReload;
	/// <summary>
	/// Earliest time for the next TT shot, empty-clip click or rocket launch.
	/// </summary>
	public float DFireTime;
	public int countReload = 90;
	/// <summary>
	/// Rockets left in total, shown out of 10; rlGunBurst is the single loaded rocket.
	/// </summary>
	public int counterRL = 2;
	
	public RaycastHit hit;
	public bool isLog;	
    static public bool isSnipper;
	static public bool isPause;
	public bool isRL;
	public bool isReloadSec;
	public bool isReloadDef;
	public bool isReloadRL;
	static public bool isRocketFire;
	public bool istexFire = true;
	public bool isAdsPause = true;
	public Texture snipper;
	public GUIText uiText;
	
	public PlayerProperties SPlayerProperties;
	public AudioClip ReloadSound;
	public AudioClip FireSound;
	public AudioClip TTFireSound;
	public AudioClip EmptyBurstSound;
	public AudioClip RLFireSound;
	public AudioClip woodSound;
	public AudioClip metalSound;
	
	public AnimationClip aniFire;
	public AnimationClip aniReload;
	public AnimationClip aniGetHit;
	private float SW;
	private float SH;	
	public GUISkin guiSkin;
	public Texture targetPointer;
	private Texture clockBG;
	private Texture clockFG;	
	public float clockFGMaxWidth;
	public float currentHealth;
	private object startTime;	
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	
	public GameObject cameraPos;
	public Vector3 cameraVec;
	
	public int WEAPON_TT = 1;
	public int WEAPON_GUN = 2;
	public int WEAPON_RL = 3;
	/// <summary>
	/// Current weapon id; 0 matches none of the three, which changeWeapon uses on death to hide
	/// every weapon.
	/// </summary>
	public int SelWeapon = 1;
	
	private Rect rectFire;

	public CharacterController character;	
	public AnimationClip Die;
	
	public GameObject hud;
    public GameObject pauseDialog;
	public GameObject gameOverDialog;	
	public UnityEngine.UI.Text difGunText;
	public UnityEngine.UI.Text secGunText;
	public UnityEngine.UI.Text RLGunText;
	
	public virtual void Start ()
	{
		SW = Screen.width;
		SH = Screen.height;				
		SelWeapon = WEAPON_TT;
		// Fire button area in screen pixels, with the origin at the bottom left like touch
		// positions. On 1920x1080 it spans x 1670.4 to 1881.6 and y 237.6 to 468.0. Both width and
		// height scale with screen width, so the area stays square.
		rectFire = new Rect ((SW * 0.87f), (SH * 0.22f), (SW * 0.11f), (SW * 0.12f));
		
		// Starting camera height, used by Update to return the character to this height after
		// recoil lifts.
		cameraVec = cameraPos.transform.position;
		
		SPlayerProperties.loadPlayerProperties ();
		
		loadResources ();
		startTime = 10.0f;
		
		// clockFG must already be loaded by loadResources above, or this line fails.
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		
		btnHealthWidth = (int)(SW * 0.035f);
		btnHealthHeight = (int)(SH * 0.67f);
		btnHealthX = (int)(SW * 0.014f);
		btnHealthY = (int)(SH * 0.046f);
		
		guiSkin.customStyles [0].fontSize = (int)(SH * 0.035f);
		guiSkin.customStyles [1].fontSize = (int)(SH * 0.055f);
		guiSkin.customStyles [2].fontSize = (int)(SW * 0.05f);
		
		isPause = false;
		isSnipper = false;
		
		AdsManager.SharedObject ().HideBanner ();
	}

	public virtual void loadResources ()
	{
		targetPointer = (Texture)Resources.Load ("cursor", typeof(Texture));
		clockBG = (Texture)Resources.Load ("clockBG", typeof(Texture));
		clockFG = (Texture)Resources.Load ("clockFG", typeof(Texture));
	}
	
	public virtual void Update ()
	{
		Transform trans = GameObject.Find ("Main Camera").transform;
		// The ads run only once per pause, because isAdsPause stays false until Resume, Restart or
		// Menu sets it again.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isPause = true;
			if (isAdsPause) {
				AdsManager.SharedObject ().ShowBanner ();
				AdsManager.SharedObject ().ShowAdmobInterstitial ();
				isAdsPause = false;
			}	
		}
		
		// While paused, the rest of Update is skipped, including ammo text and the death check.
		if (isPause) {
			return;
		}
		
		// This runs every frame for every touch, so holding the button fires repeatedly. istexFire
		// ends up reflecting the last touch checked.
		for (int i = 0; i < Input.touchCount; i++) {
			if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
				istexFire = false; 
				
				// Here CameraJerk starts every frame, but CameraJerk allows only one TT shot per
				// 0.5 s through DFireTime.
				if ((SelWeapon == WEAPON_TT) && (DtimeReload >= 0) && (DplayerGunBurst > 0) && !SPlayerProperties.GunTT.animation.isPlaying) {
					StartCoroutine (CameraJerk ());
				}
				if (SelWeapon == WEAPON_GUN) {						
					// The machine gun has no time gate; its playing Fire animation blocks the next
					// shot until it ends.
					if ((Time.time > timeReload) && (countReload >= 0) && (playerGunBurst > 0) && !SPlayerProperties.GunMachine.animation.isPlaying) {
						GameObject flame = (GameObject)Instantiate (gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
						Destroy (flame, 0.1f);
						StartCoroutine (CameraJerk ());
					}
					// The empty click plays at most about once per second. DFireTime is truncated,
					// so at Time.time 5.7 it becomes 6 and the next click is allowed after 6.0.
					if (playerGunBurst <= 0 && Time.time > DFireTime) {
						DFireTime = (int)(Time.time + 1);
						if(PlayerPrefs.GetString("SoundOn") == "True") {
							AudioSource.PlayClipAtPoint (EmptyBurstSound, transform.position);
						}
					}
				}					
				if (SelWeapon == WEAPON_RL) {
					// With no rockets left, the same empty click is used. Otherwise at most one
					// launch starts per DFireTime window.
					if (counterRL <= 0 && Time.time > DFireTime) {
						DFireTime = (int)(Time.time + 1);
						if(PlayerPrefs.GetString("SoundOn") == "True") {
							AudioSource.PlayClipAtPoint (EmptyBurstSound, transform.position);
						}
					} else if(Time.time > DFireTime){
						DFireTime = (int)(Time.time +1);
						StartCoroutine (CameraJerk ());
					}
				}								
			} else {
				istexFire = true;
			}
						
		}			
		difGunText.text = DplayerGunBurst + "/∞";
		secGunText.text = playerGunBurst + "/" + countReload;
		RLGunText.text = counterRL + "/10";
		
		// While the machine gun is idle, the character goes back to the starting height, undoing
		// the 0.05 lift from CameraJerk.
		if (!SPlayerProperties.GunMachine.animation.isPlaying && SelWeapon == WEAPON_GUN) {
			var position = character.transform.position;			
			position.y = cameraVec.y;
			character.transform.position = position;	
		}
				
		// Setting isPause stops Update here from next frame on, so this game-over sequence and its
		// interstitial run once.
		if (SPlayerProperties.playerHealth <= 0) {
			SelWeapon = 0;
			changeWeapon ();
			isPause = true;
			AdsManager.SharedObject ().ShowBanner ();
			AdsManager.SharedObject ().ShowChartboostInterstitial ();
			hud.SetActive (false);
			gameOverDialog.SetActive (true);
		}
    }
    
	public virtual void OnGUI ()
	{	
		GUI.skin = guiSkin; 
		
		if (SPlayerProperties.playerHealth > 0 && !isSnipper) {
			// The crosshair is drawn at half the texture size, offset so it sits on the screen
			// centre that checkHit's ray uses.
			GUI.DrawTexture (new Rect ((SW / 2) - (targetPointer.width / 3.7f), (SH / 2) - (targetPointer.height / 3.4f), (targetPointer.width / 2), (targetPointer.height / 2)), targetPointer);
		}
		
		if (!isPause) {
			// Helicopter audio follows the SoundOn preference on every GUI event while unpaused.
			if (GameObject.Find ("Apache(Clone)") && !((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof(AudioSource))).enabled && PlayerPrefs.GetString ("SoundOn") == "True") {			
				((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof(AudioSource))).enabled = true;
			}
			
			if (PlayerPrefs.GetString ("SoundOn") == "False" && GameObject.Find ("Apache(Clone)")) {			
				((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof(AudioSource))).enabled = false;
			}
			
			if (isSnipper) {
				// The scope narrows the field of view from 40 to 10 and covers the screen with the
				// scope texture.
				camera.fieldOfView = 10;
				GUI.DrawTexture (new Rect (0, 0, SW, SH), snipper, ScaleMode.StretchToFill);
			} else {
				camera.fieldOfView = 40;
			}
		}		
		
		// health show
		float btnHealthAdjustHeight;
		// A playerHealth of 1000 means full health, set by the Health pickup. In that case
		// currentHealth, which is 100 after a pickup, is scaled by 100. Otherwise playerHealth is
		// scaled by 1000. With SH 1080 the bar height is 723; health 500 gives 0.5 * 723 / 1.04 ≈
		// 347.6 px, and full health gives ≈ 695.2 px.
		if (SPlayerProperties.playerHealth == 1000) {
			btnHealthAdjustHeight = (currentHealth / 100) * btnHealthHeight / 1.04f;
		} else {
			currentHealth = SPlayerProperties.playerHealth;
			btnHealthAdjustHeight = (currentHealth / 1000) * btnHealthHeight / 1.04f;
		}
		
		GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthAdjustHeight), clockFG);				
	}
	
	public virtual System.Collections.IEnumerator CameraJerk ()
	{
		// The Fire animation and sound play on every call, but ammo, the hit test and recoil
		// happen only while the clip has rounds.
		if (SelWeapon == WEAPON_GUN) {
			SPlayerProperties.GunMachine.animation.Play ("Fire");
			if(PlayerPrefs.GetString("SoundOn") == "True") {
				AudioSource.PlayClipAtPoint (FireSound, transform.position);
			}			
			print ("ak47 sound should play");
			if (playerGunBurst > 0) {
				playerGunBurst--;
				StartCoroutine (checkHit ());
				var position = character.transform.position;			
				position.y = transform.position.y + 0.05f;
				character.transform.position = position;
			}
			// An empty clip reloads by itself only while reserve remains and no reload is running.
			if (Time.time > timeReload && playerGunBurst <= 0 && countReload > 0) {		
				ReloadWeapon ();
			}															
		}
		
		// Each TT shot sets the next allowed shot 0.5 s ahead, and an empty clip reloads straight
		// away.
		if (SelWeapon == WEAPON_TT && Time.time > DFireTime) {
			DFireTime = Time.time + 0.5f;
			
			if (DplayerGunBurst > 0) {
				SPlayerProperties.GunTT.animation.Play ("TTFire");
				if(PlayerPrefs.GetString("SoundOn") == "True") {	
					AudioSource.PlayClipAtPoint (TTFireSound, transform.position);
				}				
				StartCoroutine (checkHit ());
				var position = character.transform.position;			
				position.y = transform.position.y + 0.5f;
				character.transform.position = position;
				
				DplayerGunBurst--;
			}
			if (DplayerGunBurst <= 0) {		
				ReloadWeapon ();
			}
		}			
								
		if (SelWeapon == WEAPON_RL) {						
			// counterRL drops before launching, so it counts rockets left after this shot.
			counterRL--;
			
		
			prefebRLPartical.gameObject.SetActive(true);
			// The rocket is cloned at the launcher template's own position and pushed along this
			// object's forward axis with force 5000.
			firedRocket = (GameObject)Instantiate (rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);	
			firedRocket.gameObject.rigidbody.AddForce (transform.TransformDirection (new Vector3 (0, 0, 5000)));
			if (rlGunBurst > 0) {
				StartCoroutine (checkHit ());		
							
				if(PlayerPrefs.GetString("SoundOn") == "True") {
					AudioSource.PlayClipAtPoint (RLFireSound, transform.position);
				}				
				var position = character.transform.position;			
				position.y = transform.position.y + 0.05f;						
				character.transform.position = position;				
				rlGunBurst--;				
			}
			// The single loaded rocket is used up, so the template is hidden, ReloadWeapon sets
			// rlGunBurst back to 1, and the template reappears after one second.
			if (rlGunBurst <= 0) {
				rlRocket.gameObject.SetActive (false);
				ReloadWeapon ();
				yield return new WaitForSeconds (1);
				rlRocket.gameObject.SetActive (true);
			}	
			
			// This runs after the one-second wait. With counterRL 2, the first shot leaves 1 and
			// the template returns; the second leaves 0, and the template is shown and then hidden
			// again.
			if (counterRL == 0) {
				rlRocket.gameObject.SetActive (false); 
			}
		}	
	}
	
	public virtual void ReloadWeapon ()
	{
		if (SelWeapon == WEAPON_GUN) {
			if(PlayerPrefs.GetString("SoundOn") == "True") {
				AudioSource.PlayClipAtPoint (ReloadSound, transform.position);	
			}		
			SPlayerProperties.GunMachine.animation.Play ("Reload");
			// The reload lasts about four seconds, rounded down to a whole second. Example: at
			// Time.time 10.6, timeReload becomes 14.
			timeReload = (int)(Time.time + 4);
			isReloadSec = true;
			// Reserve drops by 30 and the clip refills to 30, so a reserve of 90 allows three
			// reloads.
			countReload = countReload - 30;	
			playerGunBurst = 30;			
		}
		
		if (SelWeapon == WEAPON_TT) {
			SPlayerProperties.GunTT.animation.Play ("TTReload");
			DplayerGunBurst = 8;
		}
		
		if (SelWeapon == WEAPON_RL) {
			prefebRLPartical.gameObject.SetActive(false);
			rlGunBurst = 1;
		}	
	}

	public virtual System.Collections.IEnumerator checkHit ()
	{	
		// Each shot keeps its own hit, which a later shot's hit test would overwrite in the field.
		RaycastHit hit;
		// The ray goes through the viewport centre, matching the crosshair.
		Ray ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
		// A shot that hits nothing has no effect.
		if (!Physics.Raycast (ray, out hit)) {
			yield break;
		}
		
		// The unbraced if and the dangling else bind the whole
		// Enemy1/Container/Health/Tower/Terrain chain to the gun or TT condition, so rockets never
		// reach it.
		if ((SelWeapon == WEAPON_GUN) || (SelWeapon == WEAPON_TT))
			if (hit.collider.tag == "Enemy1") {
			GameObject fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point, transform.rotation);
			Destroy (fireEffect, 0.25f);
			// enemyPower holds the power of the enemy hit; each enemy starts at 2.
			if (!enemyPowers.TryGetValue (hit.collider.gameObject, out enemyPower)) {
				enemyPower = 2;
			}
			// Enemies start at 2, so the first hit leaves 1 and the second kills.
			enemyPower--;
			enemyPowers [hit.collider.gameObject] = enemyPower;
			hit.collider.gameObject.animation.Play ("StandingGetHit");	
			hit.collider.gameObject.animation.CrossFade ("Recovery_knocked_backward", 1.2f);
				
			if (enemyPower == 0) {
				// Random.Range with ints excludes the upper bound, so each of the two death
				// animations has an even chance.
				int randomAnim = Random.Range (0, 2);
				if (randomAnim == 1) {
					hit.collider.gameObject.animation ["Dayingonbelt"].speed = 2.0f;
					hit.collider.gameObject.animation ["Dayingonbelt"].layer = 2;
					hit.collider.gameObject.animation.Play ("Dayingonbelt");
					Destroy (hit.collider.gameObject, 1.5f);
				} else {						
					hit.collider.gameObject.animation ["Daying_on_back"].layer = 3;
					hit.collider.gameObject.animation.Play ("Daying_on_back");
					Destroy (hit.collider.gameObject, 1);
				}
				
				enemyPower = 2;
			}					
		} else if (hit.collider.tag == "Container") {
			GameObject metalEffect = (GameObject)Instantiate (prefebMetal, hit.point, transform.rotation);	
			if(PlayerPrefs.GetString("SoundOn") == "True") {							
				AudioSource.PlayClipAtPoint (metalSound, transform.position);
			}
			Destroy (metalEffect, 0.25f);
		} else if (hit.collider.tag == "Health") {
			hit.collider.gameObject.SetActive(false);	
			// Shooting a health pickup hides it and sets full health, which OnGUI treats as the
			// 1000 case.
			SPlayerProperties.playerHealth = 1000;			
			currentHealth = 100;
		} else if ((hit.collider.tag == "Tower") || (hit.collider.tag == "HouseObject")) {
			GameObject woodEffect = (GameObject)Instantiate (prefebWood, hit.point, transform.rotation);
			Destroy (woodEffect, 0.75f);
		} else if ((hit.collider.tag == "Terrain") || (hit.collider.tag == "Untagged")) {
			GameObject terrainEffect = (GameObject)Instantiate (prefebTerrain, hit.point, transform.rotation);
			Destroy (terrainEffect, 0.75f);
		}
		
		// A rocket's target comes from the ray at launch time, not from where the rocket lands.
		// Each branch waits, then places an explosion at the hit point.
		if (SelWeapon == WEAPON_RL) {		
			GameObject explosion = null;
			if ((hit.collider.tag == "Enemy1") || (hit.collider.tag == "MiniTank")) {
				yield return new WaitForSeconds(0.5f);
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
				Destroy (explosion, 2);
				// firedRocket holds only the latest rocket, so if two rockets are in flight, the
				// earlier one is not destroyed here.
				Destroy (firedRocket, 1);				
				Destroy (hit.collider.gameObject);
			} else if (hit.collider.tag == "Heli") {
				yield return new WaitForSeconds(0.5f);
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
				Destroy (explosion, 2);	
				Destroy (firedRocket, 1);	
				// The helicopter is destroyed by its name, not through the collider that was hit.
				GameObject heli = GameObject.Find("Apache(Clone)");
				Destroy(heli);
			} else if (hit.collider.tag == "Container") {
				yield return new WaitForSeconds(1);
				// Container explosions wait one second and are moved 10 units along world z from
				// the hit point.
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point + new Vector3(0, 0, 10), transform.rotation);
				Destroy (explosion, 2);
				Destroy (firedRocket, 1);	
			} else if ((hit.collider.tag == "Tower") || (hit.collider.tag == "Untagged") || (hit.collider.tag == "Terrain")) {
				yield return new WaitForSeconds(0.5f);
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
				Destroy (explosion, 2);	
				Destroy (firedRocket, 1);
			}
		}
		
	}

	public virtual void changeWeapon ()
	{
		// Every weapon is hidden first, so at most one is active afterwards.
		SPlayerProperties.GunTT.SetActive (false);
		SPlayerProperties.GunMachine.SetActive (false);
		SPlayerProperties.RL.SetActive (false);
		
		isRL = false;
		if (SelWeapon == WEAPON_RL) {
			isRL = true;
			SPlayerProperties.RL.SetActive (true); 
		} else if (SelWeapon == WEAPON_GUN && Time.time > timeReload) {						
			// The chosen gun is saved as 2 for the machine gun or 1 for the TT.
			PlayerPrefs.SetInt ("SelectedGun", 2); 
			PlayerPrefs.Save (); 			
			SPlayerProperties.GunMachine.SetActive (true); 
		} else if (SelWeapon == WEAPON_TT && Time.time > timeReload) {
			PlayerPrefs.SetInt ("SelectedGun", 1);
			PlayerPrefs.Save ();				
			SPlayerProperties.GunTT.SetActive (true);
		}
	} 
		
	public virtual System.Collections.IEnumerator Load ()
	{
		// Shows the large Android activity indicator before a scene load.
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (0);			
	}
	
	public virtual void PauseButton ()
	{
		AdsManager.SharedObject ().ShowBanner ();
		AdsManager.SharedObject ().ShowAdmobInterstitial ();
		isPause = true;
		// OnGUI only touches helicopter audio while unpaused, so it stays muted until Resume.
		if (GameObject.Find ("Apache(Clone)")) {
			((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof(AudioSource))).enabled = false;
		}
		hud.SetActive (false);
		pauseDialog.SetActive (true);
	}
	
	public virtual void ScopeButton ()
	{	
		if (Time.time > timeReload) {	
		    // Each press toggles the scope and also switches to the machine gun; presses during a
		    // reload are ignored.
		    isSnipper = !isSnipper;	
			SelWeapon = WEAPON_GUN;
			changeWeapon ();		
		}
	}
	
	public virtual void RLButton ()
	{
		// The launcher can only be chosen while rockets remain.
		if (counterRL > 0) {
			SelWeapon = WEAPON_RL;
			changeWeapon ();		
		}
	}
	
	public virtual void SecGunButton ()
	{
		if (Time.time > timeReload) {
			SelWeapon = WEAPON_GUN;	
			changeWeapon ();			
		}
	}
	
	public virtual void DifGunButton ()
	{
		if (Time.time > timeReload) {
			SelWeapon = WEAPON_TT;
			changeWeapon ();
		}
	}
	
	public virtual void ResumeButton ()
	{
		isPause = false;
		pauseDialog.SetActive (false);
		hud.SetActive (true);
		// Lets the next Escape press show the pause ads again.
		isAdsPause = true;
		AdsManager.SharedObject ().HideBanner ();
	}
	
	public virtual void RestartButton ()
	{
		StartCoroutine (Load());
		isPause = false;
		// Restart loads scene index 1, and MenuButton below loads index 0.
		Application.LoadLevel (1);
		isAdsPause = true;
		AdsManager.SharedObject ().HideBanner ();
	}
	
	public virtual void MenuButton ()
	{
		StartCoroutine (Load());
		isPause = false;
		Application.LoadLevel (0);		
		isAdsPause = true;
	}

	public virtual void Main ()
	{
	}
}
