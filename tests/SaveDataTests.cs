/*
 * Checks that LocalData stores UserData as JSON in the data folder. A missing, corrupt or partial
 * file loads as defaults.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveDataTests
{
    /// <summary>
    /// This is the same file Play.Start deletes. Because tests in both classes write it, the
    /// assembly attribute makes them run one at a time.
    /// </summary>
    static readonly string file = Application.persistentDataPath + "/userData.gd";

    [Fact]
    public void SavesAndLoadsUserDataAsJsonInTheDataFolder()
    {
        LocalData.Save(new UserData { Coins = 120, HighestWonLevel = 4, BoughtSkins = new[] { "Player_Blue", "Player_Red" } });
        Assert.Contains("\"Coins\":120", File.ReadAllText(file));
        var loaded = LocalData.Load();
        Assert.Equal(4, loaded.HighestWonLevel);
        Assert.Equal(new[] { "Player_Blue", "Player_Red" }, loaded.BoughtSkins);
    }

    /// <summary>
    /// Null stands for a missing file, and the other value stands for unreadable JSON.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("{ not json")]
    public void MissingOrCorruptFileGivesDefaultsWrittenAtOnce(string text)
    {
        File.Delete(file);
        if (text != null) File.WriteAllText(file, text);
        var loaded = LocalData.Load();
        Assert.Equal(0, loaded.Coins);
        Assert.Equal("Player_Blue", loaded.SelectedSkin);
        // Load writes the defaults back to the file at once, in JsonUtility's exact output.
        Assert.Equal(JsonUtility.ToJson(loaded), File.ReadAllText(file));
    }

    [Fact]
    public void SaveLackingAFieldKeepsThatFieldsDefault()
    {
        // Fields missing from the file keep the defaults set in UserData.
        File.WriteAllText(file, "{\"Coins\":300,\"HighestWonLevel\":2}");
        var loaded = LocalData.Load();
        Assert.Equal(300, loaded.Coins);
        Assert.True(loaded.MusicOn);
        Assert.Equal(new[] { "Player_Blue" }, loaded.BoughtSkins);
    }
}
