using System;
using System.Collections;
using MideVio.AlvaNex.Extensions;

namespace MideVio.AlvaNex.Common
{
    public abstract partial class Keep
    {
        //each item of the list through TypeOf, in a new list of the same nesting
        public static IList TypeOf(IList element, Predicate<object> validate)
        {
            return element.ForEachFunc(x => TypeOf(x, validate));
        }

    }
}
