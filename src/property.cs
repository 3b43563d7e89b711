using UnityEngine;

/// <summary>
/// Static app settings; the static constructor runs init on first use, and with release set it
/// switches to production values.
/// </summary>
public static class Property {

	public static string BundleIdentifier   = "com.example.lasergame";
	public static bool enBinary = true;
	public static string enIdentifier   = "com.example.lasergame";
	
	public static string DEVELOPMENT_API_URL = "http://stg.api.studio.example/";
	public static string PRODUCTION_API_URL = "http://api.studio.example/";
	
	public static int APP_ID = 12;  // ユニークパス取得の為のアプリケーションIDで最低でも他アプリとは被らない値にしておく事.
	
	public static int RANKING_TYPE_INCREMENT = 0;   //加算方式
	
	public static int RANKING_ID_NORMAL = 0;      //通常ランキング
	
	public static int RANKING_TERM_TOTAL  = 0;    //トータルランキング
	public static int RANKING_TERM_DAILY  = 1;    //デイリーランキング
	public static int RANKING_TERM_WEEKLY = 2;    //ウィークリーランキング
	
	public static int RANKING_MAX_LIMIT		= 100;	//ランキング取得リミット数
	
	public static string SAVE_VERSION = "10011";

	/// <summary>
	/// Returns the version plus an underscore, which is "9999_" once init has run with release
	/// true.
	/// </summary>
	public static string SaveVersion() {
		return Property.SAVE_VERSION + "_";	
	}

	public static bool release = true;
	
	public static SystemLanguage language=SystemLanguage.English;
	public static SystemLanguage targetLanguage=SystemLanguage.English;
	public static int LanguageIndex=1;
	
	public static bool analytics = false;
	
	public static bool debugMax = false;
	
	public static bool debugLog = false;
	
	public static Vector3 screen = new Vector3( 480, 800, 0 );
	
	public static void init(){
		if( release == true ){
			
			SAVE_VERSION = "9999";
			
			// The language follows the device setting, while targetLanguage stays English.
			language = Application.systemLanguage;
			LanguageIndex = 1;
			analytics = true;
			debugMax = false;
			debugLog = false;

			// Static field initializers, ApiUrl's below included, all run before the static
			// constructor body, so this production value is the one that stays.
			ApiUrl = PRODUCTION_API_URL;
			if(enBinary){
				Property.BundleIdentifier = Property.enIdentifier;
				
			}

		}
	}

	public static string ApiUrl  =  DEVELOPMENT_API_URL;
	
	//static constructor
	static Property() {
		Property.init();
	}
}
