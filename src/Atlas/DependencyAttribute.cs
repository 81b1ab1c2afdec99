using System;

namespace Atlas
{
    /// <summary>
    /// Marks a field that the injector fills with the service registered for the field's type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DependencyAttribute : Attribute
    {
    }
}
