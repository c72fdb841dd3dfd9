/*
 * Holds the player's name, created-name flag, gold and money in static fields read from
 * PlayerPrefs once, when the type first initialises. The two setters write the field and the pref
 * together, and saveAllData writes all four and then flushes to storage.
 */
using UnityEngine;

/**
 * Player data, kept in PlayerPrefs under the fields' names
 * */
public static class GameData
{
    public static string playerName = PlayerPrefs.GetString("playerName");

    public static bool hasCreateName = PlayerPrefs.GetInt("hasCreateName") == 1;

    public static int gold = PlayerPrefs.GetInt("gold");

    public static int money = PlayerPrefs.GetInt("money");

    public static void setPlayerName(string name)
    {
        playerName = name;
        PlayerPrefs.SetString("playerName", name);
    }

    public static void setHasCreateName(bool hasName)
    {
        hasCreateName = hasName;
        PlayerPrefs.SetInt("hasCreateName", hasName ? 1 : 0);
    }

    public static void saveData()
    {
        PlayerPrefs.Save();
    }

    public static void saveAllData()
    {
        setPlayerName(playerName);
        setHasCreateName(hasCreateName);
        // Gold and money have no setters, so only this call copies their in-memory values into
        // PlayerPrefs.
        PlayerPrefs.SetInt("gold", gold);
        PlayerPrefs.SetInt("money", money);
        saveData();
    }
}
