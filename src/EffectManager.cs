using UnityEngine;

/// <summary>
/// Creates the effects from their prefabs in Resources/Prefabs/Effects.
/// </summary>
public class EffectManager
{
    private static EffectManager    s_instance;

    public static EffectManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance  = new EffectManager();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// The effect with that ID, or null when it has no prefab.
    /// </summary>
    public BaseEffect CreateEffect(string _id)
    {
        Object prefab   = Resources.Load("Prefabs/Effects/Effect_" + _id);
        if (prefab == null)
        {
            return null;
        }
        return (Object.Instantiate(prefab) as GameObject).GetComponent<BaseEffect>();
    }
}
