/// <summary>
/// The framework's services, each the scene's one instance.
/// </summary>
public static class App {
	public static SoundManager Sound { get { return Singleton<SoundManager>.GetInstance(); } }
	public static UIManager UI { get { return Singleton<UIManager>.GetInstance(); } }
	public static RankingController Ranking { get { return Singleton<RankingController>.GetInstance(); } }
}
