using UnityEngine;
using System.Text.Json;

/// <summary>
/// Keeps objects in PlayerPrefs under the save version and the type's name, and the framework's
/// own setting, the ranking name.
/// </summary>
public static class SaveData {

	private const string USER_NAME_KEY = "RankingUserName";
	private static readonly JsonSerializerOptions OPTIONS = new JsonSerializerOptions { IncludeFields = true };

	public static string UserName = "";

	public static void Save<T>(T _obj){
		PlayerPrefs.SetString(Property.SaveVersion() + typeof(T).Name, JsonSerializer.Serialize(_obj, OPTIONS));
		PlayerPrefs.Save();
	}

	// Null where nothing is stored.
	public static T Load<T>() where T : class {
		string key = Property.SaveVersion() + typeof(T).Name;
		if(!PlayerPrefs.HasKey(key)) return null;
		return JsonSerializer.Deserialize<T>(PlayerPrefs.GetString(key), OPTIONS);
	}

	public static void Load(){
		UserName = PlayerPrefs.GetString(Property.SaveVersion() + USER_NAME_KEY);
	}

	public static void SaveUserName(string _name){
		UserName = _name;
		PlayerPrefs.SetString(Property.SaveVersion() + USER_NAME_KEY, _name);
		PlayerPrefs.Save();
	}
}
