/*
 * Walks up to four arguments, each a single item or a nested list, and calls one stored action for
 * every combination of leaf items. Lists of equal count at the same depth are walked together by
 * index. A list whose count differs is walked alone, and the other arguments are passed down
 * whole, which crosses them. CallOnItem must store the action before Iterate runs. The
 * AlterArgument methods map one argument through MaybeOneList into a new instance that starts
 * without an action.
 */
using System;
using System.Collections;

namespace MideVio.AlvaNex.Iterator
{
    public class MaybeForListNoReturn<T1, T2, T3, T4>
    {
        /// <summary>
        /// Called once per leaf combination with the four items cast to their type parameters; it
        /// stays null until CallOnItem sets it.
        /// </summary>
        private Action<T1, T2, T3, T4> CBElementAction;

        /// <summary>
        /// Each argument is kept as object because it may be a single item or an IList nested to
        /// any depth.
        /// </summary>
        private object Argument0;
        private object Argument1;
        private object Argument2;
        private object Argument3;

        public MaybeForListNoReturn(object Argument0, object Argument1, object Argument2, object Argument3)
        {
            this.Argument0 = Argument0;
            this.Argument1 = Argument1;
            this.Argument2 = Argument2;
            this.Argument3 = Argument3;
        }

        public void Iterate()
        {
            ForLists(Argument0, Argument1, Argument2, Argument3);
        }

        public MaybeForListNoReturn<TAltered, T2, T3, T4> AlterArgument0<TAltered>(Func<T1, TAltered> AlterFunction)
        {
            var Alteration = new MaybeOneList<T1, TAltered>(Argument0);
            Alteration.CallOnItem(AlterFunction);
            var AlteredArgument = Alteration.Iterate();
            // The new instance is built through the constructor, so the action stored on this one
            // is not carried over and CallOnItem must be called again on the result.
            return new MaybeForListNoReturn<TAltered, T2, T3, T4>(AlteredArgument, this.Argument1, this.Argument2, this.Argument3);
        }

        public MaybeForListNoReturn<T1, TAltered, T3, T4> AlterArgument1<TAltered>(Func<T2, TAltered> AlterFunction)
        {
            var Alteration = new MaybeOneList<T2, TAltered>(Argument1);
            Alteration.CallOnItem(AlterFunction);
            var AlteredArgument = Alteration.Iterate();
            // Only the second argument is mapped here; the other three are passed to the new
            // instance as they are.
            return new MaybeForListNoReturn<T1, TAltered, T3, T4>(this.Argument0, AlteredArgument, this.Argument2, this.Argument3);
        }

        public MaybeForListNoReturn<T1, T2, TAltered, T4> AlterArgument2<TAltered>(Func<T3, TAltered> AlterFunction)
        {
            var Alteration = new MaybeOneList<T3, TAltered>(Argument2);
            Alteration.CallOnItem(AlterFunction);
            var AlteredArgument = Alteration.Iterate();
            return new MaybeForListNoReturn<T1, T2, TAltered, T4>(Argument0, Argument1, AlteredArgument, Argument3);
        }
        public MaybeForListNoReturn<T1, T2, T3, TAltered> AlterArgument3<TAltered>(Func<T4, TAltered> AlterFunction)
        {
            var Alteration = new MaybeOneList<T4, TAltered>(Argument3);
            Alteration.CallOnItem(AlterFunction);
            var AlteredArgument = Alteration.Iterate();
            return new MaybeForListNoReturn<T1, T2, T3, TAltered>(Argument0, Argument1, Argument2, AlteredArgument);
        }

        public MaybeForListNoReturn<T1, T2, T3, T4> CallOnItem(Action<T1, T2, T3, T4> CBElement)
        {
            CBElementAction = CBElement;
            // Returns this so the action can be set in the same chain that ends with Iterate.
            return this;
        }

        public void ForLists(object MaybeList1, object MaybeList2, object MaybeList3, object MaybeList4)
        {
            ForEachForList(MaybeList1, MaybeList2, MaybeList3, MaybeList4);
        }

