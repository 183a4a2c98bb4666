// The start: it plays the engine's part, building a level's scene in code and driving it.
using UnityEngine;

public static class Example {
	/// <summary>
	/// Builds a fresh level and returns the car's ParkingSpot, already linked to its Saves and
	/// Parking objects. The three result panels start inactive, so Find cannot see them until they
	/// are shown.
	/// </summary>
	public static ParkingSpot build_level (int lvl) {
		// Clearing first lets one run build several levels without Find returning objects left
		// over from an earlier one.
		GameObject.scene.Clear();
		var car = new GameObject("Car", typeof(Rigidbody)).AddComponent<ParkingSpot>();
		car.saves = new GameObject("Saves").AddComponent<Save_score>();
		car.saves.current_lvl = lvl;
		car.parking = new GameObject("Parking", typeof(Collider));
		var manager = new GameObject("Game_manager").AddComponent<GameManager>();
		manager.level_comp_panel = hidden("level_comp");
		manager.level_failed_panel = hidden("level_failed");
		manager.game_comp_panel = hidden("game_comp");
		new GameObject("fuelbar", typeof(UISlider));
		new GameObject("healthbar", typeof(UISlider));
		new GameObject("Wheely");
		new GameObject("controls");
		var banner = new GameObject("banner", typeof(UIButton)).AddComponent<houseadnew>();
		banner.tempmat = new Material();
		var up = banner.transform;
		// Each pass parents the current transform to a new object, so with i at 3, 2, 1 the chain
		// runs banner, housead_3, housead_2, housead_1, then the inactive housead. This keeps the
		// banner out of Find and frames until housead is activated.
		for (int i = 3; i > 0; i--) up = up.parent = new GameObject("housead_" + i).transform;
		up.parent = hidden("housead").transform;
		return car;
	}

	static GameObject hidden (string name) {
		var obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}

	/// <summary>
	/// won is true only once level_comp is active, because Find skips inactive objects.
	/// </summary>
	static void show (ParkingSpot car, string step) {
		Debug.Log("== " + step + ": fuel " + car.fuel + ", health " + car.health + ", score " + car.saves.current_score
			+ ", won " + (GameObject.Find("level_comp") != null) + ", unlocked " + PlayerPrefs.GetInt("unlocked_lvl"));
	}

	public static void Main () {
		var car = build_level(1);
		var body = car.gameObject;
		// At 0.02 seconds a frame, 100 frames are two seconds of game time.
		for (int i = 0; i < 100; i++) GameObject.Frame();
		show(car, "100 frames");
		body.SendMessage("OnTriggerStay", new GameObject("coin", typeof(Collider)).GetComponent<Collider>());
		show(car, "coin");
		var truck = new GameObject("truck");
		truck.tag = "Enemy";
		car.rigidbody.velocity = new Vector3(5, 0, 0);
		body.SendMessage("OnCollisionEnter", new Collision { transform = truck.transform });
		show(car, "crash at 5 units/s");
		car.rigidbody.velocity = new Vector3(0.5f, 0, 0);
		body.SendMessage("OnTriggerStay", car.parking.GetComponent<Collider>());
		show(car, "parked at 0.5 units/s");
		GameObject.Frame();
		var banner = GameObject.Find("banner");
		var image = banner.GetComponent<UITexture>().material.mainTexture;
		Debug.Log("== banner " + image.width + "x" + image.height + ", tap");
		banner.SendMessage("OnClick", null);
		Object.Destroy(banner);
	}
}
