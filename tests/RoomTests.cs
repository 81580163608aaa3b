using UnityEngine;
using Xunit;

public class RoomTests
{
	[Fact]
	public void MainRoomShowsTheSavedCoins()
	{
		string output = Session.Run(null, "MyCoins = 120\n", "wait 1", "show Money/CoinsNumber");
		Assert.Contains("scene MainRoom", output);
		Assert.Contains("Money/CoinsNumber active text=\"120\"", output);
	}
}
