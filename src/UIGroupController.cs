/*
 * Enables, disables, shows or hides a list of UI objects together. It touches only objects that
 * carry a BaseUIObject and whose current state differs from the request.
 */
using UnityEngine;

public class UIGroupController : DispatcherObject
{
	public GameObject[] UIList;

	private bool	m_isVisible;


	public override void Awake ()
	{
		base.Awake();
		this.m_isVisible    = true;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void EnableUIs()
	{
		foreach( GameObject obj in this.UIList )
		{
			BaseUIObject ui_obj	= obj.GetComponent<BaseUIObject>();

			if(ui_obj != null && ui_obj.IsEnable() == false)
			{
				ui_obj.SetEnable(true);
			}
		}
	}

	public void DisableUIs()
	{
		foreach( GameObject obj in this.UIList )
		{
			BaseUIObject ui_obj	= obj.GetComponent<BaseUIObject>();

			if(ui_obj != null && ui_obj.IsEnable())
			{
				ui_obj.SetEnable(false);
			}
		}
	}

	public void SetVisible(bool _isVisible)
	{
		// The flag is stored even when no object changes, and IsVisible reports this flag rather
		// than the objects' actual state; Awake sets it to true.
		this.m_isVisible	= _isVisible;

		foreach( GameObject obj in this.UIList )
		{
			if(obj.GetComponent<BaseUIObject>() != null)
			{
				BaseUIObject ui_obj	= obj.GetComponent<BaseUIObject>();

				if(ui_obj.IsVisible() != this.m_isVisible)
				{
					ui_obj.SetVisible(this.m_isVisible);
				}
			}
		}
	}

	public bool IsVisible()
	{
		return this.m_isVisible;
	}
}
