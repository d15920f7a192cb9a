using System;

/// <summary>
/// Names the prefab a singleton is loaded from.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class PrefabAttribute : Attribute
{
    public readonly string Name;

    // Use this to specify the default path and the prefab name
    public PrefabAttribute(string name)
    {
        Name = name;
    }

    // Use this if you want the prefab name to be the same as the class name and use the default path (Resources/Prefabs).
    public PrefabAttribute()
    {
        // A null name means the class name is used with the default path.
        Name = null;
    }
}
