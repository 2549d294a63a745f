using UnityEngine;
using Xunit;

public class EngineSmokeTests
{
	[Fact]
	public void LevelPlayLoadsItsScene()
	{
		Host.Reset();
		int loaded = -1;
		Host.RegisterScene(5, "level", () => loaded = 5);
		Level.Instance.PlayLevel(Config.LEVEL_ID.LEVEL_1_4);
		Host.Frame();
		Assert.Equal(5, loaded);
		Assert.Equal(Config.LEVEL_ID.LEVEL_1_4, Level.Instance.CurrentLevel);
	}
}
