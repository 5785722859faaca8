using UnityEngine;

/// <summary>
/// A button's label image: bright while Normal, greyed while Disable.
/// </summary>
[RequireComponent(typeof(SimpleSprite))]
public class LabelImage : MonoBehaviour
{
    private static readonly Color DISABLE_COLOR = new Color(0.5f, 0.5f, 0.5f, 1f);

    public void SetLabelState(GOSRun.LabelState _state)
    {
        this.GetComponent<SimpleSprite>().SetColor(_state == GOSRun.LabelState.Normal ? Color.white : LabelImage.DISABLE_COLOR);
    }
}
