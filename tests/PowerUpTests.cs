// Power-ups and the pickup rules of CollisionManager: which pickup starts while another power-up, the
// magnet or a timer runs; durations from the bought upgrade levels (ScoresHandler._powerUpTimerValues indexed by
// PlayerPrefs "NPowerUpPurchased"). Pickups are placed in front of the player, whose trigger takes them.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test reaches the running state through Running, and most clear the traffic so that only the
/// pickup rules act.
/// </summary>
public class PowerUpTests : RunPlay
{
	/// <summary>
	/// This generator also holds the power-up timer, the magnet timer and the blinking flag.
	/// </summary>
	static CoinsGenerator Timers { get { return Game._CoinsGenerator; } }

	/// <summary>
	/// Single fails the test unless exactly one of the four player models is active.
	/// </summary>
	static string Model { get { return new[] { "Human", "Car", "Scooter", "Auto" }.Single(n => Find(n).activeSelf); } }

	/// <summary>
	/// The copy is put 12 units ahead of the player at the given x and y, and is used for both
	/// coins and power-ups.
	/// </summary>
	static GameObject Place(GameObject prefab, float x, float y)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.position = new Vector3(x, y, At.z + 12);
		return go;
	}

	/// <summary>Places the power-up of that kind in the player's lane just ahead and runs into it.</summary>
	static GameObject Pick(string kind)
	{
		// Height 2 matches where generated power-ups lie, and x puts it in the player's lane.
		GameObject p = Place(Game._PowerUpGenerator._PowerUpList.Single(t => t.name == "D_" + kind + " powerup_01").gameObject, At.x, 2);
		// 12 frames are enough for the player's trigger to reach something placed 12 units ahead.
		Do("wait 12");
		return p;
	}

	/// <summary>Whether the last pickup of that kind (re)started its timer (the default level's 300 ticks).</summary>
	static bool Started(string kind) { return (kind == "Magnet" ? Timers._iMagnetTimer : Timers.miPowerUpTimer) > 290; }

	[Fact]
	public void PowerUpLiesAheadAndRadioShieldsThroughTrafficForItsTime()
	{
		Running();
		Transform placed = Game._PowerUpGenerator._GeneratedPowerUps.Single();
		// The three lane centres are -4.5, 0 and 4.5.
		Assert.Contains(placed.position.x, new[] { -4.5f, 0f, 4.5f });
		Assert.Equal(2f, placed.position.y);
		Assert.InRange(placed.position.z, 930, 1930);
		// the run reaches it only far ahead: it is brought to the player's lane
		placed.position = new Vector3(At.x, 2, At.z + 12);
		// Past z 120 the player has run through the taxi at z 70 in the middle lane and is still
		// running, because the radio shields him.
		string shown = Do("wait 150");
		Assert.True(At.z > 120);
		Assert.Contains("eGameplay, lane Middle, Running", shown);
		Assert.Contains("power-up eRadio", shown);
		Assert.False(placed.gameObject.activeSelf);
		Assert.True(Player.ShieldMaterial.activeSelf);
		// With the default 300 ticks, blinking has not begun about 150 frames in, has begun 100
		// frames later, and the power-up is over after 60 more.
		Assert.False(Timers.IsStartedBlinking);
		Do("wait 100");
		Assert.True(Timers.IsStartedBlinking);
		shown = Do("wait 60");
		Assert.Contains("power-up eNone", shown);
		Assert.False(Player.ShieldMaterial.activeSelf);
		// a chained power-up goes with the others
		Game._PowerUpGenerator.FixMorePowerUps();
		Transform more = Game._PowerUpGenerator._PowerUpTrns;
		Game._PowerUpGenerator.DeleteOldPowerups();
		Do("wait 1");
		Assert.True(more == null);
	}

	[Fact]
	public void MagnetPullsARowOfCoinsFromTwoLanesAway()
	{
		Running();
		ClearTraffic();
		// Without the magnet this coin, one lane off, stays uncollected after 20 frames.
		GameObject coin = Place(Timers._CoinQuad, 4.5f, 1);
		Do("wait 20");
		Assert.True(coin != null);
		Pick("Magnet");
		Assert.True(Player.MagnetMaterial.activeSelf);
		// After this swipe the player is at -4.5, two lanes from the row placed at 4.5.
		Do("swipe left");
		GameObject[] row = { Place(Timers._CoinQuad, 4.5f, 1), Place(Timers._CoinQuad, 4.5f, 1), Place(Timers._CoinQuad, 4.5f, 1) };
		// This spreads the row to 32, 42 and 52 units ahead of the player.
		for (int i = 0; i < 3; i++) row[i].transform.Translate(0, 0, 20 + 10 * i);
		Do("wait 60");
		Assert.All(row, c => Assert.True(c == null));
	}

	[Fact]
	public void VehiclePowerUpSwapsTheModelSpeedsUpAndDrivesAroundTraffic()
	{
		Running();
		Pick("Car");
		Assert.Equal("Car", Model);
		// The car runs at 0.385, up from the runner's 0.36.
		Assert.Equal(0.385f, Player._PlayerMovementValues._PlayerSpeed, 4);
		// the taxi ahead in the middle lane: the car turns out of its way by itself
		Transform taxi = Game._ObstacleManager.Vehicles[0];
		string shown = Do("wait 100");
		Assert.Contains("eGameplay, lane Right, Automatic", shown);
		Assert.Equal(4.5f, At.x);
		Assert.True(At.z > taxi.position.z + 4);
		// By 300 frames after the pickup the car has ended, and speed and model are back.
		Do("wait 200");
		Assert.Equal("Human", Model);
		Assert.Equal(0.36f, Player._PlayerMovementValues._PlayerSpeed, 4);
	}

	[Theory]
	[InlineData("Magnet", "5PowerUpPurchased", 1, ePowerUps.eNone, ePlayerActionState.Running, "Human")]
	[InlineData("Radio", "6PowerUpPurchased", 2, ePowerUps.eRadio, ePlayerActionState.Running, "Human")]
	[InlineData("SuperHero", "4PowerUpPurchased", 0, ePowerUps.eSuperHero, ePlayerActionState.fly, "Human")]
	[InlineData("Car", "3PowerUpPurchased", 1, ePowerUps.eCar, ePlayerActionState.Automatic, "Car")]
	[InlineData("Scooter", "1PowerUpPurchased", 0, ePowerUps.eScooter, ePlayerActionState.Automatic, "Scooter")]
	[InlineData("Auto", "2PowerUpPurchased", 2, ePowerUps.eAuto, ePlayerActionState.Automatic, "Auto")]
	public void PickupRunsItsPowerUpForTheBoughtLevelsTime(string kind, string key, int level, ePowerUps power, ePlayerActionState action, string model)
	{
		// The level is saved before the run starts, so the pickup reads it. Here time is
		// _powerUpTimerValues at that level.
		PlayerPrefs.SetInt(key, level);
		Running();
		ClearTraffic();
		Pick(kind);
		int time = Game._ScoreHandler._powerUpTimerValues[level];
		// The range allows up to 12 ticks because Pick waits 12 frames after placing.
		Assert.InRange(kind == "Magnet" ? Timers._iMagnetTimer : Timers.miPowerUpTimer, time - 12, time);
		// At time - 30 the power-up is still running. The later 90 frames take it past its end, to
		// about time + 72.
		Do("wait " + (time - 30));
		Assert.Equal(power, Game._PowerUpGenerator._PowerUps);
		Assert.Equal(action, Player._PlayerActionState);
		Assert.Equal(model, Model);
		Assert.Equal(kind == "Magnet", Player.MagnetMaterial.activeSelf && Player._MagnetTriggerGO.activeSelf);
		Assert.Equal(kind == "Radio", Player.ShieldMaterial.activeSelf);
		// SuperHero flies at height 7, while 1.92 is the ground height after every power-up.
		if (kind == "SuperHero") Assert.Equal(7f, At.y, 3);
		Do("wait 90");
		Assert.Equal(ePowerUps.eNone, Game._PowerUpGenerator._PowerUps);
		Assert.Equal(ePlayerActionState.Running, Player._PlayerActionState);
		Assert.Equal("Human", Model);
		Assert.False(Player.MagnetMaterial.activeSelf || Player._MagnetTriggerGO.activeSelf || Player.ShieldMaterial.activeSelf);
		Assert.Equal(1.92f, At.y, 2);
	}

	[Theory]
	[InlineData("Magnet Magnet", false, ePowerUps.eNone)]
	[InlineData("Magnet Radio", true, ePowerUps.eRadio)]
	[InlineData("Magnet Car", false, ePowerUps.eNone)]
	[InlineData("Radio Magnet Magnet", true, ePowerUps.eRadio)]
	[InlineData("Radio Radio", false, ePowerUps.eRadio)]
	[InlineData("Car Radio", false, ePowerUps.eCar)]
	[InlineData("Radio SuperHero", false, ePowerUps.eRadio)]
	public void PickupStartsOnlyWhenWhatRunsAllowsIt(string kinds, bool lastStarts, ePowerUps power)
	{
		Running();
		ClearTraffic();
		string[] picks = kinds.Split(' ');
		// Each Pick waits only 12 frames, so earlier power-ups are still running when the later
		// ones are taken. Started only checks the timer of the last kind picked.
		foreach (string kind in picks) Pick(kind);
		Assert.Equal(lastStarts, Started(picks.Last()));
		Assert.Equal(power, Game._PowerUpGenerator._PowerUps);
	}
}
