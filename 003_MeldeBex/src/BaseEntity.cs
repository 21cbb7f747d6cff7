using System;

namespace MeldeBex
{
    [AttributeUsage(AttributeTargets.Property)]
    public class BaseEntityIgnoreAttribute : System.Attribute
    {
        public BaseEntityIgnoreAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class BaseEntityXmlIgnoreAttribute : System.Attribute
    {
        public BaseEntityXmlIgnoreAttribute() { }
    }
}
