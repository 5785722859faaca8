/*
 * Shows, hides and reads a fever progress bar, passing percentages straight to the ProgressBar
 * assigned in the inspector. Initialize leaves the bar hidden.
 */
using UnityEngine;

public class FeverIndicator : DispatcherObject {

    public ProgressBar ProgressBar_Fever;

    //-------------------------------------------------------------------------------------------
    //  MonoBehaviourメソッド
    //-------------------------------------------------------------------------------------------
    public override void Awake() {
        base.Awake();
    }

    void Start() {
    }

    //-------------------------------------------------------------------------------------------
    //  アクセスメソッド
    //-------------------------------------------------------------------------------------------
    /**
     * @ brief   初期化
     */
    public void Initialize() {
        ProgressBar_Fever.gameObject.SetActive(false);
    }
    
    /**
     * @ brief   進行度バーを表示する
     */
    public void ShowProgressBar() {
        // Tests activeInHierarchy, so SetActive(true) still runs when a parent is inactive. That
        // call only marks the bar itself active, and the bar appears once its parent is activated.
        if (!ProgressBar_Fever.gameObject.activeInHierarchy) {
            ProgressBar_Fever.gameObject.SetActive(true);
        }
    }

    /**
     * @ brief   進行度バーを非表示にする
     */
    public void HideProgressBar() {
        if (ProgressBar_Fever.gameObject.activeSelf) {
            ProgressBar_Fever.gameObject.SetActive(false);
        }
    }

    /**
     * @ brief   パーセンテージを設定する
     */
    public void SetPercent(float _percent) {
        ProgressBar_Fever.SetValue(_percent);
    }

    /**
     * @ brief   パーセンテージを取得する
     */
    public float GetPercent() {
        return ProgressBar_Fever.GetValue();
    }

    /**
     * @ brief   生存確認
     */
    public bool IsShow() {
        // Reports activeInHierarchy, so it returns false while a parent is inactive, even after
        // ShowProgressBar.
        return ProgressBar_Fever.gameObject.activeInHierarchy;
    }
}
