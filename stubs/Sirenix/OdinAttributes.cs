// Stand-in for Sirenix Odin Inspector's attributes: not the real library.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class IndentAttribute : Attribute
    {
        public int IndentLevel;

        public IndentAttribute(int indentLevel = 1)
        {
            IndentLevel = indentLevel;
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ShowIfAttribute : Attribute
    {
        public string Condition;

        public ShowIfAttribute(string condition)
        {
            Condition = condition;
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class InfoBoxAttribute : Attribute
    {
        public string Message;

        public InfoBoxAttribute(string message)
        {
            Message = message;
        }
    }
}

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OdinSerializeAttribute : Attribute
    {
    }
}
