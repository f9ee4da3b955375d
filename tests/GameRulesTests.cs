using UnityEngine;
using Xunit;

public class GameSettingsTests : GameTest
{
	[Fact]
	public void GasStaysWithinAnEmptyAndAFullTank()
	{
		Assert.Equal(1f, GameSettings.gas);
		GameSettings.gas -= 1.5f;
		Assert.Equal(0f, GameSettings.gas);
		GameSettings.gas = 3;
		Assert.Equal(1f, GameSettings.gas);
	}

	[Fact]
	public void GasTimerFlagHoldsUntilAFreeTank()
	{
		GameSettings.gas = 0;
		GameSettings.SetLastTimeForGas();
		GameSettings.SetGasRestartedTimerPreff();
		Assert.True(GameSettings.IsGasRestartedTimerPreff);
		Assert.InRange((System.DateTime.Now - GameSettings.GetLastTimeForGas()).TotalSeconds, 0, 1);

		GameSettings.SetOneFreeGas();
		Assert.False(GameSettings.IsGasRestartedTimerPreff);
		Assert.Equal(1f, GameSettings.gas);
	}

	[Fact]
	public void NewSpeedKeepsTheBest()
	{
		GameSettings.speed = 40;
		GameSettings.NewSpeed();
		GameSettings.speed = 30;
		GameSettings.NewSpeed();
		Assert.Equal(40f, GameSettings.speedRecord);
	}
}

public class SingletonBehaviourTests : GameTest
{
	[Fact]
	public void FindsTheActiveInstanceThenNoneOnceItIsGone()
	{
		Assert.Null(SingletonBehaviour<DebugManager>.instance);
		DebugManager inactive = Make<DebugManager>();
		inactive.gameObject.SetActive(false);
		Assert.Null(SingletonBehaviour<DebugManager>.instance);

		DebugManager active = Make<DebugManager>();
		Assert.Same(active, SingletonBehaviour<DebugManager>.instance);

		Object.DestroyImmediate(active.gameObject);
		Assert.True(SingletonBehaviour<DebugManager>.instance == null);
	}
}

public class SingleEventPerDayTests : GameTest
{
	[Fact]
	public void OnceADay()
	{
		SingleEventPerDay locker = new SingleEventPerDay("share_app");
		Assert.True(locker.Available);
		locker.Consume();
		Assert.False(new SingleEventPerDay("share_app").Available);
		Assert.True(new SingleEventPerDay("other").Available);

		PlayerPrefs.SetString("SingleEventPerDayshare_app", System.DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
		Assert.True(locker.Available);
	}
}

public class DotStringTests : GameTest
{
	[Fact]
	public void SeparatesThousandsWithDots()
	{
		Assert.Equal("1.234.567", FenveRia.DotString.Convert(1234567));
	}
}
