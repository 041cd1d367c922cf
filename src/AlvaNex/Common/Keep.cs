using System;
using System.Collections;

namespace MideVio.AlvaNex.Common
{
    public abstract partial class Keep
    {
        //similar to Is.IsOfType, but it returns the object, false if type does not match
        public static object TypeOf(object element, Predicate<object> validate)
        {
            // A list goes to an overload taking IList, so each element can be checked; a single
            // item comes back as itself or as the boxed false.
            if (element is IList)
                return TypeOf((IList)element, validate);
            return validate(element) ? element : (object)false;
        }

    }
}
