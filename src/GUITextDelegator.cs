/*
 * Drives a Unity GUIText label from this object's transform. Setters for text, size and colour
 * pass straight to the GUIText, while the position setters move this transform and then re-place
 * the label. Each enable makes sure a GUIText exists, and only when none is assigned does it
 * create one from a prefab and copy the inspector fields into it. Placement is recalculated in
 * Start, after visibility changes and after each position set, using a different rule for each
 * loaded scene; in any other scene the label is not moved.
 */
using UnityEngine;

public class GUITextDelegator : BaseUIObject {

    //-------------------------------------------------------------------------------------------
    //  Constants
    //-------------------------------------------------------------------------------------------
    private const float REVISION_SCALE_BY_FONT_SIZE = 0.25f;

    //-------------------------------------------------------------------------------------------
    //  Variables
    //-------------------------------------------------------------------------------------------
    public GUIText TextObj;

    /// <summary>
    /// When true, a label created in initialize is parented under the scene object named TextGroup
    /// instead of this object.
    /// </summary>
    public bool PositioningTextGroup = true;

    /// <summary>
    /// These inspector values reach the GUIText only when initialize creates it. An assigned
    /// TextObj keeps its own settings.
    /// </summary>
    public TextAnchor Anchor = TextAnchor.MiddleCenter;
    public TextAlignment Alignment = TextAlignment.Center;
    public int FontSize = 16;
    public float LineSpacing = 1.0f;
    public Color Color = Color.white;

    private Transform m_transform;
    private Vector3 m_scale;

    //-------------------------------------------------------------------------------------------
    //  MonoBehaviourメソッド
    //-------------------------------------------------------------------------------------------
    public override void Awake() {
        base.Awake();
    }

    /// <summary>
    /// Runs on every enable. Once TextObj is set, later calls only refresh the cached transform.
    /// </summary>
    void OnEnable() {
        initialize();
    }

    void Start() {
        updateGUITextPos();
    }

    void Update() {
    }

    //-------------------------------------------------------------------------------------------
    //  アクセスメソッド
    //-------------------------------------------------------------------------------------------
    public override void SetEnable(bool _value) {
        base.SetEnable(_value);
    }

    public override void SetVisible(bool _value) {
        base.SetVisible(_value);
        // Repositions the label only when its active state actually changes.
        if (TextObj.gameObject.activeSelf != _value) {
            TextObj.gameObject.SetActive(_value);
            updateGUITextPos();
        }
    }

    /**
     * @ brief   テキスト設定
     * @ param   _text   設定テキスト
     */
    public void SetText(string _text) {
        TextObj.text = _text;
    }

    /**
     * @ brief   スクリーン上の矩形を取得する
     */
    public Rect GetScreenRect() {
        return TextObj.GetScreenRect();
    }

    /**
     * @ brief   テキストを取得する
     */
    public string GetText() {
        return TextObj.text;
    }

    /**
     * @ brief   文字サイズを設定する
     * @ param   _size   設定文字サイズ
     */
    public void SetSize(int _size) {
        // Changes the font size without re-placing the label, although updateGUITextPos offsets by
        // font size. The offset updates at the next position set or visibility change.
        TextObj.fontSize = _size;
    }

    /**
     * @ brief   文字サイズを取得する
     */
    public int GetSize() {
        return TextObj.fontSize;
    }

    /**
     * @ brief   文字色を設定する
     * @ param   _color   設定文字色
     */
    public void SetColor(Color _color) {
        TextObj.color = _color;
    }

    /**
     * @ brief   文字色を取得する
     */
    public Color GetColor() {
        return TextObj.color;
    }

    /**
     * @ brief   ワールド座標を設定する
     * @ param   _worldPos   設定ワールド座標
     */
    public void SetWorldPosition(Vector3 _worldPos) {
        m_transform.position = _worldPos;
        updateGUITextPos();
    }

    /**
     * @ brief   ワールド座標を取得する
     */
    public Vector3 GetWorldPosition() {
        return m_transform.position;
    }

    /**
     * @ brief   ローカル座標を設定する
     * @ param   _localPos   設定ローカル座標
     */
    public void SetLocalPosition(Vector3 _localPos) {
        m_transform.localPosition = _localPos;
        updateGUITextPos();
    }

    /**
     * @ brief   ローカル座標を取得する
     */
    public Vector3 GetLocalPosition() {
        return m_transform.localPosition;
    }

    /**
     * @ brief   初期化
     */
    private void initialize() {
        // transform取得
        m_transform = gameObject.transform;

        // テキストが設定されていない場合は生成する
        if (TextObj == null) {
            TextObj = (Instantiate(UnityEngine.Resources.Load("Prefabs/Prefab_GUIText")) as GameObject).GetComponent<GUIText>();
            // GUIText reads its transform position in viewport units, so (0.5, 0.5) is the centre
            // of the screen.
            TextObj.transform.position = new Vector3(0.5f, 0.5f, 0.0f);

            Transform attachTransform = gameObject.transform;

            // テキストグループへ
            if (PositioningTextGroup) {
                attachTransform = GameObject.Find("TextGroup").transform;
            }

            TextObj.transform.parent = attachTransform;

            // プロパティ設定
            TextObj.anchor = this.Anchor;
            TextObj.alignment = this.Alignment;
            TextObj.fontSize = this.FontSize;
            // A spacing of 0 is replaced by 1, and the new value is written back to the field as
            // well.
            if (LineSpacing == 0.0f) {
                LineSpacing = 1.0f;
            }
            TextObj.lineSpacing = this.LineSpacing;
            TextObj.color = this.Color;
        }
    }

    /**
     * @ brief   UI座標変換
     */
    private void updateGUITextPos() {
        if (Application.loadedLevelName == "WorldMapScene") {
            // World map: the world position is converted by GUITextRevisionUtility, then lowered
            // by a quarter of the font size as a fraction of screen height. For example, size 16
            // on a 640-pixel-high screen gives 4/640 = 0.00625.
            float revY = (TextObj.fontSize * REVISION_SCALE_BY_FONT_SIZE) / Screen.height;
            Vector3 pos = GUITextRevisionUtility.RevisionWorldPosForGUIText(m_transform.position);
            pos.y -= revY;
            TextObj.transform.position = pos;
        } else if (Application.loadedLevelName == "LoginScene") {
            // Login: the transform's x and y are used directly as a pixel offset, with y lowered
            // by a quarter of the font size. For example, y 200 with size 16 gives 196.
            float revY = m_transform.position.y - TextObj.fontSize * REVISION_SCALE_BY_FONT_SIZE;
            TextObj.pixelOffset = new Vector2(m_transform.position.x, revY);
        } else if (Application.loadedLevelName == "GameScene") {
            // Game: works like login with a further 500 pixels down. For example, y 200 with size
            // 16 gives -304.
            float revY = m_transform.position.y - TextObj.fontSize * REVISION_SCALE_BY_FONT_SIZE - 500.0f;
            TextObj.pixelOffset = new Vector2(m_transform.position.x, revY);
        } 
    }
}
