using System;

/// <summary>
/// Provides extension methods for enum types.
/// </summary>
/// <remarks>This static class contains utility methods that extend the functionality of enum types. The methods
/// are intended for debugging scenarios or for gaining insights into enum values within a type.</remarks>
public static class EnumExtensions 
{
    /// <summary>
    /// Writes each member of T with its integer value to the console; the cast through object
    /// assumes an int-sized underlying type, so long or byte enums throw InvalidCastException.
    /// </summary>
    public static void PrintEnumValues<T>() where T : System.Enum
    {
        foreach (T value in System.Enum.GetValues(typeof(T)))
            Console.WriteLine($"{value} = {(int)(object)value}");
    }
}
