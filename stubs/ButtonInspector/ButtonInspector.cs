// Stand-in for the ButtonInspector asset: not the real library.
using System;

namespace BasicTools.ButtonInspector
{
    [AttributeUsage(AttributeTargets.Method)]
    public class InspectorButtonAttribute : Attribute
    {
    }
}
