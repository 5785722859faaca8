/*
 * Keeps track of the one login panel shown at a time, opening each through openPanel and relaying
 * that panel's events to this object's own listeners. Each opener except the warning does nothing
 * while a panel is open; the warning can show over another panel, which is held in m_coveredPanel.
 * The open state changes only in openPanel and onClosePanel, and each panel's close event drives
 * the latter.
 */
using UnityEngine;

public class LoginPanelManager : DispatcherObject
{
	public BasePanel Panel_Blind;
	
	public NicknamePanel Panel_Nickname;
	
	public BasePanel Panel_DataLoading;
	
	public DiscardNetworkPanel Panel_DiscardNetwork;
	
	public WarningPanel Panel_Warning;

	public MessagePopupPanel Panel_MessagePopup;

	public AccountPanel Panel_Account;
	
	private bool m_hasOpenedPanel;
	
	private BasePanel m_openedPanel;

	// The panel that the warning opened over; it is tracked again once the warning closes.
	private BasePanel m_coveredPanel;
	
	public override void Awake()
	{
		base.Awake();
		
		initialize();
	}
	
	private void Start()
	{
	}

	private void Update()
	{
	}
	
	/// <summary>
	/// This only asks the tracked panel to dismiss itself; the open state changes when that panel's
	/// close event reaches onClosePanel.
	/// </summary>
	public void ClosePanel()
	{
		if(m_hasOpenedPanel)
		{
			m_openedPanel.Dismiss();
		}
	}
	
	public void OpenBlindPanel()
	{
		if(!m_hasOpenedPanel)
		{
			openPanel(Panel_Blind);
		}
	}
	
	public void OpenNickNamePanel(GOSRun.NickNameWarningType _type)
	{
		if(!m_hasOpenedPanel)
		{
			Panel_Nickname.SetValidate(_type);
			
			openPanel(Panel_Nickname);
		}
	}
	
	public void OpenDataLoadingPanel()
	{
		if(!m_hasOpenedPanel)
		{
			openPanel(Panel_DataLoading);
		}
	}
	
	public void OpenDiscardNetworkPanel()
	{
		if(!m_hasOpenedPanel)
		{
			openPanel(Panel_DiscardNetwork);
		}
	}

	/// <summary>
	/// Unlike the other openers, this skips the open check, so a warning can show over a panel that
	/// is already open.
	/// </summary>
	public void OpenWarningPanel(string _message = "")
	{
		Panel_Warning.SetAddedMessage(_message);
		
		openPanel(Panel_Warning);
	}
	
	public void OpenMessagePopupPanel(string _message, string _title, bool _isOnlyConfirm = false)
	{
		if(!m_hasOpenedPanel)
		{
			// Confirm and cancel are hooked only here, so those replies reach this object's
			// listeners just for the message popup.
			Panel_MessagePopup.AddEventListener("confirm", onEvent);
			Panel_MessagePopup.AddEventListener("cancel", onEvent);
			Panel_MessagePopup.SetMessage(_message, _title, _isOnlyConfirm, false);
			
			openPanel(Panel_MessagePopup);
		}
	}

	public void OpenAccountPanel(bool _showRegistration = false)
	{
		if(!m_hasOpenedPanel)
		{
			// A request for registration picks tab 0; any other call picks tab 1.
			Panel_Account.SetTabIndex(_showRegistration ? 0 : 1);
			openPanel(Panel_Account);
		}
	}
	
	public bool HasOpenedPanel()
	{
		return m_hasOpenedPanel;
	}
	
	private void initialize()
	{
		// 초기화
		m_hasOpenedPanel = false;

		if (Panel_Account == null)
		{
			// When no panel is assigned, the account prefab is loaded from Resources and parented
			// under this object.
			GameObject go = Instantiate(Resources.Load("Prefabs/Panels/Panel_Account")) as GameObject;
			Panel_Account = go.GetComponent<AccountPanel>();
			Panel_Account.transform.parent = gameObject.transform;
		}


		// 전역 사용 패널 활성화
		Panel_Blind.gameObject.SetActive(true);
		Panel_Nickname.gameObject.SetActive(true);
		Panel_DataLoading.gameObject.SetActive(true);
		Panel_DiscardNetwork.gameObject.SetActive(true);
		Panel_Warning.gameObject.SetActive(true);
		Panel_MessagePopup.gameObject.SetActive(true);
		Panel_Account.gameObject.SetActive(true);
	}

	private void openPanel(BasePanel _panel)
	{
		// Reopening the panel already tracked, such as a second warning, keeps the earlier covered
		// panel.
		if(m_hasOpenedPanel && m_openedPanel != _panel)
		{
			m_coveredPanel = m_openedPanel;
		}
		
		m_hasOpenedPanel = true;
		m_openedPanel = _panel;
		m_openedPanel.AddEventListener("close", onClosePanel);
		m_openedPanel.AddEventListener("opened", onEvent);
		m_openedPanel.AddEventListener("update", onEvent);
		m_openedPanel.AddEventListener("change", onEvent);
		m_openedPanel.BringIn();
		DispatchEvent(new BaseEvent("open", gameObject));
	}
	
	private void onClosePanel(BaseEvent _event)
	{
		BasePanel panel = _event.GetTarget().GetComponent<BasePanel>();
		panel.RemoveEventListener("close", onClosePanel);
		// The types that did not fire during this open are unhooked too, so a later open forwards each once.
		foreach (string type in new[] { "opened", "update", "change", "confirm", "cancel" })
		{
			panel.RemoveEventListener(type, onEvent);
		}
		
		// A panel stays open while the other of a warning and the panel under it is still shown.
		if(panel == m_openedPanel)
		{
			m_openedPanel = m_coveredPanel;
		}
		// Example: a popup is covered by a warning. Closing the popup leaves the warning tracked
		// and the flag true. Closing the warning then sets the tracked panel to null and the flag
		// to false.
		m_hasOpenedPanel = m_coveredPanel != null;
		m_coveredPanel = null;
		DispatchEvent(new BaseEvent("close", gameObject));
	}
	
	private void onEvent(BaseEvent _event)
	{
		// Each type is unhooked after its first event, so later events of that type are not
		// forwarded until the panel opens again.
		_event.GetTarget().GetComponent<BasePanel>().RemoveEventListener(_event.GetEventType(), onEvent);
		DispatchEvent(_event);
	}
}
