/*
 * Caches an enum type's member names with their int values when built through the static Create,
 * and GetValue turns either a name string or an enum value into that int by looking up its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class EnumDescriptive
{
    private EnumDescriptive(System.Type EnumType)
    {
        this.EnumType = EnumType;

        // Each member name is kept, aliases included. The (int) cast requires the enum's
        // underlying type to be int; other underlying types throw here.
        pairValues = System.Enum.GetNames(EnumType).Select(x => new EnumKeyValue
        {
            Name = x,
            Value = (int)System.Enum.Parse(EnumType, x)
        }).ToList();
    }

    public static EnumDescriptive Create(System.Type EnumType)
    {
        return new EnumDescriptive(EnumType);
    }

    public int GetValue(object enumObject)
    {
        // Strings are used as names unchanged; other objects go through Enum.GetName, whose null
        // for a value with no named member matches no entry and leads to the exception below.
        string repr = enumObject is string ? (string)enumObject : System.Enum.GetName(EnumType, enumObject);


        var matches = from enumVal in pairValues
                 where enumVal.Name == repr
                 select enumVal.Value;

        if (matches.Count() == 0)
            throw new System.Exception("Invalid enum value");

        return matches.First();
    }

    private struct EnumKeyValue
    {
        public string Name;
        public int Value;
    }
    private System.Type EnumType;
    private List<EnumKeyValue> pairValues;
}
