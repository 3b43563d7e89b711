namespace Message{
	/// コモンで使うメッセージ
	public enum Common_msg{
		/// <summary>
		/// Values run from 0 with no gaps, so MAX_NUM always equals the number of keys; add new
		/// keys just before it and raise it.
		/// </summary>
		GAMESTART = 0,									// ゲームスタート
		STAGECLEAR = 1,									// ステージクリア
		RECOMMENDAPP = 2,								// おすすめアプリ
		HOWTO_TITLE = 3,								// 遊び方
		MENU = 4,										// メニュー
		RETRY = 5,										// リトライ
		STAGESELECT = 6,								// ステージセレクト
		TO_TITLE = 7,									// タイトルへ戻る
		RANKING_RANK = 8,								// ランキング　順位
		RANKING_TOPRANK = 9,							// ランキング　1位
		RANKING_WEEKLY = 10,							// ランキング　週間
		BUTTONRANKING_REQ_TEXT = 11,					// デフォルトのランキングボタン文言
		UI_RANKPOINT = 12,								// ランキング　ポイント
		RANKING_USER_NAME_ERROR_TITLE = 13,				// 名前登録不備発生時のエラー文言
		RANKING_USER_NAME_ERROR_MESSAGE = 14,				// 名前登録不備発生時のエラー文言
		RANKING_USER_NAME_ERROR_BUTTONCAPTION = 15,		// ランキング　ボタンキャプション
		RANKING_NETWORK_ERROR_TITLE = 16,					// ランキング　ネットワークエラー
		RANKING_NETWORK_ERROR_MESSAGE = 17,				// ランキング　ネットワークエラー
		RANKING = 18,					// ランキング
		BEST_SCORE = 19,				// ベストスコア
		RANK = 20,						// 順位
		PEOPLE = 21,					// 人
		NAME = 22,						// 名前
		BUTTON_OK = 23,					// OK
		BUTTON_CANCEL = 24,				// キャンセル
		REGISTER_RANKING_CAPTION = 25,	// ランキング登録
		REGISTER_RANKING_INPUT_NAME = 26,	// お名前を入力してください
		REGISTER_RANKING_DESCRIPTION_1 = 27,	// ランキングで順位を競おう！
		REGISTER_RANKING_DESCRIPTION_2 = 28,	// Enterキーで名前を入力可能
		ALERT_RANKING_NAME = 29,		// ルール説明
		/// <summary>
		/// Landscape counterparts of keys 26, 27 and 29.
		/// </summary>
		REGISTER_RANKING_INPUT_NAME_LANDSCAPE = 30,	// お名前を入力してください
		REGISTER_RANKING_DESCRIPTION_1_LANDSCAPE = 31,	// ランキングで順位を競おう！
		ALERT_RANKING_NAME_LANDSCAPE = 32,		// ルール説明
		RANKING_OUT_OF_RANK = 33,				// 順位外
		WEBVIEW_BACK = 34,				// Web画面を閉じる時の確認メッセージ
		/// <summary>
		/// Count of keys, not a text key itself; it must stay last.
		/// </summary>
		MAX_NUM = 35
	};
	
	/// ゲームで使うメッセージ。
	public enum Game_msg{
		TIMELABEL = 0,
		TITLE_MENU = 1,
		RESULT_TITLE = 2,								// リザルト
		GAMEOVER = 3,
		HELP = 4,										// 遊び方
		GAME_TITLE = 5,									// ゲームタイトル
		/// <summary>
		/// CLASS_000 to CLASS_029 are 30 consecutive values from 6, so CLASS_000 + n is CLASS_n;
		/// for example 6 + 26 = 32 is CLASS_026.
		/// </summary>
		CLASS_000 = 6,									// クラス
		CLASS_001 = 7,
		CLASS_002 = 8,
		CLASS_003 = 9,
		CLASS_004 = 10,
		CLASS_005 = 11,
		CLASS_006 = 12,
		CLASS_007 = 13,
		CLASS_008 = 14,
		CLASS_009 = 15,
		CLASS_010 = 16,
		CLASS_011 = 17,
		CLASS_012 = 18,
		CLASS_013 = 19,
		CLASS_014 = 20,
		CLASS_015 = 21,
		CLASS_016 = 22,
		CLASS_017 = 23,
		CLASS_018 = 24,
		CLASS_019 = 25,
		CLASS_020 = 26,
		CLASS_021 = 27,
		CLASS_022 = 28,
		CLASS_023 = 29,
		CLASS_024 = 30,
		CLASS_025 = 31,
		CLASS_026 = 32,					// ここから
		CLASS_027 = 33,
		CLASS_028 = 34,					// ここまでが全ステージクリアの時のランクに使う
		CLASS_029 = 35,					// リザルトに表示するランク
		SNS_HASH_TAG = 36,				// SNS投稿のハッシュタグ
		ANDROID_URL = 37,				// ストアURL
		APPSTORE_URL = 38,				// ストアURL
		COMMON_SNS_MSG = 39,			// SNS共通メッセージ
		RESULT_SNS_00_MSG = 40,			// リザルト通常
		RESULT_SNS_01_MSG = 41,			// リザルトおしい
		RESULT_SNS_02_MSG = 42,			// リザルトベストスコア
		SECONDS = 43,					// ○秒経過
		LINE_FEED = 44,					// 改行コード
		Result = 45,
		/// <summary>
		/// Count of keys, which are numbered 0 to 45 without gaps.
		/// </summary>
		MAX_NUM = 46
	};
}
