/*
 * Runs one level around the player's vehicle: fuel drains over time, fuel and health are shown on
 * two sliders, and the level ends in a win or a loss. Start resets the shared Save_score flags and
 * finds the GameManager. Update, the trigger callback and the collision callback then read and set
 * those flags, so each outcome fires once. Both outcomes go through level_fin, which shows an
 * interstitial or loads one, hides the parking spot and controls, spawns a house ad and freezes
 * time.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {
	public Save_score saves;
	public GameObject ctr_obj;
    public GameManager manager;
    public float health = 100;
    public float fuel = 100;
	private GameObject parking_spot;
	public GameObject parking;
	public bool pickup_mission;
  
    private GameObject UI_target;
	public UISlider yourSlider;
    public GameObject effect;
  
  
  
  
  
  
    void Start () {
		if(pickup_mission)
		{
			parking.SetActive(false);
		}
	  	Time.timeScale = 1f;
        
	  	saves.level_comp=false;
        saves.level_failed = false;
		
		if(Application.platform == RuntimePlatform.Android)
        {
        Analytics.gua.sendEventHit("Level "+saves.current_lvl, "Start", null, -1);
        }
		manager = GameObject.Find("Game_manager").GetComponent<GameManager>();
	}
	  
	void Update () {
    // Fuel drops half a unit per second, so from 100 it runs out after about 200 seconds.
    fuel -= Time.deltaTime/2;
    if((!saves.level_comp) && (!saves.level_failed)){
	  UI_target = GameObject.Find("fuelbar");
	  yourSlider = UI_target.GetComponent<UISlider>();
	  // Sliders take 0 to 1, so both values are divided by 100.
	  yourSlider.value = fuel/100;
	  UI_target = GameObject.Find("healthbar");
	  yourSlider = UI_target.GetComponent<UISlider>();
	  yourSlider.value = health/100;
    }
	  
	  if((fuel<=0)||(health<=0))
	  {
        // The level_failed flag lets the loss path run only once.
        if(!saves.level_failed)
        {
		   saves.level_failed = true;
		   Analytics.gua.sendEventHit("Level "+saves.current_lvl, "Lose", null, -1);
           manager.init_level_failed();
           level_fin();
        }
	  }
	  
  }
  
	void OnTriggerStay(Collider other) {
		Debug.Log(other.name);
		if( other.name == "Parking"){
			if(!saves.level_comp)
			{
			// A win needs the vehicle nearly stopped, under 1 unit per second, while inside the
			// trigger.
			if(rigidbody.velocity.magnitude<1)
			{

                if(Application.platform == RuntimePlatform.Android)
                {
                    Analytics.gua.sendEventHit("Level "+saves.current_lvl, "Win", null, -1);
                }
				saves.level_comp= true;
				
				// Level 100 counts as the last level.
				if(saves.current_lvl==100) {
                manager.init_game_comp();
                }
				else{
				manager.init_level_comp();
				}
				level_fin();
				saves.save_progress();
			}
			}
		}
		else if(other.name == "coin"){
			saves.current_score += 100;
			other.gameObject.SetActive(false);
            Destroy(other.gameObject);
		}
		else if(other.name == "bag"){
			saves.current_score += 50;
			other.gameObject.SetActive(false);
            Destroy(other.gameObject);
		}
		else if(other.name == "gold"){
			saves.current_score += 100;
			other.gameObject.SetActive(false);
            Destroy(other.gameObject);
		}
  }
  
	void OnCollisionEnter(Collision other) {
        if(other.transform.tag == "Enemy")
        {
            // Damage grows with the vehicle's own speed: hitting an enemy at 5 units per second
            // costs 30 health.
            health -= rigidbody.velocity.magnitude*6;
        }
  }
  
	void level_fin () {
     //Shoot ads
     if (AppLovin.HasPreloadedInterstitial()) AppLovin.ShowInterstitial();
     else{
     AdmobAd.Instance().Init("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
     AdmobAd.Instance().LoadInterstitialAd();
     }
     //Shoot ads -END
     
		parking_spot = GameObject.Find("Parking");
		if (parking_spot != null) 
		{
		parking_spot.SetActive(false);
		}
		ctr_obj = GameObject.Find("Wheely");
		ctr_obj.SetActive(false);
		ctr_obj = GameObject.Find("controls");
		ctr_obj.SetActive(false);
		Instantiate(Resources.Load("housead"));
		// With timeScale at zero, deltaTime is zero, which also stops the fuel drain in Update.
		Time.timeScale = 0;
		}
}
