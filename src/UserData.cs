using UnityEngine;

/// <summary>
/// Save record that LocalData stores as JSON; new saves own and select the blue skin and have both
/// audio flags on.
/// </summary>
[System.Serializable]
public class UserData
{
    public int Coins;
    public int HighestWonLevel;
    public int AdCd;
    public int LastPlayedLevel;
    public string SelectedSkin = "Player_Blue";
    public string[] BoughtSkins = { "Player_Blue" };
    public bool MusicOn = true;
    public bool EffectsOn = true;
    public int HighestScoreInfiniteLevel;
}
