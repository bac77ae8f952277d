/*
 * Base for UI windows: Open instantiates the prefab at Resources path UI/<wndName>, parents it
 * under the given canvas, and Close destroys that instance.
 */
using UnityEngine;
public abstract class BaseWnd{//窗口抽象基类
	protected Transform _transform;
	public void Open(Transform canvas,string wndName){//打开窗口
		_transform = GameObject.Instantiate(Resources.Load("UI/"+wndName)as GameObject).transform;
		_transform.SetParent(canvas);
		// Position and scale are reset after SetParent so the window sits at the canvas origin at
		// unit size.
		_transform.localPosition = Vector3.zero;
		_transform.localScale = Vector3.one;
		_transform.name = wndName;
	}
	public virtual void Close(){//关闭窗口
		if(_transform != null && _transform.gameObject != null){
			GameObject.Destroy(_transform.gameObject);
		}
	}
	public virtual void Update(float dt){}
}
