/*
 * Checks the on-screen overlays: the menu's ad banner request, the debug log panel and the object
 * count list, all read through Host.Gui lines of position and text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OverlayTests : Game
{
	[Fact]
	public void TheMenuRequestsABannerAndLabelsTheLoadedAdEvent()
	{
		// Host.Load without the driver's first-frame step keeps the banner request in the log.
		Host.Load("Menu");
		Run("wait 0.02");
		Assert.Contains("ad banner YOUR_AD_UNIT_ID Banner Bottom", shown);
		Assert.Equal(new[] { "0,0 debug" }, Host.Gui());
		Run("wait 0.02");
		Assert.Equal(new[] { "0,0 GoogleMobileAds.Api.BannerViewSystem.EventArgs" }, Host.Gui());
	}

	[Fact]
	public void TheDebugPanelShowsNewestFirstSlidesInAndOutAndClears()
	{
		Load("Main");
		GuiDebug.debug("first");
		GuiDebug.debug("second");
		Run("wait 0.02");
		Assert.Equal(new[] { "log first", "log second" }, shown);
		// Newest first, starting at x -450; a press near the top slides it to 280 and the next
		// press back.
		Assert.StartsWith("-450,40 second\nfirst\n", Host.Gui()[0]);
		Run("press 300 780", "release", "wait 0.02");
		Assert.StartsWith("280,40 second", Host.Gui()[0]);
		Run("press 300 780", "release", "wait 0.02");
		Assert.StartsWith("-440,40 second", Host.Gui()[0]);
		// A press further right clears the text.
		Run("press 380 780", "release", "wait 0.02");
		Assert.Equal("-440,40 ", Host.Gui()[0]);
	}

	[Fact]
	public void TheObjectCountListIsLargestFirstAndCountsLiveDots()
	{
		Load("Main");
		// After the first three lines each entry ends in a count, sorted largest first.
		var counts = Host.Gui().Skip(3).Select(t => int.Parse(t.Split(": ")[1])).ToList();
		Assert.Equal(counts.OrderByDescending(c => c), counts);
		Assert.Contains("Dot: 6", Host.Gui());
		Run("drag 100 100 100 300", "wait 0.02");
		// A 200-pixel stroke is 2.5 units, so ten dots on top of the first six.
		Assert.Contains("Dot: 16", Host.Gui());
	}
}
