using System.Collections;
using UnityEngine;

/// <summary>
/// A panel that is brought in and dismissed with a short scale animation. While out it keeps its
/// GameObject active at scale 0. The Close button, when set, dismisses it.
/// </summary>
public class BasePanel : BaseUIObject
{
    private const float ANIMATION_TIME  = 0.25f;

    public BaseUIButton Button_Close;

    private bool    m_isIn;

    public override void Awake()
    {
        base.Awake();
        this.initialize();
    }

    /// <summary>
    /// Does nothing while the panel is in.
    /// </summary>
    public virtual void BringIn()
    {
        if (this.m_isIn == false)
        {
            this.m_isIn = true;
            this.bringInStart();
            this.startAnimation(0f, 1f, "bringInEnded");
        }
    }

    /// <summary>
    /// Does nothing while the panel is out.
    /// </summary>
    public void Dismiss()
    {
        if (this.m_isIn)
        {
            this.m_isIn = false;
            this.dismissStart();
            this.startAnimation(1f, 0f, "dismissEnded");
        }
    }

    protected virtual void initialize()
    {
        this.m_isIn     = false;
        this.m_isEnable = false;
        this.transform.localScale   = Vector3.zero;

        if (this.Button_Close != null)
        {
            this.Button_Close.SetEnable(false);
        }
    }

    protected virtual void bringInStart()
    {
    }

    protected virtual void bringInEnded()
    {
        this.m_isEnable = true;

        if (this.Button_Close != null)
        {
            this.Button_Close.AddEventListener("selected", this.onSelectedClose);
            this.Button_Close.SetEnable(true);
        }

        this.DispatchEvent( new BaseEvent("opened", this.gameObject) );
    }

    protected virtual void dismissStart()
    {
        this.m_isEnable = false;

        if (this.Button_Close != null)
        {
            this.Button_Close.RemoveEventListener("selected", this.onSelectedClose);
            this.Button_Close.SetEnable(false);
        }
    }

    protected virtual void dismissEnded()
    {
        this.DispatchEvent( new BaseEvent("close", this.gameObject) );
    }

    private void startAnimation(float _from, float _to, string _onComplete)
    {
        // 진행 중인 연출은 멈추고 새 연출로
        iTween.Stop(this.gameObject);

        Hashtable hashTable = new Hashtable();
        hashTable.Add("from",       _from);
        hashTable.Add("to",         _to);
        hashTable.Add("time",       BasePanel.ANIMATION_TIME);
        hashTable.Add("easetype",   iTween.EaseType.easeOutBack);
        hashTable.Add("onupdate",   "onUpdateScale");
        hashTable.Add("oncomplete", _onComplete);
        iTween.ValueTo(this.gameObject, hashTable);
    }

    private void onUpdateScale(float _value)
    {
        this.transform.localScale   = Vector3.one * _value;
    }

    private void onSelectedClose(BaseEvent _event)
    {
        this.Dismiss();
    }
}
