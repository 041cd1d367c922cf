/*
 * Applies a callback across loosely shaped arguments, where each argument may be a single item or
 * an IList that can hold further lists, recursing until every argument is a leaf and then calling
 * the callback. The one-list walkers descend into nested lists; the two- to four-argument walkers
 * line up lists of equal length index by index and repeat non-list arguments across the elements
 * of a list. Each form has a Func overload that returns an ArrayList mirroring the recursion and
 * an Action overload that only visits, and the IList overloads forward to the object overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FenvoLin.AlvaNex.Iterator
{
    public static class Iterators
    {
        #region OneList
        //Evaluate the element of the list
        public static IList ForEachOneList<T>(IList list, Func<T, object> CBElement)
        {
            // The result mirrors the input's nesting: each nested IList becomes a nested result
            // list and each leaf is replaced by the callback's value, so [1, [2, 3]] with x => x *
            // 10 gives [10, [20, 30]].
            IList Result = new ArrayList();
            foreach (var component in list)
            {
                if (component is IList)
                    Result.Add(ForEachOneList((IList)component, CBElement));
                else
                {
                    // A null element fails this test whatever T is, so nulls stop the walk with
                    // this exception and never reach the callback.
                    if (!(component is T))
                        throw new Exception("Component is not " + typeof(T).FullName);
                    Result.Add(CBElement((T)component));
                }
            }
            return Result;
        }

        //Evaluate the element of the list (without keepering result)
        public static void ForEachOneList<T>(IList list, Action<T> CBElement)
        {
            // Same depth-first walk as the returning overload but nothing is built; leaves visited
            // before a failing one have already been handed to the callback when the exception is
            // thrown.
            foreach (var component in list)
            {
                if (component is IList)
                    ForEachOneList((IList)component, CBElement);
                else
                {
                    if (!(component is T))
                        throw new Exception("Component is not " + typeof(T).FullName);
                    CBElement((T)component);
                }
            }
        } 
        #endregion

        #region TwoList
        /// <summary>
        /// Two lists of equal length are zipped, a list against a scalar repeats the scalar for
        /// each element, and two lists of different lengths walk the first while handing the whole
        /// second list down, which gives every pairing. Recursion applies the same rules at each
        /// level, so zipped elements that are themselves lists are paired again. Two scalars return
        /// the callback's value itself, not a one-item list, and leaves are cast to T1 and T2 with
        /// no is check, so a mismatch fails in the cast rather than with the positional message of
        /// the three- and four-argument versions.
        /// </summary>
        public static object ForEachTwoList<T1, T2>(object data1, object data2, Func<T1, T2, object> CBElement)
        {
            var Result = new System.Collections.ArrayList();
            if (data1 is IList && data2 is IList)
            {
                // Equal lengths zip: [1, 2] and [10, 20] give [f(1,10), f(2,20)].
                if (((IList)data1).Count == ((IList)data2).Count)
                {
                    IList List1 = (IList)data1;
                    IList List2 = (IList)data2;
                    for (int i = 0; i < List1.Count; i++)
                    {
                        Result.Add(ForEachTwoList(List1[i], List2[i], CBElement));
                    }
                }
                else
                {
                    // Unequal lengths: [1, 2] and [10, 20, 30] give [[f(1,10), f(1,20), f(1,30)],
                    // [f(2,10), f(2,20), f(2,30)]], because each recursive call sees a scalar
                    // against the full second list; an empty first list gives an empty result.
                    IList List1 = (IList)data1;
                    for (int i = 0; i < List1.Count; i++)
                        Result.Add(ForEachTwoList(List1[i], data2, CBElement));
                }
            }
            else if (data1 is IList)
            {
                IList List1 = (IList)data1;
                for (int i = 0; i < List1.Count; i++)
                    Result.Add(ForEachTwoList(List1[i], data2, CBElement));
            }
            else if (data2 is IList)
            {
                IList List2 = (IList)data2;
                for (int i = 0; i < List2.Count; i++)
                    Result.Add(ForEachTwoList(data1, List2[i], CBElement));
            }
            else
                return CBElement((T1)data1, (T2)data2);//Do work with the item

            return Result;
        }

        /// <summary>
        /// Casting both lists to object binds this call to the object overload; without the casts
        /// it would resolve to this method and recurse without end.
        /// </summary>
        public static object ForEachTwoList<T1, T2>(IList list1, IList list2, Func<T1, T2, object> CBElement)
            => ForEachTwoList<T1, T2>((object)list1, (object)list2, CBElement);

        /// <summary>
        /// Same branch rules as the returning overload, invoking the callback once per leaf pairing
        /// in the order the results would have appeared there.
        /// </summary>
        public static void ForEachTwoList<T1, T2>(object data1, object data2, Action<T1, T2> CBElement)
        {
            if (data1 is IList && data2 is IList)
            {
                if (((IList)data1).Count == ((IList)data2).Count)
                {
                    IList List1 = (IList)data1;
                    IList List2 = (IList)data2;
                    for (int i = 0; i < List1.Count; i++)
                    {
                        ForEachTwoList(List1[i], List2[i], CBElement);
                    }
                }
                else
                {
                    IList List1 = (IList)data1;
                    for (int i = 0; i < List1.Count; i++)
                        ForEachTwoList(List1[i], data2, CBElement);
                }
            }
            else if (data1 is IList)
            {
                IList List1 = (IList)data1;
                for (int i = 0; i < List1.Count; i++)
                    ForEachTwoList(List1[i], data2, CBElement);
            }
            else if (data2 is IList)
            {
                IList List2 = (IList)data2;
                for (int i = 0; i < List2.Count; i++)
                    ForEachTwoList(data1, List2[i], CBElement);
            }
            else
                CBElement((T1)data1, (T2)data2);//Do work with the item
        }

        /// <summary>
        /// As in the returning form, the object casts keep this call from binding to itself.
        /// </summary>
        public static void ForEachTwoList<T1, T2>(IList list1, IList list2, Action<T1, T2> CBElement)
           => ForEachTwoList<T1, T2>((object)list1, (object)list2, CBElement); 
        #endregion

        #region ThreeList
        /// <summary>
        /// Cases are tried in a fixed order: all three lists, then the pairs (1,2), (1,3) and (2,3)
        /// when their lengths are equal, then a single list in argument order, then the leaf. A
        /// pair of lists with different lengths is not zipped; it falls to the single-list branch
        /// for the earlier of the two, and the later list is walked one level deeper, giving every
        /// combination.
        /// </summary>
        public static object ForEachThreeList<T1,T2,T3>(object data1, object data2, object data3, Func<T1, T2, T3, object> CBElement)
        {
            var Result = new System.Collections.ArrayList();
            if (data1 is IList && data2 is IList && data3 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list3 = (IList)data3;

                // Unequal lengths walk list1 and pass lists 2 and 3 down whole; the next level
                // sees a scalar first argument, so [a, b], [x, y, z], [p, q, r] gives [[f(a,x,p),
                // f(a,y,q), f(a,z,r)], [f(b,x,p), f(b,y,q), f(b,z,r)]].
                if (list1.Count == list2.Count && list1.Count == list3.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        Result.Add(ForEachThreeList(list1[i], list2[i], list3[i], CBElement));
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        Result.Add(ForEachThreeList(list1[i], list2, list3, CBElement));
                    }
                }
            }
            else if (data1 is IList && data2 is IList && ((IList)data1).Count == ((IList)data2).Count)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                    for (int i = 0; i < list1.Count; i++)
                    {
                        Result.Add(ForEachThreeList(list1[i], list2[i], data3, CBElement));
                    }
            }
            else if (data1 is IList && data3 is IList && ((IList)data1).Count == ((IList)data3).Count)
            {
                IList list1 = (IList)data1;
                IList list3 = (IList)data3;
                    for (int i = 0; i < list1.Count; i++)
                    {
                        Result.Add(ForEachThreeList(list1[i], data2, list3[i], CBElement));
                    }
            }
            else if (data2 is IList && data3 is IList && ((IList)data2).Count == ((IList)data3).Count)
            {
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;
                    for (int i = 0; i < list2.Count; i++)
                    {
                        Result.Add(ForEachThreeList(data1, list2[i], list3[i], CBElement));
                    }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                for (int i = 0; i < list1.Count; i++)
                    Result.Add(ForEachThreeList(list1[i], data2, data3, CBElement));
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++)
                    Result.Add(ForEachThreeList(data1, list2[i], data3, CBElement));
            }
            else if (data3 is IList)
            {
                IList list3 = (IList)data3;
                for (int i = 0; i < list3.Count; i++)
                    Result.Add(ForEachThreeList(data1, data2, list3[i], CBElement));
            }
            else
            {
                // Each argument is tested with is before any cast, so a wrong type or a null
                // raises an exception naming its position and the callback is not called.
                if (!(data1 is T1))
                    throw new System.Exception("Item at argument 0 is not " + typeof(T1).FullName);
                if (!(data2 is T2))
                    throw new System.Exception("Item at argument 1 is not " + typeof(T2).FullName);
                if (!(data3 is T3))
                    throw new System.Exception("Item at argument 2 is not " + typeof(T3).FullName);

                return CBElement((T1)data1, (T2)data2, (T3)data3);//Do work with the item
            }

            return Result;
        }

        /// <summary>
        /// The object casts route to the object overload above instead of back to this method.
        /// </summary>
        public static object ForEachThreeList<T1, T2, T3>(IList list1, IList list2, IList list3, Func<T1, T2, T3, object> CBElement)
            => ForEachThreeList<T1, T2, T3>((object)list1, (object)list2, (object)list3, CBElement);

        /// <summary>
        /// Same branch order and pairing as the returning overload, invoking the callback at each
        /// leaf combination instead of collecting results.
        /// </summary>
        public static void ForEachThreeList<T1,T2,T3>(object data1, object data2, object data3, Action<T1,T2,T3> CBElement)
        {
            if (data1 is IList && data2 is IList  && data3 is IList)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;
                
                if (list1.Count == list2.Count && list1.Count == list3.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachThreeList(list1[i], list2[i], list3[i], CBElement);
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachThreeList(list1[i], list2, list3, CBElement);
                    }
                }
            }
            else if (data1 is IList && data2 is IList && ((IList)data1).Count == ((IList)data2).Count)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachThreeList(list1[i], list2[i], data3, CBElement);
                    }
            }
            else if (data1 is IList && data3 is IList && ((IList)data1).Count == ((IList)data3).Count)
            {
                IList list1 = (IList)data1;
                IList list3 = (IList)data3;
                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachThreeList(list1[i], data2, list3[i], CBElement);
                    }
            }
            else if (data2 is IList && data3 is IList && ((IList)data2).Count == ((IList)data3).Count)
            {
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;
                    for (int i = 0; i < list2.Count; i++)
                    {
                        ForEachThreeList(data1, list2[i], list3[i], CBElement);
                    }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                for (int i = 0; i < list1.Count; i++)
                    ForEachThreeList(list1[i], data2, data3, CBElement);
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++)
                    ForEachThreeList(data1, list2[i], data3, CBElement);
            }
            else if (data3 is IList)
            {
                IList list3 = (IList)data3;
                for (int i = 0; i < list3.Count; i++)
                    ForEachThreeList(data1, data2, list3[i], CBElement);
            }
            else
            {
                if (!(data1 is T1))
                    throw new System.Exception("Item at argument 0 is not " + typeof(T1).FullName);
                if (!(data2 is T2))
                    throw new System.Exception("Item at argument 1 is not " + typeof(T2).FullName);
                if (!(data3 is T3))
                    throw new System.Exception("Item at argument 2 is not " + typeof(T3).FullName);

                CBElement((T1)data1, (T2)data2, (T3)data3);
            }
        }

        public static void ForEachThreeList<T1, T2, T3>(IList list1, IList list2, IList list3, Action<T1, T2, T3> CBElement)
            => ForEachThreeList<T1, T2, T3>((object)list1, (object)list2, (object)list3, CBElement);
        #endregion

        #region ForList
        /// <summary>
        /// Cases are tried as all four lists, then the triples (1,2,3), (1,2,4) and (2,3,4), then a
        /// single list in argument order, then the leaf. With no pair cases, exactly two lists are
        /// never zipped even at equal length: data1 = [a, b] and data3 = [x, y] with scalars u and
        /// v give [[f(a,u,x,v), f(a,u,y,v)], [f(b,u,x,v), f(b,u,y,v)]].
        /// </summary>
        public static object ForEachForList<T1, T2, T3, T4>(object data1, object data2, object data3, object data4, Func<T1, T2, T3, T4, object> CBElement)
        {
            var Result = new System.Collections.ArrayList();
            if (data1 is IList && data2 is IList && data3 is IList && data4 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                var list4 = (IList)data4;

                // Unequal lengths walk only list1 and pass the other three whole; the next level
                // has a scalar first argument and can still match the (2,3,4) triple and zip
                // there.
                if (list1.Count == list2.Count && list1.Count == list3.Count && list1.Count == list4.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        Result.Add(ForEachForList(list1[i], list2[i], list3[i], list4[i], CBElement));
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        Result.Add(ForEachForList(list1[i], data2, data3, data4, CBElement));
                    }
                }
            }
            else if (data1 is IList && data2 is IList && data3 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                // Three lists of unequal length are handled as in the four-list case: only the
                // first is walked.
                if (list1.Count == list2.Count && list1.Count == list3.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        Result.Add(ForEachForList(list1[i], list2[i], list3[i], data4, CBElement));
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++) Result.Add(ForEachForList(list1[i], data2, data3, data4, CBElement));
                }
            }
            else if (data1 is IList && data2 is IList && data4 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list4 = (IList)data4;
                // data3 is a scalar here, so equal lengths zip lists 1, 2 and 4 and give data3
                // unchanged to every call.
                if (list1.Count == list2.Count && list1.Count == list4.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        Result.Add(ForEachForList(list1[i], list2[i], data3, list4[i], CBElement));
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++) Result.Add(ForEachForList(list1[i], data2, data3, data4, CBElement));
                }
            }
            else if (data2 is IList && data3 is IList && data4 is IList)
            {
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                var list4 = (IList)data4;
                // data1 is never a list in this branch, since four lists are taken by the first
                // one; unequal lengths walk list2 and pass data3 and data4 whole.
                if (list2.Count == list3.Count && list2.Count == list4.Count)
                {
                    for (int i = 0; i < list2.Count; i++)
                    {
                        Result.Add(ForEachForList(data1, list2[i], list3[i], list4[i], CBElement));
                    }
                }
                else
                {
                    for (int i = 0; i < list2.Count; i++) Result.Add(ForEachForList(data1, list2[i], data3, data4, CBElement));
                }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                for (int i = 0; i < list1.Count; i++)
                    Result.Add(ForEachForList(list1[i], data2, data3, data4, CBElement));
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++)
                    Result.Add(ForEachForList(data1, list2[i], data3, data4, CBElement));
            }
            else if (data3 is IList)
            {
                IList list3 = (IList)data3;
                for (int i = 0; i < list3.Count; i++)
                    Result.Add(ForEachForList(data1, data2, list3[i], data4, CBElement));
            }
            else if (data4 is IList)
            {
                IList list4 = (IList)data4;
                for (int i = 0; i < list4.Count; i++)
                    Result.Add(ForEachForList(data1, data2, data3, list4[i], CBElement));
            }
            else
            {
                // Each argument is tested with is before any cast, so a wrong type or a null
                // raises an exception naming its position and the callback is not called.
                if (!(data1 is T1))
                    throw new System.Exception("Item at argument 0 is not " + typeof(T1).FullName);
                if (!(data2 is T2))
                    throw new System.Exception("Item at argument 1 is not " + typeof(T2).FullName);
                if (!(data3 is T3))
                    throw new System.Exception("Item at argument 2 is not " + typeof(T3).FullName);
                if (!(data4 is T4))
                    throw new System.Exception("Item at argument 3 is not " + typeof(T4).FullName);

                return CBElement((T1)data1, (T2)data2, (T3)data3, (T4)data4);//Do work with the item
            }

            return Result;
        }

        /// <summary>
        /// The object casts bind this call to the object overload rather than to itself.
        /// </summary>
        public static object ForEachForList<T1, T2, T3, T4>(IList list1, IList list2, IList list3, IList list4, Func<T1, T2, T3, T4, object> CBElement)
            => ForEachForList<T1, T2, T3, T4>((object)list1, (object)list2, (object)list3, (object)list4, CBElement);

        /// <summary>
        /// Same branch order as the returning overload, invoking the callback at each leaf
        /// combination instead of collecting results.
        /// </summary>
        public static void ForEachForList<T1, T2, T3, T4>(object data1, object data2, object data3, object data4, Action<T1, T2, T3, T4> CBElement)
        {
            if (data1 is IList && data2 is IList && data3 is IList && data4 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                var list4 = (IList)data4;

                if (list1.Count == list2.Count && list1.Count == list3.Count && list1.Count == list4.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachForList(list1[i], list2[i], list3[i], list4[i], CBElement);
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachForList(list1[i], data2, data3, data4, CBElement);
                    }
                }
            }
            else if (data1 is IList && data2 is IList && data3 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                // As in the returning overload, unequal lengths walk only the first list.
                if (list1.Count == list2.Count && list1.Count == list3.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachForList(list1[i], list2[i], list3[i], data4, CBElement);
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++) ForEachForList(list1[i], data2, data3, data4, CBElement);
                }
            }
            else if (data1 is IList && data2 is IList && data4 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list4 = (IList)data4;
                if (list1.Count == list2.Count && list1.Count == list4.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachForList(list1[i], list2[i], data3, list4[i], CBElement);
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++) ForEachForList(list1[i], data2, data3, data4, CBElement);
                }
            }
            else if (data2 is IList && data3 is IList && data4 is IList)
            {
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                var list4 = (IList)data4;
                if (list2.Count == list3.Count && list2.Count == list4.Count)
                {
                    for (int i = 0; i < list2.Count; i++)
                    {
                        ForEachForList(data1, list2[i], list3[i], list4[i], CBElement);
                    }
                }
                else
                {
                    for (int i = 0; i < list2.Count; i++) ForEachForList(data1, list2[i], data3, data4, CBElement);
                }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                for (int i = 0; i < list1.Count; i++)
                    ForEachForList(list1[i], data2, data3, data4, CBElement);
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++)
                    ForEachForList(data1, list2[i], data3, data4, CBElement);
            }
            else if (data3 is IList)
            {
                IList list3 = (IList)data3;
                for (int i = 0; i < list3.Count; i++)
                    ForEachForList(data1, data2, list3[i], data4, CBElement);
            }
            else if (data4 is IList)
            {
                IList list4 = (IList)data4;
                for (int i = 0; i < list4.Count; i++)
                    ForEachForList(data1, data2, data3, list4[i], CBElement);
            }
            else
            {
                if (!(data1 is T1))
                    throw new System.Exception("Item at argument 0 is not " + typeof(T1).FullName);
                if (!(data2 is T2))
                    throw new System.Exception("Item at argument 1 is not " + typeof(T2).FullName);
                if (!(data3 is T3))
                    throw new System.Exception("Item at argument 2 is not " + typeof(T3).FullName);
                if (!(data4 is T4))
                    throw new System.Exception("Item at argument 3 is not " + typeof(T4).FullName);

                CBElement((T1)data1, (T2)data2, (T3)data3, (T4)data4);
            }
        }

        /// <summary>
        /// The object casts bind this call to the object overload rather than to itself.
        /// </summary>
        public static void ForEachForList<T1, T2, T3, T4>(IList list1, IList list2, IList list3, IList list4, Action<T1, T2, T3, T4> CBElement)
            => ForEachForList<T1, T2, T3, T4>((object)list1, (object)list2, (object)list3, (object)list4, CBElement);
        #endregion
    }
}
