/*
 * Plays a repeating attention animation on the attached sprite: the sprite grows from zero to full
 * height, hops up, bounces back down, and after half a second the cycle starts again until the
 * requested count is used up and the game object destroys itself. Start records the sprite's
 * original size and lower-left pixel, and every height change is measured against them. Show sets
 * the count and starts the chain. Each later step is started by the one before it through iTween
 * completion callbacks and Invoke, which reach these private methods by their string names, so
 * renaming any of them breaks the chain.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SimpleSprite))]
public class Exclamation : DispatcherObject {

    //-------------------------------------------------------------------------------------------
    //  Constants
    //-------------------------------------------------------------------------------------------
    private const float BRING_IN_TIME = 0.35f;
    private const float POP_UP_TIME = 0.2f;
    private const float POP_DOWN_TIME = 0.4f;
    /// <summary>
    /// Local y distance that the pop-up climbs and the pop-down returns, so each cycle ends at the
    /// height where it began.
    /// </summary>
    private const float POP_UP_POS_Y = 50.0f;

    private const iTween.EaseType EASE_BRING_IN = iTween.EaseType.easeInOutSine;
    private const iTween.EaseType EASE_POP_UP = iTween.EaseType.easeOutBack;
    private const iTween.EaseType EASE_POP_DOWN = iTween.EaseType.easeOutBounce;

    //-------------------------------------------------------------------------------------------
    //  Variables
    //-------------------------------------------------------------------------------------------
    private int m_loopCount = 0;        // 点滅する回数

    /// <summary>
    /// Cached in initialize and resized on every bring-in update.
    /// </summary>
    private SimpleSprite m_sprite;                  // スプライト

    /// <summary>
    /// Full width and height taken in Start; the bring-in grows the sprite back to this size on
    /// every cycle.
    /// </summary>
    private Vector2 m_originSize;                   // オリジナルのサイズ
    private Vector2 m_originLowerLeftPixel;         // オリジナルの左下座標

    //-------------------------------------------------------------------------------------------
    //  MonoBehaviourメソッド
    //-------------------------------------------------------------------------------------------
    public override void Awake() {
        base.Awake();
    }

    void Start() {
        initialize();
    }
    
    //-------------------------------------------------------------------------------------------
    //  アクセスメソッド
    //-------------------------------------------------------------------------------------------
    /**
     * @ brief   表示する
     */
    public void Show(int _loopCount = 0) {
        // A count of 0 is treated as one cycle. A negative count never reaches 0 in
        // onCompletePopDown, so the object keeps cycling and this class never destroys it.
        m_loopCount = _loopCount;
        if (m_loopCount == 0) {
            m_loopCount = 1;
        }
        
        bringIn();
    }

    //-------------------------------------------------------------------------------------------
    //  プライベートメソッド
    //-------------------------------------------------------------------------------------------
    /**
     * @ brief   初期化
     */
    private void initialize() {
        m_sprite = gameObject.GetComponent<SimpleSprite>();
        m_originSize = new Vector2(m_sprite.width, m_sprite.height);
        m_originLowerLeftPixel = new Vector2(m_sprite.lowerLeftPixel.x, m_sprite.lowerLeftPixel.y);
    }
    
    /**
     * @ brief   フェードイン
     */
    private void bringIn() {
        // Reached after the last pop-down. For example, Show(2) runs two cycles while the count
        // drops 2 to 1 to 0, and this third call destroys the object instead of animating.
        if (m_loopCount == 0) {
            Destroy(gameObject);
            return;
        }

        // Tweens a plain number from 0 to 1. iTween passes each eased value to onUpdateBringIn,
        // which turns it into the visible height.
        Hashtable tweenParams = new Hashtable();
        tweenParams.Add("from", 0);
        tweenParams.Add("to", 1);
        tweenParams.Add("time", BRING_IN_TIME);
        tweenParams.Add("easeType", EASE_BRING_IN);
        tweenParams.Add("onupdate", "onUpdateBringIn");
        tweenParams.Add("oncomplete", "onCompleteBringIn");
        iTween.ValueTo(gameObject, tweenParams);
    }

    /**
     * @ brief   フェードイン更新
     * @ param   _value   進行度
     */
    private void onUpdateBringIn(float _value) {
        // Height and texture window grow together, because lower-left y minus height stays at the
        // original lower-left y minus the original height. With an original height of 64 and
        // lower-left y of 128, a value of 0.5 gives height 32 and y 96, and a value of 1 gives 64
        // and 128, the original values.
        float height = m_originSize.y * _value;
        m_sprite.SetSize(m_originSize.x, height);
        Vector2 pos = m_sprite.lowerLeftPixel;
        pos.y = (m_originLowerLeftPixel.y - m_originSize.y) + height;
        m_sprite.SetLowerLeftPixel(pos);
        m_sprite.SetPixelDimensions(new Vector2(m_originSize.x, height));
    }

    /**
     * @ brief   フェードイン完了
     */
    private void onCompleteBringIn() {
        // Applies the update formula with a progress of 1, so the sprite ends at exactly its
        // original size and texture window whatever the last eased value was.
        float height = m_originSize.y;
        m_sprite.SetSize(m_originSize.x, height);
        Vector2 pos = m_sprite.lowerLeftPixel;
        pos.y = (m_originLowerLeftPixel.y - m_originSize.y) + height;
        m_sprite.SetLowerLeftPixel(pos);
        m_sprite.SetPixelDimensions(new Vector2(m_originSize.x, height));

        // The target comes from the current local position, so the hop ends 50 units above
        // wherever the object sits now.
        Vector3 nowPos = transform.localPosition;
        Hashtable tweenParams = new Hashtable();
        tweenParams.Add("y", nowPos.y + POP_UP_POS_Y);
        tweenParams.Add("time", POP_UP_TIME);
        tweenParams.Add("islocal", true);
        tweenParams.Add("easetype", EASE_POP_UP);
        tweenParams.Add("oncomplete", "onCompletePopUp");
        iTween.MoveTo(gameObject, tweenParams);
    }

    /**
     * @ brief   ポップアップ完了
     */
    private void onCompletePopUp() {

        // Moves back down by the same 50 units, measured from where the pop-up ended.
        Vector3 nowPos = transform.localPosition;
        Hashtable tweenParams = new Hashtable();
        tweenParams.Add("y", nowPos.y + (-POP_UP_POS_Y));
        tweenParams.Add("time", POP_DOWN_TIME);
        tweenParams.Add("islocal", true);
        tweenParams.Add("easetype", EASE_POP_DOWN);
        tweenParams.Add("oncomplete", "onCompletePopDown");
        iTween.MoveTo(gameObject, tweenParams);
    }

    /**
     * @ brief   ポップダウン完了
     */
    private void onCompletePopDown() {
        --m_loopCount;

        // The upper bound is the value itself, so only the floor of -1 has any effect. A negative
        // count goes from -1 to -2 and is clamped back to -1, so it never reaches 0.
        m_loopCount = Mathf.Clamp(m_loopCount, -1, m_loopCount);
        Invoke("bringIn", 0.5f);
    }
}
