using System;
using System.Collections;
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
            if (!property.CanWrite || property.GetIndexParameters().Length > 0) 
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
        var sourceList = source as IList;
        var cloneList = clone as IList;
        if (sourceList != null && cloneList != null && !cloneList.IsFixedSize)
            foreach (var item in sourceList)
                cloneList.Add(item == null || item is string || item.GetType().IsValueType ? item : item.DeepClone());
        return clone;
    }
}
