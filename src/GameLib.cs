using UnityEngine;

/// <summary>
/// Keeps the money and the owned flags of the three storages in PlayerPrefs.
/// </summary>
public class GameLib
{
	public static void save()
	{
		PlayerPrefs.SetInt("myMoney", Reg.myMoney);
		saveStorage("cloth", Reg.clothStorage);
		saveStorage("pola", Reg.polaStorage);
		saveStorage("acc", Reg.accStorage);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Where nothing was saved, Reg keeps its own values.
	/// </summary>
	public static void load()
	{
		Reg.myMoney = PlayerPrefs.GetInt("myMoney", Reg.myMoney);
		loadStorage("cloth", Reg.clothStorage);
		loadStorage("pola", Reg.polaStorage);
		loadStorage("acc", Reg.accStorage);
	}

	static void saveStorage(string key, int[,] storage)
	{
		for (int i = 0; i < storage.GetLength(0); i++)
		{
			PlayerPrefs.SetInt(key + "_" + i, storage[i, 0]);
		}
	}

	static void loadStorage(string key, int[,] storage)
	{
		for (int i = 0; i < storage.GetLength(0); i++)
		{
			storage[i, 0] = PlayerPrefs.GetInt(key + "_" + i, storage[i, 0]);
		}
	}
}
