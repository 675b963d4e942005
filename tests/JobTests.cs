using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests
{
    public JobTests()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "StackBallTests" + Environment.ProcessId));
    }

    [Fact]
    public void SaveByJsonComesBackInANewManager()
    {
        StackBall_DataManager manager = Singleton<StackBall_DataManager>.Instance;
        manager.data.diamondCount = 42;
        manager.data.coinsCount = "12345";
        manager.SaveByJson();
        StackBall_GameData loaded = new StackBall_DataManager().data;
        Assert.Equal(42, loaded.diamondCount);
        Assert.Equal("12345", loaded.coinsCount);
    }
}
