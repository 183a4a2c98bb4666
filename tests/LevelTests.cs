/*
 * xUnit facts that build a level with Example.build_level and drive it with frames, trigger and
 * collision messages, then check the panels, bars and saved values. level stores the car that
 * touch and park use, so each fact calls it first. The scene, PlayerPrefs and Time.timeScale are
 * static, so the score check reads total_score before parking instead of assuming zero.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests {
	ParkingSpot car;

	ParkingSpot level (int lvl) => car = Example.build_level(lvl);
	static GameObject obj (string name) => GameObject.Find(name);
	static void frames (int n) { for (int i = 0; i < n; i++) GameObject.Frame(); }
	void touch (GameObject other) => car.gameObject.SendMessage("OnTriggerStay", other.GetComponent<Collider>());
	void park (float speed) {
		car.rigidbody.velocity = new Vector3(speed, 0, 0);
		touch(obj("Parking"));
	}

	[Fact]
	public void Pickup_mission_hides_parking_and_the_level_still_ends () {
		level(1).pickup_mission = true;
		frames(1);
		Assert.Null(obj("Parking"));
		car.fuel = 0;
		frames(1);
		Assert.NotNull(obj("level_failed"));
	}

	[Fact]
	public void Fuel_drains_half_a_unit_a_second_and_the_bars_show_it () {
		level(1).health = 40;
		frames(50);
		// Fifty frames of 0.02 s make one second, so 99.5 is half a unit below 100, and each bar
		// shows its value divided by 100.
		Assert.Equal(99.5f, car.fuel, 3);
		Assert.Equal(0.995f, obj("fuelbar").GetComponent<UISlider>().value, 3);
		Assert.Equal(0.4f, obj("healthbar").GetComponent<UISlider>().value, 3);
	}

	[Fact]
	public void Running_out_of_health_fails_once_and_pauses () {
		level(1).health = 0;
		frames(1);
		// Fuel is read after the failing frame, so the later frames can show it staying the same
		// at timeScale 0.
		float fuel = car.fuel;
		frames(3);
		Assert.NotNull(obj("level_failed"));
		Assert.Null(obj("Wheely"));
		Assert.Null(obj("controls"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(fuel, car.fuel);
	}

	[Fact]
	public void Parking_below_one_unit_a_second_wins_and_saves () {
		level(100);
		frames(1);
		park(0.5f);
		Assert.NotNull(obj("game_comp"));
		Assert.Null(obj("level_comp"));
		level(1).saves.current_score = 150;
		frames(1);
		int total = PlayerPrefs.GetInt("total_score");
		park(1);
		Assert.Null(obj("level_comp"));
		park(0.5f);
		Assert.NotNull(obj("level_comp"));
		// The 101 comes from the level 100 win: level 1 writes 2 only when the stored value is
		// below 2.
		Assert.Equal(101, PlayerPrefs.GetInt("unlocked_lvl"));
		Assert.Equal(total + 150, PlayerPrefs.GetInt("total_score"));
	}

	[Fact]
	public void Pickups_score_and_leave_and_an_enemy_crash_hurts () {
		level(1);
		// Expected scores are running totals: coin adds 100, gold adds 100 and bag adds 50.
		foreach (var (name, score) in new[] { ("coin", 100), ("gold", 200), ("bag", 250) }) {
			touch(new GameObject(name, typeof(Collider)));
			Assert.Equal(score, car.saves.current_score);
			Assert.Null(obj(name));
		}
		var hit = new Collision { transform = new GameObject("wall").transform };
		car.rigidbody.velocity = new Vector3(5, 0, 0);
		car.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(100, car.health);
		hit.transform.gameObject.tag = "Enemy";
		car.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(70, car.health);
	}

	[Fact]
	public void House_ad_loads_when_the_level_ends_and_a_tap_opens_its_link () {
		level(1).health = 0;
		frames(2);
		var banner = obj("banner");
		var texture = banner.GetComponent<UITexture>().material.mainTexture;
		Assert.Equal((320, 100), (texture.width, texture.height));
		var log = new StringWriter();
		System.Console.SetOut(log);
		banner.SendMessage("OnClick", null);
		Assert.Contains("OpenURL https://store.example/parking", log.ToString());
	}
}
