/*
 * Runs the menu's skin shop and its start and continue buttons. Skin names look like
 * "Player_Blue", and the part after the underscore names that skin's shop button. Its Pick child
 * marks ownership and selection. Picks and purchases change the fields here and are written back
 * through SaveData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMenuBehaviour : MonoBehaviour
{
    string selectedSkin = "Player_Blue";
    string[] boughtSkins = { "Player_Blue" };
    int coins;

    void Awake()
    {
        selectedSkin = LocalData.Load().SelectedSkin;
        // Split('_')[1] needs an underscore in every skin name, or it throws.
        SelectSkinButton(selectedSkin.Split('_')[1]);
        // A save without a skin list keeps the default of only the blue skin.
        if (LocalData.Load().BoughtSkins != null)
        {
            boughtSkins = LocalData.Load().BoughtSkins;
        }
        
        coins = LocalData.Load().Coins;

        ReloadSkinBuyButtons();
        ShowContinueButton();
    }

    void ReloadSkinBuyButtons()
    {
        foreach(string skin in boughtSkins) { 
            // Transform.Find also finds inactive children, so this can switch on a hidden Pick.
            GameObject.Find(skin.Split('_')[1]).GetComponent<Transform>().Find("Pick").gameObject.SetActive(true);
        }
    }

    public void ChangeSkin(string skinName)
    {
        string prevSkin = selectedSkin.Split('_')[1];
        this.selectedSkin = skinName;
        string currSkin = skinName.Split('_')[1];
        
        UnSelectSkinButton(prevSkin);
        SelectSkinButton(currSkin);
        
        SaveData();
    }
    
    void SelectSkinButton(string name)
    {
        GameObject.Find(name).GetComponent<Transform>().Find("Pick").GetComponent<Image>().color = Color.cyan;
        GameObject.Find(name).GetComponent<Transform>().Find("Pick").GetComponent<Transform>().Find("Text").GetComponent<Text>().text = "Picked";
    }

    void UnSelectSkinButton(string name)
    {
        GameObject.Find(name).GetComponent<Transform>().Find("Pick").GetComponent<Image>().color = Color.white;
        GameObject.Find(name).GetComponent<Transform>().Find("Pick").GetComponent<Transform>().Find("Text").GetComponent<Text>().text = "Pick";
    }

    public void BuySkin(string skinName)
    {
        
        // A skin costs 1500 coins; with fewer coins nothing changes.
        if (coins >= 1500)
        {
            string newSkin = skinName.Split('_')[1];
            // Arrays cannot grow, so the list copies the owned skins and appends the new one.
            List<string> boughtSkinList = new List<string>();
            foreach(string skin in boughtSkins)
            {
                boughtSkinList.Add(skin);
            }
            boughtSkinList.Add(skinName);
            boughtSkins = boughtSkinList.ToArray();
            coins = coins - 1500;
            GameObject.Find("CoinsText").GetComponent<Text>().text = coins.ToString();
            ReloadSkinBuyButtons();
            SaveData();
        }
    }

    void SaveData() {
        // Reloading the save keeps the fields that other scripts own as stored.
        UserData data = LocalData.Load();
        data.Coins = coins;
        data.SelectedSkin = this.selectedSkin;
        data.BoughtSkins = this.boughtSkins;
        LocalData.Save(data);
    }

    void ShowContinueButton()
    {
        int lastLvl = LocalData.Load().LastPlayedLevel;
        // Values outside 1 to 18, including the default 0, name no level to continue, so Continue
        // is hidden; otherwise Start is hidden.
        if (lastLvl < 1 || lastLvl > 18)
        {
            GameObject.Find("ContinueMenuButton").SetActive(false);
            return;
        }
        else GameObject.Find("StartGameMenuButton").SetActive(false);
    }


}
