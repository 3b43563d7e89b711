// The start: a console host that does the engine's part. It builds the game's scene and its
// prefabs as blank placeholders (no engine scenes or art here), runs frames and reads typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Launch builds everything, Run turns a typed line into a click or button call plus a frame, and
/// Describe reads the scene back; both need Game, which BuildScene sets.
/// </summary>
public class Host {

	// Effect prefabs by name, with how long each lives.
	private static readonly Dictionary<string, float> EFFECTS = new Dictionary<string, float> {
		{ "ShotHit", 0.3f }, { "TargetBlast", 0.8f }, { "BlockBlast3", 0.5f }, { "BridgeInit", 0.3f },
		{ "BonusBack", 1.0f }, { "BonusEF2", 1.0f }, { "CountDown3", 0.5f }, { "CountDown2", 0.5f },
		{ "CountDown1", 0.5f }, { "CountDown0", 0.5f }, { "AllClearRun", 3.0f }, { "GameOverBlasts", 3.0f },
	};

	public gameBase Game;
	private GameObject pauseButton;
	private GameObject sampleInfo;
	private float frameTime;

	public static void Main(){
		Host host = Launch(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LaserGame"));
		Console.Write(host.Describe());
		string line;
		while((line = Console.ReadLine()) != null && line.Trim() != "quit"){
			Console.Write(host.Run(line));
		}
		// Reached on a typed quit and on end of input alike, so Engine.Quit runs once either way.
		host.Run("quit");
	}

	// Loads the scene with its save in prefsFolder and runs the first frame.
	public static Host Launch(string prefsFolder){
		// The prefs folder and the prefab factories are set before Engine.Load runs BuildScene, so
		// both are in place for the scene from its start.
		Engine.Reset();
		PlayerPrefs.Folder = prefsFolder;
		RegisterPrefabs();
		Host host = new Host();
		Engine.Load(host.BuildScene);
		host.frameTime = 1f / Application.targetFrameRate;
		host.Frames(1);
		return host;
	}

	public void Frames(int count){
		for(int i = 0; i < count; i++) Engine.Frame(frameTime);
	}

	// Runs one typed command and a frame, and answers what the screen then shows.
	public string Run(string line){
		// Two parts at most: the first word and the rest, which may hold spaces, as a caption
		// does.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		// A blank line answers nothing and runs no frame.
		if(words.Length == 0) return "";
		string command = words[0], arg = words.Length > 1 ? words[1].Trim() : "";
		// Read before the command runs, so shot, pause and captions are judged by the screen on
		// top when the line was typed.
		UIScreen top = App.UI.Top;
		Action<string> button;
		switch(command){
		case "quit":
			Engine.Quit();
			return "";
		case "wait":
			float seconds;
			if(!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "wait takes SECONDS.\n";
			// Rounded to whole frames: at a rate of 60, wait 1.5 runs 90 frames, wait 0.01 runs 1
			// and a negative time none.
			Frames((int)Math.Round(seconds / frameTime));
			return Describe();
		case "sample":
			// Each is added only when absent, so repeating sample adds nothing.
			if(!sampleInfo) sampleInfo = new GameObject("SampleInfo");
			if(!sampleInfo.GetComponent<SampleInfo>()) sampleInfo.AddComponent<SampleInfo>();
			break;
		case "click":
			// The argument must appear in brackets in one of GUILayout's items, the same ones
			// Describe prints as gui lines.
			if(!GUILayout.Items.Any(item => item.Contains("[" + arg + "]"))) return NotOffered(line);
			GUILayout.Click(arg);
			break;
		case "shot":
		case "pause":
			// Refused while any screen, the fade included, is open.
			if(top != null) return NotOffered(line);
			if(command == "shot") Click(Game.UIButton.gameObject, "OnNGUIButton_Shot");
			else Click(pauseButton, "OnNGUIButton_Pause");
			break;
		default:
			// The whole caption is tried first with an empty argument, then the first word with
			// the rest: share twitter matches its caption, while ranking Player1 calls ranking
			// with Player1.
			if(top != null && top.Buttons.TryGetValue(command + " " + arg, out button)) button("");
			else if(top != null && top.Buttons.TryGetValue(command, out button)) button(arg);
			else return NotOffered(line);
			break;
		}
		Frames(1);
		return Describe();
	}

	private static string NotOffered(string line){
		return "'" + line.Trim() + "' is not offered here; nothing changed.\n";
	}

	// An NGUI click reaches the button only while its collider is on.
	private static void Click(GameObject button, string message){
		// A disabled collider drops the click; the object must have a BoxCollider, as Button gives
		// it.
		if(button.GetComponent<BoxCollider>().enabled) button.SendMessage(message);
	}

	/// <summary>
	/// Screens print bottom first, top last; play lines come only while the status panel is on.
	/// </summary>
	public string Describe(){
		StringBuilder sb = new StringBuilder();
		foreach(UIScreen screen in App.UI.OpenScreens){
			sb.AppendLine("[" + screen.Name + "] " + string.Join(" | ", screen.Texts.Where(t => t != "")));
			if(screen.Buttons.Count > 0) sb.AppendLine("  buttons: " + string.Join(", ", screen.Buttons.Keys));
		}
		if(Game.StatusPanel.enabled) DescribePlay(sb);
		SoundManager.Channel bgm = App.Sound.BGM[0];
		// A track stopped with a fade keeps its name, shown as fading out, until SoundManager's
		// countdown ends.
		sb.AppendLine("sound: BGM " + (bgm.track == null ? "off" : bgm.track + (bgm.paused ? " (paused)" : "") + (bgm.fadeLeft > 0 ? " (fading out)" : ""))
			+ (App.Sound.StartedSE.Count > 0 ? "; SE " + string.Join(", ", App.Sound.StartedSE) : ""));
		// Cleared each time, so a started effect appears in the next answer only.
		App.Sound.StartedSE.Clear();
		foreach(string item in GUILayout.Items) sb.AppendLine("gui: " + item);
		return sb.ToString();
	}

	private void DescribePlay(StringBuilder sb){
		sb.AppendLine(string.Format("stage {0}/{1}  time {2} {3}  {4}  {5}", Game.getNowStage(), Game.getStageLimit(), Game.TimeText.text,
			Game.TimeText.GetComponent<TweenColor>().from, Game.getIsShotOK() ? "shot ready" : "no shot", Game.getIsGameBasePause() ? "paused" : "running"));
		Human human = UnityEngine.Object.FindObjectOfType<Human>();
		UISprite humanSprite = human ? human.GetComponent<UISprite>() : null;
		// One character per StageLights sprite, in All's order: o for _on, x for clear, a dot
		// otherwise, as for the registered game_stage_off.
		string lights = string.Concat(All<UISprite>(Game.getStatusPanelTransform()).Where(s => s.name.StartsWith("StageLights"))
			.Select(s => s.spriteName.EndsWith("_on") ? 'o' : s.spriteName.EndsWith("clear") ? 'x' : '.'));
		sb.AppendLine("human " + (humanSprite && humanSprite.enabled ? humanSprite.spriteName : "hidden") + "  lights " + lights);
		List<BlockControll> blocks = All<BlockControll>(Game.getGameObjTransform());
		// Moving means the moving part's clip speed is not zero.
		int moving = blocks.Count(b => b.moveBlock.animation[b.moveBlock.animation.clip.name].speed != 0);
		// Grouped by name in order of first appearance: two ShotHit effects show as ShotHit x2.
		sb.AppendLine("blocks " + blocks.Count + " (" + moving + " moving)  effects: "
			+ string.Join(", ", All<effect>(Game.EffectPanel.transform).GroupBy(e => e.name).Select(g => g.Key + (g.Count() > 1 ? " x" + g.Count() : ""))));
		// Shut only while the upper gate sits exactly on its tween's start; partway counts as
		// open.
		foreach(FloorControll floor in All<FloorControll>(Game.getGameObjTransform())){
			sb.AppendLine("floor " + floor.BackGround.GetComponent<TweenColor>().from + "  gates "
				+ (floor.GateU.transform.localPosition == floor.GateU.GetComponent<TweenPosition>().from ? "shut" : "open"));
		}
		foreach(TrailShot trail in All<TrailShot>(Game.getGameObjTransform())) sb.AppendLine("laser to x " + trail.transform.localPosition.x);
		if(Game.FaderUI.enabled) sb.AppendLine("fader " + Game.FaderUI.color.a.ToString("0.00"));
	}

	/// <summary>
	/// Depth first, each object before its children, and at most one T per object, from
	/// GetComponent.
	/// </summary>
	private static List<T> All<T>(Transform root) where T : Component {
		List<T> found = new List<T>();
		T own = root.GetComponent<T>();
		if(own) found.Add(own);
		foreach(Transform child in root) found.AddRange(All<T>(child));
		return found;
	}

	/// <summary>
	/// The three services share the App object, where the Singleton lookups behind App find them by
	/// type.
	/// </summary>
	private void BuildScene(){
		GameObject root = new GameObject("UI Root");
		GameObject app = Child("App", root);
		app.AddComponent<SoundManager>();
		app.AddComponent<UIManager>();
		app.AddComponent<RankingController>();
		Child("GameController", root).AddComponent<GameController>();
		Game = Child("gameBase", root).AddComponent<gameBase>();
		Game.UIcamera = Child("Camera", root).AddComponent<Camera>();
		Game.ngui_game_obj = Child("Game", root);
		Game.EffectPanel = Child("EffectPanel", root).AddComponent<UIPanel>();
		Game.StatusPanel = Child("StatusPanel", root).AddComponent<UIPanel>();
		Game.StatusButtonPanel = Child("StatusButtonPanel", root).AddComponent<UIPanel>();
		GameObject status = Game.StatusPanel.gameObject;
		Game.TimeText = Child("TimeText", status, 0, 340).AddComponent<UILabel>();
		Fading(Game.TimeText.gameObject);
		Game.TimeLabel = Child("TimeLabel", status, -80, 340).AddComponent<UILabel>();
		Game.TimeLabel.text = "TIME";
		Game.UIBG = Sprite(Child("UIBG", status), "ui_bg");
		Game.OverEffect = Child("OverEffect", status).AddComponent<UITiledSprite>();
		Fading(Game.OverEffect.gameObject);
		Game.UIBGEffect = Child("UIBGEffect", status).AddComponent<UITiledSprite>();
		Fading(Game.UIBGEffect.gameObject);
		Game.FaderUI = Sprite(Child("FaderUI", root), "fader");
		// The buttons sit well away from the laser's line (y 128).
		Game.UIButton = Button(Child("ShotButton", Game.StatusButtonPanel.gameObject, 480, -300));
		Game.UIButton.gameObject.AddComponent<UIButtonKeyBinding>();
		pauseButton = Button(Child("PauseButton", Game.StatusButtonPanel.gameObject, 560, 330)).gameObject;
	}

	private static GameObject Child(string name, GameObject parent, float x = 0, float y = 0){
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		// Set after parenting, so the object ends exactly at (x, y) relative to its parent.
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	private static UISprite Sprite(GameObject go, string spriteName){
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	private static UISprite Button(GameObject go){
		// Click reads this BoxCollider's enabled flag; the sprite takes the object's name, such as
		// ShotButton.
		go.transform.localScale = new Vector3(120, 120, 1);
		go.AddComponent<BoxCollider>();
		go.AddComponent<GameButton>();
		return Sprite(go, go.name);
	}

	private static void Fading(GameObject go){
		TweenColor tween = go.AddComponent<TweenColor>();
		// Only to is set, and the tween starts off, so nothing fades until it is enabled.
		tween.to = new Color(1, 1, 1, 0);
		tween.enabled = false;
	}

	private static GameObject Prefab<T>(string name, string spriteName) where T : Component, new() {
		GameObject go = new GameObject(name);
		if(spriteName != null) Sprite(go, spriteName);
		go.AddComponent<T>();
		return go;
	}

	/// <summary>
	/// Factories, not objects, are registered, so each call builds a fresh object; map chips come
	/// once per stage from STAGE_MIN to STAGE_LIMIT.
	/// </summary>
	private static void RegisterPrefabs(){
		string dir = ConstGame.PREFABS_ROOTDIR;
		Resources.Register(dir + "Container", () => new GameObject("Container"));
		Resources.Register(dir + "Human", HumanPrefab);
		Resources.Register(dir + "Target", () => Prefab<Target>("Target", "target"));
		Resources.Register(dir + "FloorSet", FloorSetPrefab);
		Resources.Register(dir + "TrailShot", () => Prefab<TrailShot>("TrailShot", "laser"));
		Resources.Register(dir + "BridgeController", () => Prefab<BridgeController>("BridgeController", null));
		Resources.Register(dir + "Bridge", () => Prefab<Bridge>("Bridge", "bridge"));
		Resources.Register(dir + "StageLights", () => Sprite(new GameObject("StageLights"), "game_stage_off").gameObject);
		Resources.Register(dir + "_Blocks/Block_1", BlockPrefab);
		for(int i = ConstGame.STAGE_MIN; i <= ConstGame.STAGE_LIMIT; i++){
			// Copied so each lambda keeps its own stage; the shared i would read STAGE_LIMIT + 1
			// once the loop ends.
			int stage = i;
			Resources.Register(dir + "_MapChips/TYPE_1/MapChips_" + stage, () => MapChipsPrefab(stage));
		}
		foreach(KeyValuePair<string, float> e in EFFECTS){
			string effectName = e.Key;
			float life = e.Value;
			Resources.Register(dir + "_Effect/" + effectName, () => EffectPrefab(effectName, life));
		}
	}

	private static GameObject HumanPrefab(){
		GameObject go = Prefab<Human>("Human", "gun01");
		// Scaled by 128 with the human, this puts the muzzle 48 to its right.
		go.GetComponent<Human>().ShotPosObj = Child("ShotPos", go, 0.375f, 0);
		return go;
	}

	private static GameObject FloorSetPrefab(){
		GameObject go = new GameObject("FloorSet");
		FloorControll floor = go.AddComponent<FloorControll>();
		// Shut, the gates sit 64 above and below the laser's line at y 128; each opens by sliding
		// 128 further, to 320 and -64.
		floor.GateU = Gate(go, "GateU", 192, 320);
		floor.GateD = Gate(go, "GateD", 64, -64);
		floor.BackGround = Background<UITiledSprite>(go, "BackGround");
		floor.LU_BackGround = Background<UISprite>(go, "LU_BackGround");
		floor.LD_BackGround = Background<UISprite>(go, "LD_BackGround");
		floor.RU_BackGround = Background<UISprite>(go, "RU_BackGround");
		floor.RD_BackGround = Background<UISprite>(go, "RD_BackGround");
		return go;
	}

	// A gate before the target that slides from y to openY.
	private static UISprite Gate(GameObject floor, string name, float y, float openY){
		GameObject go = Child(name, floor, 544, y);
		TweenPosition tween = go.AddComponent<TweenPosition>();
		// This shut position is what DescribePlay compares against.
		tween.from = go.transform.localPosition;
		tween.to = new Vector3(544, openY, 0);
		tween.duration = 0.3f;
		tween.enabled = false;
		return Sprite(go, "gate");
	}

	private static T Background<T>(GameObject floor, string name) where T : UISprite, new() {
		T sprite = Child(name, floor).AddComponent<T>();
		sprite.spriteName = name;
		Fading(sprite.gameObject);
		return sprite;
	}

	// A block hangs from its top left corner; its moving part goes 128 down and back each 2 s.
	private static GameObject BlockPrefab(){
		GameObject go = new GameObject("Block_1");
		BlockControll block = go.AddComponent<BlockControll>();
		block.Width = 64;
		block.Height = 128;
		block.MoveSpeed = 1;
		GameObject move = Child("BlockMove", go);
		Sprite(move, "block");
		// Length stays at the default 1 s, so ping-pong spends 1 s each way.
		move.AddComponent<Animation>().clip = new AnimationClip { name = "BlockMove", pingPong = true, to = new Vector3(0, -128, 0) };
		BoxCollider box = move.AddComponent<BoxCollider>();
		// The box spans x 0 to 64 and y 0 to -128, matching Width and Height.
		box.center = new Vector3(32, -64, 0);
		box.size = new Vector3(64, 128, 64);
		// The collider sits on the moving child; RootObj leads back to the block's root.
		move.AddComponent<BlockParams>().RootObj = go;
		block.moveBlock = move;
		return go;
	}

	// The level table. The laser's line is y 128: blocks of rows 1, 4 and 5 never reach it; a
	// block of row 2, from stage 2 on, crosses it while low and is clear of it when a stage starts.
	private static GameObject MapChipsPrefab(int stage){
		GameObject go = new GameObject("MapChips");
		MapChips chips = go.AddComponent<MapChips>();
		// For stage 3, rows 1, 4 and 5 get 3, 5 and 0, and row 2 gets 3 * 3 % 7 = 2.
		chips.setChipsValue(1, stage % 7, 1);
		chips.setChipsValue(4, (stage + 2) % 7, 1);
		chips.setChipsValue(5, (stage + 4) % 7, 1);
		if(stage > ConstGame.STAGE_MIN) chips.setChipsValue(2, stage * 3 % 7, 1);
		return go;
	}

	private static GameObject EffectPrefab(string name, float life){
		GameObject go = Prefab<effect>(name, name);
		go.GetComponent<effect>().DestroyTime = life;
		if(name == "BonusBack") go.AddComponent<EF_Cube>();
		if(name == "GameOverBlasts"){
			go.AddComponent<RandomBlasts>().m_effect_name = "BlockBlast3";
			// Nothing moves, since from and to match, and with no ping-pong the period is the 3 s
			// life, so the event fires once, at 1 s, sending HumanObjOff to this object.
			AnimationClip clip = new AnimationClip { name = name, length = life };
			clip.AddEvent(new AnimationEvent { time = 1.0f, functionName = "HumanObjOff" });
			go.AddComponent<Animation>().clip = clip;
		}
		return go;
	}
}
