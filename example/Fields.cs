/*
 * Sets a script's serialized fields by name, as the engine does from a scene file before Awake.
 */
using System;
using System.Reflection;

public static class Fields
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Sets field name (private or public, also of a base class) of target to value.</summary>
    public static void Set(object target, string name, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                f.SetValue(target, value);
                return;
            }
        }
        throw new ArgumentException(target.GetType().Name + " has no field " + name);
    }
}
