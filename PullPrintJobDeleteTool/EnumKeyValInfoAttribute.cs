/*
 * Defines an attribute, usable on any target, that stores one string passed to its constructor.
 */
using System;
using System.Linq;

namespace PullPrintJobDeleteTool
{
    /// <summary>
    /// EnumKey-Value属性
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class EnumKeyValInfoAttribute : Attribute
    {
        public string Keyval;
        public EnumKeyValInfoAttribute(string str)
        {
            this.Keyval = str;
        }
    }
}
