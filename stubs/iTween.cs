// Stand-in for the iTween tweening plug-in: a tween is a component on the tweened object, run by the
// frame loop. It calls "onupdate" with the value each frame and "oncomplete" once at the end, by
// method name, and ends exactly on the target. Every ease type interpolates linearly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear, easeInOutSine, easeOutBack, easeOutBounce, easeOutElastic, easeOutCirc, easeInCirc, easeInBack, easeInCubic
    }

    private enum Kind
    {
        Value, Move, Rotate, Punch
    }

    private Kind m_kind;
    private Dictionary<string, object> m_args;
    private Vector3 m_from;
    private Vector3 m_to;
    private float m_elapsed;
    private bool m_isBegun;
    private bool m_isStopped;

    /// <summary>Tweens a number from "from" to "to" and hands it to "onupdate".</summary>
    public static void ValueTo(GameObject _target, Hashtable _args)
    {
        iTween tween = create(_target, _args, Kind.Value);
        tween.m_from = new Vector3(tween.number("from", 0f), 0f, 0f);
        tween.m_to = new Vector3(tween.number("to", 0f), 0f, 0f);
    }

    /// <summary>Moves to "x", "y" and "z" (each kept when absent), local with "islocal".</summary>
    public static void MoveTo(GameObject _target, Hashtable _args)
    {
        create(_target, _args, Kind.Move);
    }

    /// <summary>Turns the local Euler angles to "rotation".</summary>
    public static void RotateTo(GameObject _target, Hashtable _args)
    {
        iTween tween = create(_target, _args, Kind.Rotate);
        // Only a Vector3 works here, though iTween also takes a Transform for "rotation"; islocal
        // is not read, while iTween turns in world space unless it is true.
        tween.m_to = (Vector3)tween.m_args["rotation"];
    }

    /// <summary>Swings the rotation by the amount, dying away, back to where it was.</summary>
    public static void PunchRotation(GameObject _target, Vector3 _amount, float _time)
    {
        iTween tween = create(_target, new Hashtable { { "time", _time } }, Kind.Punch);
        tween.m_to = _amount;
    }

    public static void Stop(GameObject _target)
    {
        foreach (iTween tween in _target.GetComponents<iTween>())
        {
            tween.stop();
        }
    }

    private static iTween create(GameObject _target, Hashtable _args, Kind _kind)
    {
        iTween tween = _target.AddComponent<iTween>();
        tween.m_kind = _kind;
        tween.m_args = _args.Cast<DictionaryEntry>().ToDictionary(entry => (string)entry.Key, entry => entry.Value, StringComparer.OrdinalIgnoreCase);
        return tween;
    }

    private void Update()
    {
        if (m_isStopped)
        {
            return;
        }
        m_elapsed += Time.deltaTime;
        float delay = number("delay", 0f);
        if (m_elapsed < delay)
        {
            return;
        }
        if (!m_isBegun)
        {
            m_isBegun = true;
            begin();
        }

        float time = number("time", 1f);
        float t = time <= 0f ? 1f : Math.Min(1f, (m_elapsed - delay) / time);
        apply(t);
        if (t >= 1f)
        {
            stop();
            callback("oncomplete", null);
        }
    }

    private void begin()
    {
        if (m_kind == Kind.Move)
        {
            m_from = isLocal() ? transform.localPosition : transform.position;
            // A "position" argument is ignored in this stub, though iTween's MoveTo takes one
            // besides x, y and z.
            m_to = new Vector3(number("x", m_from.x), number("y", m_from.y), number("z", m_from.z));
        }
        else if (m_kind != Kind.Value)
        {
            m_from = transform.localRotation.eulerAngles;
        }
    }

    private void apply(float _t)
    {
        switch (m_kind)
        {
            case Kind.Value:
                callback("onupdate", _t >= 1f ? m_to.x : m_from.x + (m_to.x - m_from.x) * _t);
                break;
            case Kind.Move:
                Vector3 position = _t >= 1f ? m_to : m_from + (m_to - m_from) * _t;
                if (isLocal())
                {
                    transform.localPosition = position;
                }
                else
                {
                    transform.position = position;
                }
                break;
            case Kind.Rotate:
                transform.localRotation = Quaternion.Euler(new Vector3(lerpAngle(m_from.x, m_to.x, _t), lerpAngle(m_from.y, m_to.y, _t), lerpAngle(m_from.z, m_to.z, _t)));
                break;
            case Kind.Punch:
                float swing = (float)Math.Sin(_t * Math.PI * 4.0) * (1f - _t);
                transform.localRotation = Quaternion.Euler(m_from + m_to * swing);
                break;
        }
    }

    private void callback(string _key, object _value)
    {
        if (m_args.TryGetValue(_key, out object methodName))
        {
            GameObject target = m_args.TryGetValue(_key + "target", out object obj) ? (GameObject)obj : gameObject;
            target.SendMessage((string)methodName, _value);
        }
    }

    private void stop()
    {
        m_isStopped = true;
        gameObject.RemoveComponent(this);
    }

    private float number(string _key, float _default)
    {
        return m_args.TryGetValue(_key, out object value) ? Convert.ToSingle(value) : _default;
    }

    private bool isLocal()
    {
        return m_args.TryGetValue("islocal", out object value) && (bool)value;
    }

    private static float lerpAngle(float _from, float _to, float _t)
    {
        float delta = ((_to - _from) % 360f + 540f) % 360f - 180f;
        return _from + delta * _t;
    }
}
