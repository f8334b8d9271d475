/*
 * Turns enum values into display text and builds name and value lists for binding. GenerateSource
 * walks every defined value of an enum, takes each value's text from ToDescription, which calls
 * GetEnumDescription, and wraps it in a SourceForEnum item. The text is the first
 * DescriptionAttribute on the enum member, or the member name when the member has none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

public static class EnumHelper
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetEnumDescription(Enum value)
    {
        // For a combined flags value such as "A, B" or an undefined number such as "7", ToString
        // names no field, so GetField returns null and the raw text is returned.
        FieldInfo fi = value.GetType().GetField(value.ToString());
        if (fi == null)
            return value.ToString();
        
        DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
        if (attributes != null && attributes.Length > 0)
            return attributes[0].Description;
        return value.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ToDescription<TEnum>(this TEnum EnumValue)
    where TEnum : struct
    {
        // The struct constraint admits non-enum structs, and for those the cast to Enum throws
        // InvalidCastException.
        return EnumHelper.GetEnumDescription((Enum)((Object)(EnumValue)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<SourceForEnum<T>> GenerateSource<T>() where T : struct
    {
        List<SourceForEnum<T>> list = new List<SourceForEnum<T>>();
        // Enum.GetValues throws ArgumentException when T is not an enum.
        foreach (T type in Enum.GetValues(typeof(T)))
        {
            SourceForEnum<T> sourceForEnum = new SourceForEnum<T>();
            sourceForEnum.Name = ToDescription<T>(type);
            sourceForEnum.Type = type;
            list.Add(sourceForEnum);
        }
        return list;
    }
}

/// <summary>
/// Pairs a caption with its enum value, for example as a list item for a combo box.
/// </summary>
public class SourceForEnum<T>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SourceForEnum() { }

    public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    public T Type { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
}
