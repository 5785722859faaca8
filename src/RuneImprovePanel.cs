using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class RuneImprovePanel : BasePanel
{
	/************************************************************
	* const, variable
	************************************************************/
	// 고정값
	private const float CORRECT_VALUE_FOR_DOWN_GRADE = 0.3f;
	private const float CORRECT_VALUE_FOR_TWO_DOWN_GRADE = 0.1f;
	
	// UI Components
	public RuneImage Image_SelectedRuneIcon;	// 강화위한 룬 슬롯 Image
	public RuneImage Image_BaseRuneIcon;		// 기본 재료 룬 슬롯 Image
	public BaseUIButton Button_Improve;			// 강화 버튼
	public SpriteText Text_Price;			// 가격
	public GUITextDelegator GUIText_SelectedRuneRefineLevel;
	public GUITextDelegator GUIText_BaseRuneRefineLevel ;
	public GUITextDelegator GUIText_RuneName;		// 선택 룬 이름
	public GUITextDelegator GUIText_RuneOption;		// 선택 룬 옵션
	public GUITextDelegator GUIText_RuneImprovePercent;	// 강화 예상 성공률
	public GUITextDelegator GUIText_RuneImproveDesc;	// 룬 강화 설명

	// 변수
	private long			m_selectedUserRuneSeq;
	private long			m_baseUserRuneSeq;
	private int				m_failedRefineCount;		// 강화 실패 횟수
	private GOSRun.UserRuneInfo	m_selectedUserRuneInfo;
	private GOSRun.UserRuneInfo	m_baseUserRuneInfo;

	/************************************************************
	* public functions
	************************************************************/
	// 강화되는 룬 등록
	public void SetSelecteUserRuneInfo(long _seq)
	{
		m_selectedUserRuneSeq = _seq;
		m_selectedUserRuneInfo = UserDataManager.Instance.GetUserRuneInfoBySeq(_seq);
	}

	// 재료 룬 등록
	public void SetBaseUserRuneInfo(long _seq)
	{
		m_baseUserRuneSeq = _seq;
		m_baseUserRuneInfo = UserDataManager.Instance.GetUserRuneInfoBySeq(_seq);

		// Recalculates the chance right away so the display follows each material change;
		// selecting the target alone does not recalculate it.
		updateImprovePercent();
	}

	public long GetSelectedRuneSeq()
	{
		return m_selectedUserRuneSeq;
	}

	public long GetBaseRuneSeq()
	{
		return m_baseUserRuneSeq;
	}

	public void SetFailedRefineCount(int _failedRefineCount)
	{
		m_failedRefineCount = _failedRefineCount;
	}

	// BasePanel - override
	public override void BringIn()
	{
		// The tutorial finish event is sent only when the panel is enabled; the base BringIn runs
		// in either case.
		if(m_isEnable)
		{
			updateUIs();

			// 튜토리얼 종료
			DispatchEvent(new TutorialEvent("finish scene", null, GOSRun.TileType.Normal));
		}

		base.BringIn();
	}

	/**********************************************************
	 * initialize
	 * 
	 * UI 비활성화
	 **********************************************************/
	protected override void initialize()
	{
		base.initialize();
		disableUIs();
	}

	/**********************************************************
	 * bringInStart
	 * 
	 * 버튼에 delegate 연결
	 **********************************************************/
	protected override void bringInStart()
	{
		base.bringInStart();

		// Resets the material to "none" each time the panel opens: seq -1 keeps the material icon
		// hidden and ID 0 makes the chance and the button checks treat the slot as empty.
		m_baseUserRuneSeq = -1;
		// A placeholder with ID 0 keeps later reads of m_baseUserRuneInfo from failing before a
		// material is chosen.
		m_baseUserRuneInfo = new GOSRun.UserRuneInfo(0, GOSRun.RuneGrade.C, 0, false);

		// add delegate
		Button_Improve.AddEventListener("selected", OnSelectedButtons);
	}

	/**********************************************************
	 * bringInEnded
	 * 
	 * UI 및 강화 예상 확률 업데이트
	 **********************************************************/
	protected override void bringInEnded()
	{
		// updateImprovePercent runs after updateUIs and sets the improve button again from its own
		// check, so its result is the one left on screen.
		updateUIs();
		updateImprovePercent();

		base.bringInEnded();
	}

	/**********************************************************
	 * dismissStart
	 * 
	 * 버튼에 delegate 해제
	 **********************************************************/
	protected override void dismissStart()
	{
		// remove delegate
		Button_Improve.RemoveEventListener("selected", OnSelectedButtons);

		disableUIs();

		// Clears the new-rune marks when the panel closes.
		UserDataManager.Instance.UncheckNewRunes();
		base.dismissStart();
	}

	/************************************************************
	* private functions
	************************************************************/
	// UI 비활성화
	private void disableUIs()
	{
		Button_Improve.SetEnable(false);
		Text_Price.gameObject.SetActive(false);
		GUIText_SelectedRuneRefineLevel.SetVisible(false);
		GUIText_BaseRuneRefineLevel.SetVisible(false);
		GUIText_RuneName.SetVisible(false);
		GUIText_RuneOption.SetVisible(false);
		GUIText_RuneImprovePercent.SetVisible(false);
		GUIText_RuneImproveDesc.SetVisible(false);
	}

	// UI 업데이트
	private void updateUIs()
	{
		StringBuilder nameStr = new StringBuilder();
		StringBuilder optionStr = new StringBuilder();
		StringBuilder refineStr = new StringBuilder();

		Button_Close.SetEnable(true);

		bool isEnableImprove = true;

		//// 선택된 룬
		if(m_selectedUserRuneInfo.ID > 0)
		{
			Image_SelectedRuneIcon.gameObject.SetActive(true);
			Image_SelectedRuneIcon.SetRuneInfo(m_selectedUserRuneInfo.ID, m_selectedUserRuneInfo.Grade);

			// 강화 레벨
			refineStr.Append(m_selectedUserRuneInfo.RefineLevel);

			GOSRun.RuneInfo runeInfo = DBManager.Instance.GetRuneInfoByID(m_selectedUserRuneInfo.ID);

			// Only an exact match with MaxRefineLevel locks the button here.
			if(m_selectedUserRuneInfo.RefineLevel == runeInfo.MaxRefineLevel)
			{
				isEnableImprove = false;
			}

			// 룬 이름
			nameStr.Append(m_selectedUserRuneInfo.Grade);
			nameStr.Append(". ");
			nameStr.Append(runeInfo.Name);
			nameStr.Append(" Lv.");
			nameStr.Append(m_selectedUserRuneInfo.RefineLevel);

			GOSRun.OptionValueInfo mainOption = new GOSRun.OptionValueInfo(0, 0f, 0f, 0f);
			GOSRun.OptionValueInfo subOption = new GOSRun.OptionValueInfo(0, 0f, 0f, 0f);

			// 부옵션 있을 시
			if(m_selectedUserRuneInfo.SubOptionInfoList.Count > 0)
			{
				subOption = m_selectedUserRuneInfo.SubOptionInfoList[0];
			}

			// 주옵션
			List<GOSRun.OptionValueInfo> optionInfoList = new List<GOSRun.OptionValueInfo>();
			foreach(KeyValuePair<int, GOSRun.OptionValueInfo> pair in runeInfo.OptionList)
			{
				optionInfoList.Add(pair.Value);
			}

			// Takes the first entry of OptionList as the main option, so the rune data must hold
			// at least one option or this throws.
			mainOption = optionInfoList[0];

			float value = OptionUtility.GetBaseValueByRuneGrade(m_selectedUserRuneInfo.ID, mainOption.Value, m_selectedUserRuneInfo.Grade, m_selectedUserRuneInfo.RefineLevel);

			GOSRun.RuneGrade grade = m_selectedUserRuneInfo.Grade;
			int refineLevel = m_selectedUserRuneInfo.RefineLevel;

			// 옵션 설명
			optionStr.Append("<color=#202020FF>");
			optionStr.Append(
				OptionUtility.CreateOptionDescriptionForRune(mainOption.ID, value, refineLevel, runeInfo.OptionIncreaseValueList[grade], 30)
			);
			optionStr.Append("</color>\n");

			// 부 옵션 추가
			if(subOption.ID > 0)
			{
				optionStr.Append("<color=#202020FF>");
				optionStr.Append(
					OptionUtility.CreateOptionDescriptionForRune(subOption.ID, subOption.Value, 1, 0f, 0)
				);
				optionStr.Append("</color>");
			}
			else
			{
				optionStr.Append("<color=#B2B2B2FF>");
				optionStr.Append(DBManager.Instance.GetStringData(203));
				optionStr.Append("</color>");
			}

			// 강화 재료가 되는 룬으로 결정되였다가 다시 선택해제 되었을 경우
			if(isEnableImprove && m_baseUserRuneInfo.ID <= 0)
			{
				isEnableImprove = false;
			}
		}

		//// 기본 재료 룬 (Image만 강화시에만 변경)
		Image_BaseRuneIcon.gameObject.SetActive(m_baseUserRuneSeq > 0);
		Image_BaseRuneIcon.SetRuneInfo(m_baseUserRuneInfo.ID, m_baseUserRuneInfo.Grade);


		//// 개량 버튼
		Button_Improve.SetEnable(isEnableImprove);

		//// 개량 대상
		GUIText_SelectedRuneRefineLevel.SetVisible(refineStr.ToString() != string.Empty);
		GUIText_RuneName.SetVisible(true);
		GUIText_RuneOption.SetVisible(true);
		GUIText_RuneImproveDesc.SetVisible(true);

		// Text 설정
		GUIText_SelectedRuneRefineLevel.SetText(refineStr.ToString());
		GUIText_RuneName.SetText(nameStr.ToString());
		GUIText_RuneOption.SetText(optionStr.ToString());
		GUIText_RuneImproveDesc.SetText(DBManager.Instance.GetStringData(207));
	}

	// 강화 예상 확률 업데이트
	private void updateImprovePercent()
	{
		float percent = 0f;
		float fixPercent = 0f;
		StringBuilder percentStr = new StringBuilder();
		StringBuilder priceStr = new StringBuilder();
		StringBuilder refineStr = new StringBuilder();

		// 강화비용
		GOSRun.RuneRefineInfo runeRefineInfo = UserDataManager.Instance.GetRuneRefineInfo(m_selectedUserRuneInfo.Grade, m_selectedUserRuneInfo.RefineLevel);

		if(m_baseUserRuneInfo.ID > 0)
		{
			//// 강화 확률
			percent = runeRefineInfo.BaseRate;

			//// 등급에 대한 보정값
			switch(m_selectedUserRuneInfo.Grade)
			{
			// The chance depends on the grades of both runes: a material of higher grade than the
			// target makes success certain (1), the same grade keeps the base rate, one grade
			// lower multiplies it by 0.3 and two grades lower by 0.1.
			case GOSRun.RuneGrade.C: // 강화하려는 등급이 하급일때
				switch(m_baseUserRuneInfo.Grade)
				{
				case GOSRun.RuneGrade.C:
					percent = percent * 1f;
					break;
				case GOSRun.RuneGrade.B:
				case GOSRun.RuneGrade.A:
					percent = 1f;
					break;
				}
				break;
			case GOSRun.RuneGrade.B: // 강화하려는 등급이 중급일때
				switch(m_baseUserRuneInfo.Grade)
				{
				case GOSRun.RuneGrade.C: // 재료가 하급일때
					percent = percent * CORRECT_VALUE_FOR_DOWN_GRADE;
					break;
				case GOSRun.RuneGrade.B: // 재료가 중급일때
					percent = percent * 1f;
					break;
				case GOSRun.RuneGrade.A:
					percent = 1f;
					break;
				}
				break;
			case GOSRun.RuneGrade.A: // 강화하려는 등급이 상급일때
				switch(m_baseUserRuneInfo.Grade)
				{
				case GOSRun.RuneGrade.C:
					percent = percent * CORRECT_VALUE_FOR_TWO_DOWN_GRADE;
					break;
				case GOSRun.RuneGrade.B:
					percent = percent * CORRECT_VALUE_FOR_DOWN_GRADE;
					break;
				case GOSRun.RuneGrade.A:
					percent = percent * 1f;
					break;
				}
				break;
			}

			// 기본 재료 진화 단계 계산
			if(percent < 1f)
			{
				// A material whose grade has already set the chance to 1 gets no refine-level
				// bonus. Otherwise each refine level above 1 adds 10% of the current chance; a
				// level-3 material on a 0.4 chance gives 0.4 * 1.2 = 0.48. A level-0 material
				// lowers it by 10%. The result is capped at 1.
				percent = Mathf.Min(1f, percent * (1 + CORRECT_VALUE_FOR_TWO_DOWN_GRADE * (m_baseUserRuneInfo.RefineLevel - 1)));
			}

			//// 강화율 증가 (보너스 성공 확률 증가)
			fixPercent = m_failedRefineCount * runeRefineInfo.FailFixRate;

			refineStr.Append(m_baseUserRuneInfo.RefineLevel);
		}



		//// 강화 확률
		percentStr.Append(DBManager.Instance.GetStringData(206));
		percentStr.Append(" : ");
		// A zero chance, as when no material is set, shows "--" instead of "0%".
		percentStr.Append(percent == 0 ? "--" : string.Format("{0:0.##}", percent * 100f));
		percentStr.Append("%");
		if(fixPercent > 0)
		{
			percentStr.Append("<color=red> + ");
			percentStr.Append(string.Format("{0:0.##}", fixPercent * 100f));
			percentStr.Append("%</color>");
		}

		//// 강화 비용
		int price = runeRefineInfo.NeededGold;
		// Thousands separators; with the "0,0" format a price of 0 still prints as "00".
		priceStr.Append(string.Format("{0:0,0}", price));


		//// 기본 재료 룬 슬롯
		Image_BaseRuneIcon.gameObject.SetActive(m_baseUserRuneSeq > 0);
		Image_BaseRuneIcon.SetRuneInfo(m_baseUserRuneInfo.ID, m_baseUserRuneInfo.Grade);

		// 강화 비용
		Text_Price.gameObject.SetActive(true);
		Text_Price.Text = priceStr.ToString();

		//// 강화 버튼
		bool isEnableAdd = false;
		// Needs both a material and a target below its max refine level; this decides the final
		// state of the improve button.
		if(m_selectedUserRuneInfo.RefineLevel < DBManager.Instance.GetRuneInfoByID(m_selectedUserRuneInfo.ID).MaxRefineLevel
			&& m_baseUserRuneInfo.ID > 0)
		{
			isEnableAdd = true;
		}
		Button_Improve.SetEnable(isEnableAdd);


		//// 개량 대상
		GUIText_BaseRuneRefineLevel.SetVisible(refineStr.ToString() != string.Empty);
		GUIText_RuneImprovePercent.SetVisible(true);

		// Text 설정
		GUIText_BaseRuneRefineLevel.SetText(refineStr.ToString());
		GUIText_RuneImprovePercent.SetText(percentStr.ToString());
	}

	/************************************************************
	* event handler
	************************************************************/
	// 버튼 클릭 이벤트 리스너
	private void OnSelectedButtons(BaseEvent _event)
	{
		GameObject flicked = _event.GetTarget();

		// 룬 강화
		if(flicked == Button_Improve.gameObject)
		{
			GOSRun.RuneRefineInfo info = UserDataManager.Instance.GetRuneRefineInfo(m_selectedUserRuneInfo.Grade, m_selectedUserRuneInfo.RefineLevel);

			// 골드가 충분할 때
			if(UserDataManager.Instance.GetGoldCount() >= info.NeededGold)
			{
				// Locks the UI before sending the improve request, so the button cannot send a
				// second request before the result comes back.
				disableUIs();
				DispatchEvent(new RuneEvent("rune improve", null));
			}
			// 골드 부족함
			else
			{
				DispatchEvent(new ShortageEvent("shortage gold", "rune", gameObject));
			}
		}
	}
}
