using UnityEngine;
using UnityPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AmbientTests
{
	[Fact]
	public void CarFollowsItsWaypointsInOrderAndLoops()
	{
		Player.Start("Game");
		Player.Execute("place wpt1 0 0 0");
		Player.Execute("place wpt1 (1) 40 0 0");
		Player.Execute("place wpt1 (2) 40 0 40");
		Player.Execute("place wpt1 (3) 0 0 40");
		var car = GameObject.Find("Car").GetComponent<CarMovement>();
		var seen = new System.Collections.Generic.List<int>();
		for (int frame = 0; frame < 300; frame++)
		{
			EngineLoop.Step();
			if (seen.Count == 0 || seen[seen.Count - 1] != car.currentTargetWaypoint) seen.Add(car.currentTargetWaypoint);
		}
		Assert.Equal(new[] { 0, 1, 2, 3, 0, 1 }, seen.GetRange(0, 6));
		Assert.Empty(EngineLoop.errors);
	}
}
