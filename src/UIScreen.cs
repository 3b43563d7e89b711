using System;
using System.Collections.Generic;

/// <summary>
/// A screen: open or closed, its texts, and its buttons by caption.
/// </summary>
public class UIScreen {

	public readonly string Name;
	public readonly List<string> Texts = new List<string>();
	public readonly Dictionary<string, Action<string>> Buttons = new Dictionary<string, Action<string>>();
	private readonly List<UIScreen> openScreens;

	public UIScreen(string _name, List<UIScreen> _openScreens){
		Name = _name;
		openScreens = _openScreens;
	}

	public bool IsOpen { get { return openScreens.Contains(this); } }

	// An open screen comes to the top again.
	public void Open(){
		openScreens.Remove(this);
		openScreens.Add(this);
	}

	public void Close(){
		openScreens.Remove(this);
	}

	public void SetTexts(params string[] _texts){
		Texts.Clear();
		Texts.AddRange(_texts);
	}
}
