using System;
using System.Reflection;

// Extension methods must be defined in a static class
public static class ObjectExtensions
{
    // This is the extension method.
    // The first parameter takes the "this" modifier
    // and specifies the type for which the method is defined.

    /// <summary>
    /// Deap cloner for a generic object
    /// </summary>
    /// <param name="source"></param>
    /// <returns>cloned obejct</returns>
    public static object DeepClone(this object source)
    {
        var sourceType = source.GetType();
        var clone = Activator.CreateInstance(sourceType);
        foreach (var property in sourceType.GetProperties(
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            if (!property.CanWrite) 
                continue;
            if (property.PropertyType.IsValueType 
                || property.PropertyType.IsEnum 
                || property.PropertyType.Equals(typeof(string)))
                property.SetValue(clone, property.GetValue(source, null), null);
            else
            {
                var propValue = property.GetValue(source, null);
                if (propValue == null)
                    property.SetValue(clone, null, null);
                else
                    property.SetValue(clone, propValue.DeepClone(), null);
            }
        }
        return clone;
    }
}