        public void ForEachForList(object data1, object data2, object data3, object data4)
        {
            // The branches are tried in a fixed order, so a call where all four are lists takes
            // this branch before any three-list branch.
            if (data1 is IList && data2 is IList && data3 is IList && data4 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                var list4 = (IList)data4;

                // Equal counts zip by index: four lists of two items each give two recursive
                // calls, one per index.
                if (list1.Count == list2.Count && list1.Count == list3.Count && list1.Count == list4.Count)
                {
                    for (var i = 0; i < list1.Count; i++)
                    {
                        ForEachForList(list1[i], list2[i], list3[i], list4[i]);
                    }
                }
                else
                {
                    // If any count differs, only the first list is walked and the other three go
                    // down whole, to be split at a deeper level. For example, data1 [1,2] and
                    // data2 [x,y,z] with single items elsewhere pass through the single-list
                    // branches in turn and yield 2 × 3 = 6 action calls.
                    for (var i = 0; i < list1.Count; i++)
                    {
                        ForEachForList(list1[i], data2, data3, data4);
                    }
                }
            }
            else if (data1 is IList && data2 is IList && data3 is IList)
            {
                // The three-list branches zip their lists when the counts match and pass the
                // remaining argument unchanged, even if it is still a list.
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                if (list1.Count == list2.Count && list1.Count == list3.Count)
                {
                    for (var i = 0; i < list1.Count; i++)
                    {
                        ForEachForList(list1[i], list2[i], list3[i], data4);
                    }
                }
                else
                {
                    for (var i = 0; i < list1.Count; i++) ForEachForList(list1[i], data2, data3, data4);
                }
            }
            else if (data1 is IList && data2 is IList && data4 is IList)
            {
                var list1 = (IList)data1;
                var list2 = (IList)data2;
                var list4 = (IList)data4;
                if (list1.Count == list2.Count && list1.Count == list4.Count)
                {
                    for (var i = 0; i < list1.Count; i++)
                    {
                        ForEachForList(list1[i], list2[i], data3, list4[i]);
                    }
                }
                else
                {
                    for (var i = 0; i < list1.Count; i++) ForEachForList(list1[i], data2, data3, data4);
                }
            }
            else if (data2 is IList && data3 is IList && data4 is IList)
            {
                var list2 = (IList)data2;
                var list3 = (IList)data3;
                var list4 = (IList)data4;
                if (list2.Count == list3.Count && list2.Count == list4.Count)
                {
                    for (var i = 0; i < list2.Count; i++)
                    {
                        ForEachForList(data1, list2[i], list3[i], list4[i]);
                    }
                }
                else
                {
                    for (var i = 0; i < list2.Count; i++) ForEachForList(data1, list2[i], data3, data4);
                }
            }
            else if (data1 is IList)
            {
                // Any other mix, such as lists only at arguments 0 and 2, lands in these
                // single-list branches. They walk the first list found and pass the rest whole, so
                // that mix is crossed rather than zipped.
                var list1 = (IList)data1;
                for (var i = 0; i < list1.Count; i++)
                {
                    ForEachForList(list1[i], data2, data3, data4);
                }
            }
            else if (data2 is IList)
            {
                var list2 = (IList)data2;
                for (var i = 0; i < list2.Count; i++)
                {
                    ForEachForList(data1, list2[i], data3, data4);
                }
            }
            else if (data3 is IList)
            {
                var list3 = (IList)data3;
                for (var i = 0; i < list3.Count; i++)
                {
                    ForEachForList(data1, data2, list3[i], data4);
                }
            }
            else if (data4 is IList)
            {
                var list4 = (IList)data4;
                for (var i = 0; i < list4.Count; i++)
                {
                    ForEachForList(data1, data2, data3, list4[i]);
                }
            }
            else
            {
                
                // At the leaf every argument must match its type parameter; a null item fails the
                // is test and also throws here.
                if (!(data1 is T1)) throw (new System.Exception("Item at argument 0 is not " + typeof(T1).FullName));
                if (!(data2 is T2)) throw (new System.Exception("Item at argument 1 is not " + typeof(T2).FullName));
                if (!(data3 is T3)) throw (new System.Exception("Item at argument 2 is not " + typeof(T3).FullName));
                if (!(data4 is T4)) throw (new System.Exception("Item at argument 3 is not " + typeof(T4).FullName));
                 
                // The action runs only after all four checks pass, so the casts cannot fail.
                CBElementAction((T1)data1, (T2)data2, (T3)data3, (T4)data4);
            }
        }

        /// <summary>
        /// The casts to object route the call to the object overload, so a call with IList
        /// arguments does not select this overload again.
        /// </summary>
        public void ForEachForList(IList list1, IList list2, IList list3, IList list4) => ForEachForList((object)list1, (object)list2, (object)list3, (object)list4);
    }
}
