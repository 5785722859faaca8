/*
 * Hosts a set of child panels that a row of radio buttons switches between, showing one child at a
 * time. SetTabIndex stores which tab opens next. bringInEnded selects that button, brings in its
 * panel and starts listening to the buttons, and dismissStart hides the current panel and stops
 * listening. RadioButtonList and TabPanelList are paired by index, so they must match in length
 * and order.
 */
using UnityEngine;

public class TabPanel : BasePanel
{
    public UIRadioButtonGroup   RadioButtonGroup;
    public BaseUIButton[]       RadioButtonList;
    public BasePanel[]          TabPanelList;

    protected int               m_selectedIndex;

    /// <summary>
    /// Indices outside the panel list are ignored, and a valid one takes effect at the next
    /// bringInEnded rather than at once.
    /// </summary>
    public void SetTabIndex(int _index)
    {
        if(0 <= _index && _index < this.TabPanelList.Length)
        {
            this.m_selectedIndex    = _index;
        }
    }

    protected override void initialize()
    {
        foreach(BasePanel panel in this.TabPanelList)
        {
            panel.Dismiss();
        }

        this.m_selectedIndex    = 0;

        base.initialize();
    }

    protected override void bringInStart()
    {
        base.bringInStart();

        foreach(BasePanel panel in this.TabPanelList)
        {
            panel.Dismiss();
        }

        // The buttons stay disabled while the panel is appearing; bringInEnded enables them again.
        foreach(BaseUIButton button in this.RadioButtonList)
        {
            button.SetEnable(false);
        }
    }
    protected override void bringInEnded()
    {
        base.bringInEnded();

        this.RadioButtonGroup.SetSelectByIndex(this.m_selectedIndex);

        this.TabPanelList[ this.m_selectedIndex ].BringIn();

        foreach(BaseUIButton button in this.RadioButtonList)
        {
            // Listeners are added here and removed in dismissStart, so each show and hide cycle
            // attaches the handler only once.
            button.AddEventListener("selected", this.onSelectedRadioButton);
            button.SetEnable(true);

            button.Image_Label.SetLabelState( GOSRun.LabelState.Disable );
        }
        this.RadioButtonList[ this.m_selectedIndex ].Image_Label.SetLabelState( GOSRun.LabelState.Normal );
    }
    

    protected override void dismissStart()
    {
        base.dismissStart();
        
        this.TabPanelList[ this.m_selectedIndex ].Dismiss();

        foreach(BaseUIButton button in this.RadioButtonList)
        {
            button.RemoveEventListener("selected", this.onSelectedRadioButton);
            button.SetEnable(false);
        }
    }
    
    protected void onSelectedRadioButton(BaseEvent _event)
    {
        // If the event target matches no button, index stays 0 and the first tab is shown.
        int index   = 0;
        for(int i=0; i<this.RadioButtonList.Length; ++i)
        {
            BaseUIButton button = this.RadioButtonList[i];

            if(_event.GetTarget() == button.gameObject)
            {
                index   = i; break;
            }
        }

        // 패널들 숨김
        foreach(BasePanel panel in this.TabPanelList)
        {
            panel.Dismiss();
        }

        // 윗 탭 글꼴 NormalState로.
        foreach(BaseUIButton button in this.RadioButtonList)
        {
            button.Image_Label.SetLabelState( GOSRun.LabelState.Disable );
        }
        this.RadioButtonList[ index ].Image_Label.SetLabelState( GOSRun.LabelState.Normal );

        // 선택시 패널 보여줌
        this.TabPanelList[ index ].BringIn();
        this.m_selectedIndex    = index;
    }
}
