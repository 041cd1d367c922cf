/*
 * Extension methods that walk nongeneric lists, recursing into any element that is itself an IList
 * so nested lists are handled at every depth. ForEachFunc maps leaves into new ArrayLists with the
 * same nesting. ForEachFuncDouble pairs the leaves of two lists that share one shape.
 * ForEachAction visits leaves for side effects only, while ForEach and AllSameValue look at a
 * single level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MideVio.AlvaNex.Extensions
{
    public static class BLListExtensions
    {
        ///Execute a callback for each element
        public static void ForEach(this IList list, Action<int, object> callback)
        {
            // Only the top level is visited; a nested list reaches the callback as one object,
            // together with its index.
            for (var x = 0; x < list.Count; x++)
                callback(x, list[x]);
        }

        public static IList ForEachFunc(this IList list, Func<object, object> CBElement)
        {
            // A fresh ArrayList per level leaves the input untouched and mirrors its nesting. For
            // example, [1, [2, 3]] mapped by doubling gives [2, [4, 6]].
            IList newList = new ArrayList();

            foreach (var o in list)
                if (o is IList)
                    newList.Add(ForEachFunc((IList)o, CBElement));
                else
                    newList.Add(CBElement(o));

            return (newList);
        }

        public static IList ForEachFuncDouble(this IList list1, IList list2, Func<object, object, object> CBElement)
        {
            IList newList = new ArrayList();

            // Shapes must match level by level. Unequal counts, or a list facing a non-list at the
            // same index, throw; callbacks already run for earlier elements are not undone.
            if (list1.Count != list2.Count) throw new Exception("Unequal dimension array");

            for (var x = 0; x < list1.Count; x++)
            {
                var el1 = list1[x];
                var el2 = list2[x];

                if (el1 is IList && el2 is IList)
                    newList.Add(ForEachFuncDouble((IList)el1, (IList)el2, CBElement));
                else
                if (el1 is IList || el2 is IList)
                    throw new Exception("Unequal dimension arrays");
                else
                    newList.Add(CBElement(el1, el2));
            }

            return (newList);
        }


        public static void ForEachAction(this IList list, Action<object> CBElement)
        {
            foreach (var o in list)
                if (o is IList)
                    ForEachAction((IList)o, CBElement);
                else
                    CBElement(o);

        }

        public static void ForEachAction<T>(this IList<T> list, Action<T> CBElement)
        {
            foreach (var o in list)
                if (o is IList<T>)
                    ForEachAction((IList<T>)o, CBElement);
                else
                    CBElement(o);

        }

        //https://stackoverflow.com/a/10971274/4330797
        //https://stackoverflow.com/a/9210576/4330797
        public static bool AllSameValue<T>(this IEnumerable<T> list)
        {
            var myList = list.ToList();
            // An empty input returns true.
            if (list.Count() == 0) return (true);
            // Every element, the first included, is compared with the first using
            // EqualityComparer<T>.Default, which treats two nulls as equal. For example, [null,
            // null] gives true and [1, 1, 2] gives false.
            T valueToMatch = myList[0];
            // The default comparer also compares null elements.
            return (myList.All(x => EqualityComparer<T>.Default.Equals(x, valueToMatch)));
        }

    }
}
