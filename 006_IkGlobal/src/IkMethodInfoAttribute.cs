/*
 * Declares an attribute that can be put only on methods. It records an id, a caption, an
 * IkMethodType, an IkMethodState and a version string. The constructor sets all five values, and
 * nothing outside the class can change them afterwards.
 */
using System;

namespace IkGlobal
{
    public enum IkMethodType
    {
        Logic,
        Biz,
    }

    public enum IkMethodState
    {
        Usable,
        Base,
        Global,
    }

    /// <summary>
    /// Tags a model or biz method with its id, caption, kind, state and version.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class IkMethodInfoAttribute : Attribute
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public IkMethodType Type { get; private set; }
        public IkMethodState State { get; private set; }
        public string Version { get; private set; }

        /// <summary>
        /// No argument is checked, so null strings are stored as they are given.
        /// </summary>
        public IkMethodInfoAttribute(string id, string name, IkMethodType type, IkMethodState state, string version)
        {
            Id = id;
            Name = name;
            Type = type;
            State = state;
            Version = version;
        }
    }
}
