// A plain stand-in for the engine's built-in components: they hold what the scripts set and read, and there is no
// physics, animation or UI behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class Animator : Behaviour
    {
        /// <summary>The stand-in's own: every state that Play asked for, the last one last.</summary>
        public readonly List<string> played = new List<string>();

        public void Play(string stateName) => played.Add(stateName);
    }

    public class Animation : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
