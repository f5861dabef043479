// Stand-in for the iTween tween library: Hash builds the argument table, MoveTo eases an object's x and/or y after a delay.
using System;
using System.Collections;
using UnityEngine;

public static class iTween
{
    // Pairs of name, value into a table.
    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0)
            throw new ArgumentException("iTween.Hash needs name, value pairs");
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    // Moves the target's position x and/or y ("x", "y") to the given values over "time" seconds
    // after "delay" seconds, eased by "easeType"; replaces a running move of the same axis.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool moveX = args.ContainsKey("x");
        bool moveY = args.ContainsKey("y");
        foreach (MoveTween older in target.GetComponents<MoveTween>())
        {
            if (moveX) older.moveX = false;
            if (moveY) older.moveY = false;
            if (!older.moveX && !older.moveY)
                UnityEngine.Object.Destroy(older);
        }
        MoveTween tween = target.AddComponent<MoveTween>();
        tween.moveX = moveX;
        tween.moveY = moveY;
        tween.toX = moveX ? Convert.ToSingle(args["x"]) : 0;
        tween.toY = moveY ? Convert.ToSingle(args["y"]) : 0;
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
        tween.easeType = args.ContainsKey("easeType") ? args["easeType"].ToString() : "linear";
    }

    // Fraction of the way done at fraction t of the time, for the named easing (linear for unknown names).
    static float Ease(string easeType, float t)
    {
        switch (easeType)
        {
            case "easeInExpo": return t <= 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
            case "easeOutExpo": return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
            default: return t;
        }
    }

    // The running move on one object; removes itself when done.
    internal class MoveTween : MonoBehaviour
    {
        public bool moveX, moveY;
        public float toX, toY, time, delay;
        public string easeType;
        float m_elapsed;
        bool m_started;
        float m_fromX, m_fromY;

        void Update()
        {
            m_elapsed += Time.deltaTime;
            if (m_elapsed < delay)
                return;
            Vector3 position = transform.position;
            if (!m_started)
            {
                m_started = true;
                m_fromX = position.x;
                m_fromY = position.y;
            }
            float t = time > 0 ? Mathf.Clamp01((m_elapsed - delay) / time) : 1;
            float done = t >= 1 ? 1 : Ease(easeType, t);
            if (moveX) position.x = m_fromX + (toX - m_fromX) * done;
            if (moveY) position.y = m_fromY + (toY - m_fromY) * done;
            transform.position = position;
            if (t >= 1)
                Destroy(this);
        }
    }
}
