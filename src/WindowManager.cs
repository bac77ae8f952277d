/*
 * Keeps at most one window per type, keyed by the type's class name, which also names the prefab
 * BaseWnd.Open loads. Initialize must run before Open because windows are parented to the canvas
 * it finds.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindowManager : Singleton<WindowManager> {
	Transform _canvas;//画布
	public Camera uiCamera;
	Dictionary<string,BaseWnd>_windows = new Dictionary<string,BaseWnd>();
	public WindowManager(){}
	public void Initialize(){//初始化画布
		_canvas = GameObject.Find("UI/Canvas").transform;
		uiCamera = GameObject.Find("UI/UICamera").GetComponent<Camera>();
	}
	public T Open<T>() where T :BaseWnd,new(){//打开窗口
		string name = typeof(T).Name;
		// Opening an already open type returns the existing instance, with no second prefab.
		if(_windows.ContainsKey(name)){
			return _windows[name] as T;
		}
		T wnd = new T();
		wnd.Open(_canvas,name);
		_windows.Add(name,wnd);
		return wnd;
	}
	public void Close<T>() where T : BaseWnd{//关闭窗口
		string name = typeof(T).Name;
		if(_windows.ContainsKey(name)){
			_windows[name].Close();
			_windows.Remove(name);
		}
	}
	public T Get<T>() where T : BaseWnd{//获取窗口
		string name = typeof(T).Name;
		if(_windows.ContainsKey(name)){
			return _windows[name]as T;
		}
		return null;
	}
	/// <summary>
	/// Forwards the frame time to every open window.
	/// </summary>
	public void Update(float dt){
		foreach(BaseWnd wnd in _windows.Values){
			wnd.Update(dt);
		}
	}
	/// <summary>
	/// Windows are only forgotten here, not closed, so their objects stay in the scene.
	/// </summary>
	public void Clear(){
		_windows.Clear();
	}
}
