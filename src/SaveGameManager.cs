/*
 * Keeps the current GameSaveData and stores it as one JSON string in PlayerPrefs under the key
 * gamedata, using LitJson.
 */
using UnityEngine;
using LitJson;

public class SaveGameManager : Singleton<SaveGameManager> {
    public GameSaveData gameSaveData = new GameSaveData();
    public bool IsSaveGameExist;

    string KEY_GAME_DATA = "gamedata";

    public bool ReadGameData()
    {
        // With no stored key, gameSaveData and IsSaveGameExist keep their earlier values, so the
        // result still reflects any earlier successful read.
        if (PlayerPrefs.HasKey(KEY_GAME_DATA))
        {
            string data = PlayerPrefs.GetString(KEY_GAME_DATA);
            gameSaveData = JsonMapper.ToObject<GameSaveData>(data);
            IsSaveGameExist = true;
        }
        return IsSaveGameExist;
    }

    public void WriteGameData()
    {
        PlayerPrefs.SetString(KEY_GAME_DATA, JsonMapper.ToJson(gameSaveData));
    }
}
