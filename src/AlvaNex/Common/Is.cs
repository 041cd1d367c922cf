using System;

namespace MideVio.AlvaNex.Common
{
    ///<summary>
    /// Common check functions for an object
    ///</summary>
    public abstract class Is
    {
        /// <summary>
        /// Just applies the predicate to the object; the type parameter lets the predicate be
        /// typed.
        /// </summary>
        public static bool IsOfType<T>(Predicate<T> TypeOfFn, T @object)
        {
            return TypeOfFn(@object);
        }

        /// <summary>
        ///     Determines whether the object is some kind of integer
        /// </summary>
        /// <param name="element"> Object to be tested </param>
        /// <returns>
        ///     <c>true</c>
        ///     if the object is some kind of integer; otherwise,
        ///     <c>false</c>
        ///     .
        /// </returns>
        public static bool IsInteger(object element)
        {
            // Int16, Int32 and Int64 are the same types as short, int and long, so only signed 16,
            // 32 and 64 bit values pass; byte and unsigned types do not.
            return element is Int16
                            || element is Int32
                            || element is Int64
                            || element is short
                            || element is long
                            ;
        }

        public static bool IsNumber(object entry) =>
            entry is int
            || entry is Int16
            || entry is Int32
            || entry is Int64
            || entry is UInt16
            || entry is UInt32
            || entry is UInt64
            || entry is long
            || entry is float
            || entry is double
            || entry is short
            || entry is ulong
            ;

        /// <summary>
        /// True only when the value is a signed integer with a named member in the enum type; a
        /// value that matches no name gives false.
        /// </summary>
        public static bool IsEnumType(Type EnumType, object value)
        {
            if (!IsInteger(value))
                return false;

            if (string.IsNullOrEmpty(Enum.GetName(EnumType, value)))
                return false;

            // value is indeed a member of the enum type

            return true;
        }
    }
}
