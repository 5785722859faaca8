/*
 * Wraps buttons that carry UIRadioBtn components, selecting one by index and reporting the
 * selected index. Any value change on a button makes the group dispatch a "change" event whose
 * target is the button that is now on. Enabling the group resets the selection to the first
 * button.
 */
using UnityEngine;

public class UIRadioButtonGroup : DispatcherObject
{
    public BaseUIButton[]   RadioButtonList;

    public override void Awake ()
    {
        base.Awake();
    }

    /// <summary>
    /// Runs on every enable. It resets the selection to the first button and hooks the value-changed
    /// delegate once, however often the group is enabled.
    /// </summary>
    void OnEnable()
    {
        this.initialize();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetVisible(bool _value)
    {
        foreach(BaseUIButton button in this.RadioButtonList)
        {
            button.SetVisible(_value);
        }
    }

    public int GetSelectedIndex()
    {
        // Returns -1 when no button is on, and the lowest index when several are on.
        int result     = -1;
        for(int i=0; i<this.RadioButtonList.Length; ++i)
        {
            if(this.RadioButtonList[i] != null && this.RadioButtonList[i].GetComponent<UIRadioBtn>() != null)
            {
                UIRadioBtn radio     = this.RadioButtonList[i].GetComponent<UIRadioBtn>();

                if(radio.Value)
                {
                    result  = i;
                    break;
                }
            }
        }

        return result;
    }


    public void SetSelectByIndex(int _index)
    {
        if(this.RadioButtonList.Length == 0)
        {
            // An empty list throws, while a negative index or one at or beyond the length turns
            // every button off instead; with 3 buttons, index 3 clears them all.
            throw new UnityException("Has not RadioButtons");
        }


        if(this.RadioButtonList.Length <= _index)
        {
            _index  = -1;
        }

        // 모든 버튼 선택 해제
        if(_index < 0)
        {
            foreach(BaseUIButton button in this.RadioButtonList)
            {
                button.GetComponent<UIRadioBtn>().Value = false;
            }
        }
        else
        {
            // Only the chosen button is written here, and the other buttons are not touched.
            this.RadioButtonList[ _index ].GetComponent<UIRadioBtn>().Value   = true;
        }
    }

    private void initialize()
    {
        // 초기화
        if(this.RadioButtonList.Length > 0)
        {
            // Entries that are null or lack a UIRadioBtn are skipped, so index 0 is selected only
            // if its button has one.
            for(int i=0; i<this.RadioButtonList.Length; ++i)
            {
                if(this.RadioButtonList[i] != null && this.RadioButtonList[i].GetComponent<UIRadioBtn>() != null)
                {
                    UIRadioBtn radio     = this.RadioButtonList[i].GetComponent<UIRadioBtn>();

                    radio.RemoveValueChangedDelegate(this.onChangeValue);
                    radio.AddValueChangedDelegate(this.onChangeValue);
                    radio.Value     = false;
                    if(i == 0)
                    {
                        radio.Value     = true;
                    }
                }
            }
        }
    }
    private void onChangeValue(IUIObject _obj)
    {
        foreach(BaseUIButton button in this.RadioButtonList)
        {
            // A "change" event is dispatched for each button that is on, so several events follow
            // when more than one is on.
            if(button.GetComponent<UIRadioBtn>() != null && button.GetComponent<UIRadioBtn>().Value )
            {
                this.DispatchEvent( new BaseEvent("change", button.gameObject) );
            }
        }
    }
}
