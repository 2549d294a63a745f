using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void PushingTheBoxOntoTheGoalWinsTheLevel()
	{
		World.Play(Config.LEVEL_ID.LEVEL_1_1, Scenes.DefaultMap);
		World.Key(KeyCode.D);
		Host.Run(7f);
		Assert.Empty(World.Errors);
		Assert.True(Scenes.Find("Label Number of Steps", 1) != null);
		Assert.Equal("1", World.Text("Label Number of Steps"));
		Assert.Equal(3, PlayerPrefs.GetInt("LEVEL_1_1_Stars"));
	}
}
