/*
 * Applies a callback across one to four arguments, each of which may be a bare value or an
 * arbitrarily nested IList, recursing until every argument is a non-list leaf and then calling the
 * callback. MaybeOneList rebuilds the nesting as ArrayLists of results, and the multi-argument
 * classes zip some combinations of equal-length lists index by index while walking any other list
 * element by element with the remaining arguments repeated. The AlterArgument and
 * ApplyActionsOnArgument methods map one argument through MaybeOneList and return a new instance
 * around the mapped value, so the callback has to be set on that final instance before Iterate.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MideVio.AlvaNex.Iterator
{
    /// <summary>
    /// Runs an action on every leaf of one argument, depth first in list order; only the action's
    /// side effects come out.
    /// </summary>
    public class MaybeOneListNoReturn<T>
    {
        private Action<T> CBElementAction;
        private readonly System.Object Context;
        public MaybeOneListNoReturn( System.Object Context)
        {
            this.Context = Context;
        }

        /// <summary>
        /// Returns the Context it was constructed with, not anything produced by the action.
        /// </summary>
        public System.Object Iterate()
        {
            OneList(Context);
            return Context;
        }
        
        /// <summary>
        /// Maps every leaf through AlterFunction first, keeping the nesting as ArrayLists, and
        /// wraps the mapped value in a new instance; that instance has no action yet, so
        /// DefineAction must be called on it before Iterate.
        /// </summary>
        public MaybeOneListNoReturn<TAltered> ApplyActionsOnArgument<TAltered>( Func<T,TAltered> AlterFunction)
        {
            MaybeOneList<T,TAltered> Alteration = new MaybeOneList<T, TAltered>(Context);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeOneListNoReturn<TAltered>(output);
        }

        /// <summary>
        /// Replaces any earlier action and returns this so Iterate can be chained.
        /// </summary>
        public MaybeOneListNoReturn<T> DefineAction(Action<T> CBElement)
        {
            CBElementAction = CBElement;
            return this;
        }
        
        public void OneList(System.Object MaybeList)
        {
            // A bare value is handed straight to the action; if it is not a T the cast throws
            // before the action runs.
            if (MaybeList is IList) ForEachOneList((IList)MaybeList);
            else CBElementAction((T)MaybeList);

        }

        void ForEachOneList(IList list)
        {
            foreach (System.Object Component in list)
            {
                // Sublists are walked in place, so the nesting is flattened for the action:
                // [[1,2],3] calls it with 1, 2, then 3.
                if (Component is IList) ForEachOneList((IList)Component);
                else
                {
                    // A non-T leaf throws an Exception naming T; leaves before it in the walk have
                    // already been passed to the action.
                    if (!(Component is T)) throw new Exception("Component is not " + typeof(T).FullName);
                    CBElementAction((T)Component);
                }

            }

        }

    }

    /// <summary>
    /// Maps each leaf of one possibly nested argument through a function while keeping the shape;
    /// the other iterator classes use it for their argument-altering steps.
    /// </summary>
    public class MaybeOneList<TIn,TOut>
    {
        private Func<TIn, TOut> CBElementFunc;
        private readonly System.Object Context;
        public MaybeOneList(System.Object Context)
        {
            this.Context = Context;
        }

        /// <summary>
        /// Gives the bare result for a bare Context, or an ArrayList tree for a list.
        /// </summary>
        public System.Object Iterate()
        {
            return OneList(Context);
        }
        
        /// <summary>
        /// The mapped structure becomes the input of a new instance typed on TAltered;
        /// CBElementFunc is not copied, so CallOnItem must be set on the returned instance.
        /// </summary>
        public MaybeOneList<TAltered,TOut> AlterArgument<TAltered>(Func<TIn, TAltered> AlterFunction)
        {
            MaybeOneList<TIn,TAltered> Alteration = new MaybeOneList<TIn, TAltered>(Context);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeOneList<TAltered, TOut>(output);
        }

        /// <summary>
        /// Replaces any earlier function and returns this so Iterate can be chained.
        /// </summary>
        public MaybeOneList<TIn,TOut> CallOnItem(Func<TIn,TOut> CBElement)
        {
            CBElementFunc = CBElement;
            return this;
        }

        System.Object OneList(System.Object MaybeList)
        {
            if (MaybeList is IList) return ForEachOneList((IList)MaybeList);
            else return CBElementFunc((TIn)MaybeList);

        }

        IList ForEachOneList(IList list)
        {
            // A new ArrayList is built at each level and the input lists are only read. Example:
            // [[1,2],3] with x => x * 10 gives [[10,20],30]; an empty list gives an empty
            // ArrayList without calling the function.
            IList output = new System.Collections.ArrayList();
            foreach (System.Object Component in list)
            {
                if (Component is IList) output.Add(ForEachOneList((IList)Component));
                else
                {
                    // Leaves are checked against TIn before the call, so a mismatch throws an
                    // Exception naming TIn and the partial output is dropped.
                    if (!(Component is TIn)) throw new Exception("Component is not " + typeof(TIn).FullName);
                    output.Add(CBElementFunc((TIn)Component));
                }

            }

            return output;
        }

    }
    /// <summary>
    /// Calls a two-argument action over the combinations that ForEachTwoList selects; the action's
    /// effects are the only outcome of Iterate.
    /// </summary>
    public class MaybeTwoListNoReturn<T1,T2>
    {
        private Action<T1,T2> CBElementAction;
        private readonly System.Object Argument0;
        private readonly System.Object Argument1;

        public MaybeTwoListNoReturn(System.Object Argument0, System.Object Argument1)
        {
            this.Argument0 = Argument0;
            this.Argument1 = Argument1;
        }

        /// <summary>
        /// CallOnItem must have been set on this instance first, since a leaf invokes
        /// CBElementAction directly.
        /// </summary>
        public void Iterate()
        {
            TwoLists(Argument0, Argument1);
        }
        /// <summary>
        /// Only argument 0 is mapped, argument 1 is passed on as is, and the returned instance
        /// needs CallOnItem again because the action is not copied.
        /// </summary>
        public MaybeTwoListNoReturn<TAltered,T2> AlterArgument0<TAltered>(Func<T1, TAltered> AlterFunction)
        {
            MaybeOneList<T1,TAltered> Alteration = new MaybeOneList<T1, TAltered>(Argument0);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeTwoListNoReturn<TAltered, T2>(output, Argument1);
        }
        /// <summary>
        /// Mirror of AlterArgument0 for argument 1, with argument 0 passed on unchanged.
        /// </summary>
        public MaybeTwoListNoReturn<T1, TAltered> AlterArgument1<TAltered>( Func<T2, TAltered> AlterFunction)
        {
            MaybeOneList<T2,TAltered> Alteration = new MaybeOneList<T2, TAltered>(Argument1);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeTwoListNoReturn<T1, TAltered>(Argument0, output);
        }
        public MaybeTwoListNoReturn<T1,T2> CallOnItem( Action<T1,T2> CBElement)
        {
            CBElementAction = CBElement;
            return this;
        }
        
        public void TwoLists( System.Object MaybeList1,  System.Object MaybeList2)
        {
            ForEachTwoList(MaybeList1, MaybeList2);
        }
        /// <summary>
        /// Two lists of equal length are zipped; otherwise the first argument that is a list is
        /// walked and the other is passed whole, even if it is a list of a different length.
        /// Example: ([1,2],[10,20]) calls (1,10) and (2,20), while ([1,2],[10,20,30]) pairs 1 and
        /// then 2 with each of 10, 20 and 30.
        /// </summary>
        public System.Object ForEachTwoList(System.Object data1, System.Object data2)
        {

            ArrayList output = new ArrayList();

            // Leaves reach the action through plain casts with no type check, so a leaf of the
            // wrong type throws from the cast.
            if (data1 is IList && data2 is IList && ((IList)data1).Count == ((IList)data2).Count)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                for (int i = 0; i < list1.Count; i++)
                {
                    output.Add(ForEachTwoList(list1[i], list2[i]));
                }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                for (int i = 0; i < list1.Count; i++) output.Add(ForEachTwoList(list1[i], data2));
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++) output.Add(ForEachTwoList(data1, list2[i]));

            }
            else CBElementAction((T1)data1, (T2)data2);

            return output;
        }

        /// <summary>
        /// Lets callers with IList-typed values reach the object overload, which holds the pairing
        /// logic.
        /// </summary>
        public System.Object ForEachTwoList(IList list1, IList list2) => ForEachTwoList(list1 as System.Object, list2 as System.Object);
    }
    /// <summary>
    /// Result-returning form of MaybeTwoListNoReturn with the same pairing rules; each level of
    /// recursion that walks a list becomes one ArrayList in the result.
    /// </summary>
    public class MaybeTwoList<T1,T2,TOut>
    {
        private Func<T1, T2, TOut> CBElementFunc;
        private readonly System.Object Argument0;
        private readonly System.Object Argument1;

        public MaybeTwoList(System.Object Argument0, System.Object Argument1)
        {
            this.Argument0 = Argument0;
            this.Argument1 = Argument1;
        }

        /// <summary>
        /// CallOnItem must have been called on this instance first, since a leaf invokes
        /// CBElementFunc directly.
        /// </summary>
        public System.Object Iterate()
        {
            return TwoLists(Argument0, Argument1);
        }

        /// <summary>
        /// Maps argument 0 and returns a new instance with no function set; argument 1 is carried
        /// over unchanged.
        /// </summary>
        public MaybeTwoList<TAltered, T2, TOut> AlterArgument0<TAltered>(Func<T1, TAltered> AlterFunction)
        {
            MaybeOneList<T1,TAltered> Alteration = new MaybeOneList<T1, TAltered>(Argument0);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeTwoList<TAltered, T2, TOut>(output, Argument1);
        }

        /// <summary>
        /// Mirror of AlterArgument0 for argument 1.
        /// </summary>
        public MaybeTwoList<T1, TAltered, TOut> AlterArgument1<TAltered>( Func<T2, TAltered> AlterFunction)
        {
            MaybeOneList<T2,TAltered> Alteration = new MaybeOneList<T2, TAltered>(Argument1);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeTwoList<T1, TAltered, TOut>(Argument0, output);
        }

        public MaybeTwoList<T1,T2,TOut> CallOnItem( Func<T1,T2,TOut> CBElement)
        {
            CBElementFunc = CBElement;
            return this;
        }
        
        public System.Object TwoLists( System.Object MaybeList1,  System.Object MaybeList2)
        {
            return ForEachTwoList(MaybeList1, MaybeList2);
        }

        /// <summary>
        /// Example with (a, b) =&gt; a + b: ([1,2], 5) gives [6,7]; ([[1,2],3], [10,20]) zips the
        /// two outer lists, so [1,2] meets 10 and 3 meets 20, giving [[11,12],23].
        /// </summary>
        public System.Object ForEachTwoList(System.Object data1, System.Object data2)
        {

            ArrayList output = new ArrayList();

            // Counts are compared afresh at every depth, so zipping at one level says nothing
            // about the levels below.
            if (data1 is IList && data2 is IList && ((IList)data1).Count == ((IList)data2).Count)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                for (int i = 0; i < list1.Count; i++)
                {
                    output.Add(ForEachTwoList(list1[i], list2[i]));
                }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                for (int i = 0; i < list1.Count; i++) output.Add(ForEachTwoList(list1[i], data2));
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++) output.Add(ForEachTwoList(data1, list2[i]));

            }
            else return CBElementFunc((T1)data1,(T2)data2);

            return output;
        }

        public System.Object ForEachTwoList(IList list1, IList list2) => ForEachTwoList(list1 as System.Object, list2 as System.Object);
    }
    /// <summary>
    /// Three-argument action form; which arguments are zipped and which are repeated is decided in
    /// ForEachThreeList, and nothing is collected.
    /// </summary>
    public class MaybeThreeListNoReturn<T1,T2,T3>
    {
        private Action<T1, T2, T3> CBElementAction;
        private readonly System.Object Argument0;
        private readonly System.Object Argument1;
        private readonly System.Object Argument2;

        public MaybeThreeListNoReturn(System.Object Argument0, System.Object Argument1, System.Object Argument2)
        {
            this.Argument0 = Argument0;
            this.Argument1 = Argument1;
            this.Argument2 = Argument2;
        }

        public void Iterate()
        {
            ThreeLists(Argument0, Argument1,Argument2);
        }
        
        /// <summary>
        /// Maps only argument 0 into a new instance; arguments 1 and 2 carry over and the action
        /// must be set again with CallOnItem.
        /// </summary>
        public MaybeThreeListNoReturn<TAltered,T2,T3> AlterArgument0<TAltered>( Func<T1,TAltered> AlterFunction)
        {
            MaybeOneList<T1,TAltered> Alteration = new MaybeOneList<T1, TAltered>(Argument0);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeThreeListNoReturn<TAltered, T2, T3>(output, Argument1, Argument2);
        }
        public MaybeThreeListNoReturn<T1,TAltered,T3> AlterArgument1<TAltered>( Func<T2, TAltered> AlterFunction)
        {
            MaybeOneList<T2,TAltered> Alteration = new MaybeOneList<T2, TAltered>(Argument1);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeThreeListNoReturn<T1, TAltered, T3>(Argument0, output, Argument2);
        }

        /// <summary>
        /// Maps only argument 2; a list there becomes an ArrayList of the same shape, which the
        /// later branches match like any other list.
        /// </summary>
        public MaybeThreeListNoReturn<T1, T2, TAltered> AlterArgument2<TAltered>( Func<T3, TAltered> AlterFunction)
        {
            MaybeOneList<T3,TAltered> Alteration = new MaybeOneList<T3, TAltered>(Argument2);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeThreeListNoReturn<T1, T2, TAltered>(Argument0, Argument1, output);
        }
        public MaybeThreeListNoReturn<T1,T2,T3> CallOnItem( Action<T1,T2,T3> CBElement)
        {
            CBElementAction = CBElement;
            return this;
        }
        
        public void ThreeLists( System.Object MaybeList1,  System.Object MaybeList2, System.Object MaybeList3)
        {
            ForEachThreeList(MaybeList1, MaybeList2,MaybeList3);
        }

        /// <summary>
        /// Branches are tried in order: all three lists; then the pairs (0,1), (0,2), (1,2) when
        /// both are lists of equal length; then argument 0, 1 or 2 alone. The first match decides,
        /// so a list that is not part of it is passed down whole and matched at the next level.
        /// </summary>
        public void ForEachThreeList(System.Object data1, System.Object data2, System.Object data3)
        {

            if (data1 is IList && data2 is IList && data3 is IList)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;

                // With all three as lists, zipping needs all three counts equal; otherwise only
                // argument 0 is walked.
                if (list1.Count == list2.Count && list1.Count == list3.Count)
                {

                    for (int i = 0; i < list1.Count; i++)
                    {
                        ForEachThreeList(list1[i], list2[i],list3[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        // Example: ([1,2],[a,b,c],[x,y,z]) calls (1,a,x), (1,b,y), (1,c,z), then
                        // the same for 2, because the two remaining lists have equal counts one
                        // level down.
                        ForEachThreeList(list1[i], list2, list3);
                    }
                }

            }
            else if (data1 is IList && data2 is IList && ((IList)data1).Count == ((IList)data2).Count)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                for (int i = 0; i < list1.Count; i++)
                {
                    ForEachThreeList(list1[i], list2[i], data3);
                }
            }
            else if (data1 is IList && data3 is IList && ((IList)data1).Count == ((IList)data3).Count)
            {
                IList list1 = (IList)data1;
                IList list3 = (IList)data3;
                for (int i = 0; i < list1.Count; i++)
                {
                    ForEachThreeList(list1[i], data2, list3[i]);
                }
            }
            else if (data2 is IList && data3 is IList && ((IList)data2).Count == ((IList)data3).Count)
            {
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;
                for (int i = 0; i < list2.Count; i++)
                {
                    ForEachThreeList(data1, list2[i], list3[i]);
                }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                // A lone list, or a list whose partner had a different length, is walked while the
                // others are repeated for each element.
                for (int i = 0; i < list1.Count; i++) ForEachThreeList(list1[i], data2, data3);
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++) ForEachThreeList(data1, list2[i], data3);

            }
            else if (data3 is IList)
            {
                IList list3 = (IList)data3;
                for (int i = 0; i < list3.Count; i++) ForEachThreeList(data1, data2, list3[i]);

            }
            else
            {
                // Leaf types are checked in argument order before the action runs, and a mismatch
                // throws an Exception naming its position and expected type; calls made earlier in
                // the walk are not undone.
                if (!(data1 is T1)) throw new Exception("Item at argument 0 is not " + typeof(T1).FullName);
                if (!(data2 is T2)) throw new Exception("Item at argument 1 is not " + typeof(T2).FullName);
                if (!(data3 is T3)) throw new Exception("Item at argument 2 is not " + typeof(T3).FullName);

                CBElementAction((T1)data1, (T2)data2, (T3)data3);
            }

        }

        /// <summary>
        /// Forwards IList arguments to the object overload so the same branch order applies.
        /// </summary>
        public void ForEachThreeList(IList list1, IList list2, IList list3) => ForEachThreeList(list1 as System.Object, list2 as System.Object, list3 as System.Object);
        }

    /// <summary>
    /// Result-returning form of MaybeThreeListNoReturn using the same branch order; each walked
    /// list level becomes one ArrayList.
    /// </summary>
    public class MaybeThreeList<T1,T2,T3,TOut>
    {
        private Func<T1, T2, T3,TOut> CBElementFunc;
        private readonly System.Object Argument0;
        private readonly System.Object Argument1;
        private readonly System.Object Argument2;

        public MaybeThreeList(System.Object Argument0, System.Object Argument1, System.Object Argument2)
        {
            this.Argument0 = Argument0;
            this.Argument1 = Argument1;
            this.Argument2 = Argument2;
        }

        public System.Object Iterate()
        {
            return ThreeLists(Argument0, Argument1,Argument2);
        }
        
        /// <summary>
        /// Maps argument 0 into a new instance; CallOnItem must be set on the returned instance
        /// because CBElementFunc is not copied.
        /// </summary>
        public MaybeThreeList<TAltered,T2,T3,TOut> AlterArgument0<TAltered>( Func<T1,TAltered> AlterFunction)
        {
            MaybeOneList<T1,TAltered> Alteration = new MaybeOneList<T1, TAltered>(Argument0);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeThreeList<TAltered, T2, T3,TOut>(output, Argument1, Argument2);
        }
        public MaybeThreeList<T1,TAltered,T3,TOut> AlterArgument1<TAltered>( Func<T2,TAltered> AlterFunction)
        {
            MaybeOneList<T2,TAltered> Alteration = new MaybeOneList<T2, TAltered>(Argument1);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeThreeList<T1, TAltered, T3,TOut>(Argument0, output, Argument2);
        }

        /// <summary>
        /// Maps only argument 2, leaving arguments 0 and 1 as they were; the returned instance
        /// starts with no function.
        /// </summary>
        public MaybeThreeList<T1, T2, TAltered,TOut> AlterArgument2<TAltered>( Func<T3, TAltered> AlterFunction)
        {
            MaybeOneList<T3,TAltered> Alteration = new MaybeOneList<T3, TAltered>(Argument2);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeThreeList<T1, T2, TAltered,TOut>(Argument0, Argument1, output);
        }
        public MaybeThreeList<T1,T2,T3,TOut> CallOnItem( Func<T1, T2, T3, TOut> CBElement)
        {
            CBElementFunc = CBElement;
            return this;
        }
        
        public System.Object ThreeLists( System.Object MaybeList1,  System.Object MaybeList2, System.Object MaybeList3)
        {
            return ForEachThreeList(MaybeList1, MaybeList2,MaybeList3);
        }

        /// <summary>
        /// Example with (a, b, c) =&gt; a + b + c: ([1,2], 10, [100,200]) takes the (0,2) pair
        /// branch and gives [111,212], while a bare 1, 10 and 100 gives the bare 111 with no list
        /// around it.
        /// </summary>
        public System.Object ForEachThreeList(System.Object data1, System.Object data2, System.Object data3)
        {

            ArrayList output = new ArrayList();

            if (data1 is IList && data2 is IList && data3 is IList)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;

                if (list1.Count == list2.Count && list1.Count == list3.Count)
                {

                    for (int i = 0; i < list1.Count; i++)
                    {
                        output.Add(ForEachThreeList(list1[i], list2[i],list3[i]));
                    }
                }
                else
                {
                    // Here the result nests by argument 0 first: ([1,2],[a,b,c],[x,y,z]) gives two
                    // inner ArrayLists of three results each.
                    for (int i = 0; i < list1.Count; i++)
                    {
                        output.Add(ForEachThreeList(list1[i], list2, list3));
                    }
                }

            }
            else if (data1 is IList && data2 is IList && ((IList)data1).Count == ((IList)data2).Count)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                for (int i = 0; i < list1.Count; i++)
                {
                    output.Add(ForEachThreeList(list1[i], list2[i], data3));
                }
            }
            else if (data1 is IList && data3 is IList && ((IList)data1).Count == ((IList)data3).Count)
            {
                IList list1 = (IList)data1;
                IList list3 = (IList)data3;
                for (int i = 0; i < list1.Count; i++)
                {
                    output.Add(ForEachThreeList(list1[i], data2, list3[i]));
                }
            }
            else if (data2 is IList && data3 is IList && ((IList)data2).Count == ((IList)data3).Count)
            {
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;
                for (int i = 0; i < list2.Count; i++)
                {
                    output.Add(ForEachThreeList(data1, list2[i], list3[i]));
                }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                for (int i = 0; i < list1.Count; i++) output.Add(ForEachThreeList(list1[i], data2, data3));
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++) output.Add(ForEachThreeList(data1, list2[i], data3));

            }
            else if (data3 is IList)
            {
                IList list3 = (IList)data3;
                for (int i = 0; i < list3.Count; i++) output.Add(ForEachThreeList(data1, data2, list3[i]));

            }
            else
            {
                if (!(data1 is T1)) throw new Exception("Item at argument 0 is not " + typeof(T1).FullName);
                if (!(data2 is T2)) throw new Exception("Item at argument 1 is not " + typeof(T2).FullName);
                if (!(data3 is T3)) throw new Exception("Item at argument 2 is not " + typeof(T3).FullName);

                // A leaf returns its result directly, so the caller one level up adds it to its
                // ArrayList.
                return CBElementFunc((T1)data1, (T2)data2, (T3)data3);
            }

            return output;
        }

        public System.Object ForEachThreeList(IList list1, IList list2, IList list3) => ForEachThreeList(list1 as System.Object, list2 as System.Object, list3 as System.Object);
    }
    
    /// <summary>
    /// Four-argument, result-returning form; ForEachForList decides which arguments are zipped and
    /// which are walked alone.
    /// </summary>
    public class MaybeForList<T1,T2,T3,T4,TOut>
    {
        private Func<T1, T2, T3, T4,TOut> CBElementFunc;
        private readonly System.Object Argument0;
        private readonly System.Object Argument1;
        private readonly System.Object Argument2;
        private readonly System.Object Argument3;

        public MaybeForList(System.Object Argument0, System.Object Argument1, System.Object Argument2, System.Object Argument3)
        {
            this.Argument0 = Argument0;
            this.Argument1 = Argument1;
            this.Argument2 = Argument2;
            this.Argument3 = Argument3;
        }

        public System.Object Iterate()
        {
            // CallOnItem must be set first on this instance, since leaves invoke CBElementFunc
            // directly.
            return ForLists(Argument0, Argument1,Argument2,Argument3);
        }
        
        public MaybeForList<TAltered,T2,T3,T4,TOut> AlterArgument0<TAltered>( Func<T1,TAltered> AlterFunction)
        {
            MaybeOneList<T1,TAltered> Alteration = new MaybeOneList<T1, TAltered>(Argument0);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeForList<TAltered, T2, T3,T4,TOut>(output, Argument1, Argument2,Argument3);
        }
        public MaybeForList<T1,TAltered,T3,T4,TOut> AlterArgument1<TAltered>( Func<T2,TAltered> AlterFunction)
        {
            MaybeOneList<T2,TAltered> Alteration = new MaybeOneList<T2, TAltered>(Argument1);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeForList<T1, TAltered, T3,T4,TOut>(Argument0, output, Argument2, Argument3);
        }

        public MaybeForList<T1, T2, TAltered,T4,TOut> AlterArgument2<TAltered>( Func<T3, TAltered> AlterFunction)
        {
            MaybeOneList<T3,TAltered> Alteration = new MaybeOneList<T3, TAltered>(Argument2);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeForList<T1, T2, TAltered,T4,TOut>(Argument0, Argument1, output, Argument3);
        }
        /// <summary>
        /// Mirror of the other argument-altering methods for argument 3; the three other arguments
        /// carry over unchanged.
        /// </summary>
        public MaybeForList<T1, T2, T3, TAltered,TOut> AlterArgument3<TAltered>( Func<T4, TAltered> AlterFunction)
        {
            MaybeOneList<T4,TAltered> Alteration = new MaybeOneList<T4, TAltered>(Argument3);
            Alteration.CallOnItem(AlterFunction);
            
            System.Object output = Alteration.Iterate();
            return new MaybeForList<T1, T2, T3,TAltered,TOut>(Argument0, Argument1, Argument2, output);
        }
        public MaybeForList<T1,T2,T3,T4,TOut> CallOnItem( Func<T1, T2, T3, T4, TOut> CBElement)
        {
            CBElementFunc = CBElement;
            return this;
        }
        
        public System.Object ForLists( System.Object MaybeList1,  System.Object MaybeList2, System.Object MaybeList3, System.Object MaybeList4)
        {
            return ForEachForList(MaybeList1, MaybeList2,MaybeList3,MaybeList4);
        }

        /// <summary>
        /// Branch order: all four lists; then the triples (0,1,2), (0,1,3) and (1,2,3); then
        /// arguments 0 to 3 alone. No branch zips just two lists and there is no (0,2,3) triple, so
        /// lists at 0 and 2 beside bare values at 1 and 3 take the argument-0 branch, and [1,2]
        /// with [x,y] gives every combination [[f(1,x),f(1,y)],[f(2,x),f(2,y)]] instead of a zip.
        /// </summary>
        public System.Object ForEachForList(System.Object data1, System.Object data2, System.Object data3, System.Object data4)
        {

            ArrayList output = new ArrayList();
            
            if (data1 is IList && data2 is IList && data3 is IList&& data4 is IList)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;
                IList list4 = (IList)data4;

                // Zipping all four needs every count equal; otherwise only argument 0 is walked
                // and the rest go down whole.
                if (list1.Count == list2.Count && list1.Count == list3.Count&& list1.Count == list4.Count)
                {

                    for (int i = 0; i < list1.Count; i++)
                    {
                        output.Add(ForEachForList(list1[i], list2[i],list3[i],list4[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        output.Add(ForEachForList(list1[i], data2, data3,data4));
                    }
                }

            }
            else if (data1 is IList && data2 is IList && data3 is IList)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;
                // Reached only when argument 3 is not a list; unequal counts fall back to walking
                // argument 0.
                if (list1.Count == list2.Count && list1.Count == list3.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        output.Add(ForEachForList(list1[i], list2[i], list3[i],data4));
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++) output.Add(ForEachForList(list1[i], data2, data3, data4));
                }
            }
            else if (data1 is IList && data2 is IList && data4 is IList)
            {
                IList list1 = (IList)data1;
                IList list2 = (IList)data2;
                IList list4 = (IList)data4;
                // Reached only when argument 2 is not a list, because the two earlier branches
                // cover the other cases.
                if (list1.Count == list2.Count && list1.Count == list4.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        output.Add(ForEachForList(list1[i], list2[i], data3, list4[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < list1.Count; i++) output.Add(ForEachForList(list1[i], data2, data3, data4));
                }
            }
            else if (data2 is IList && data3 is IList && data4 is IList)
            {
                IList list2 = (IList)data2;
                IList list3 = (IList)data3;
                IList list4 = (IList)data4;
                // Reached only when argument 0 is not a list; with unequal counts argument 1 alone
                // is walked.
                if (list2.Count == list3.Count && list2.Count == list4.Count)
                {
                    for (int i = 0; i < list2.Count; i++)
                    {
                        output.Add(ForEachForList(data1, list2[i], list3[i], list4[i]));
                    }
                }
                else
                {
                    for (int i = 0; i < list2.Count; i++) output.Add(ForEachForList(data1, list2[i], data3, data4));
                }
            }
            else if (data1 is IList)
            {
                IList list1 = (IList)data1;
                // A lone list, or one left unmatched by the branches above, is walked with the
                // other arguments repeated unchanged.
                for (int i = 0; i < list1.Count; i++) output.Add(ForEachForList(list1[i], data2, data3,data4));
            }
            else if (data2 is IList)
            {
                IList list2 = (IList)data2;
                for (int i = 0; i < list2.Count; i++) output.Add(ForEachForList(data1, list2[i], data3,data4));

            }
            else if (data3 is IList)
            {
                IList list3 = (IList)data3;
                for (int i = 0; i < list3.Count; i++) output.Add(ForEachForList(data1, data2, list3[i],data4));

            }
            else if (data4 is IList)
            {
                IList list4 = (IList)data4;
                for (int i = 0; i < list4.Count; i++) output.Add(ForEachForList(data1, data2, data3,list4[i]));

            }
            else
            {
                // Leaf types are checked in argument order; the first mismatch throws an Exception
                // naming its position, and the unfinished output of this call is lost with it.
                if (!(data1 is T1)) throw new Exception("Item at argument 0 is not " + typeof(T1).FullName);
                if (!(data2 is T2)) throw new Exception("Item at argument 1 is not " + typeof(T2).FullName);
                if (!(data3 is T3)) throw new Exception("Item at argument 2 is not " + typeof(T3).FullName);
                if (!(data4 is T4)) throw new Exception("Item at argument 3 is not " + typeof(T4).FullName);

                return CBElementFunc((T1)data1, (T2)data2, (T3)data3, (T4)data4);
            }

            return output;
        }

        /// <summary>
        /// Lets IList-typed callers reach the object overload, which holds all branch logic.
        /// </summary>
        public System.Object ForEachForList(IList list1, IList list2, IList list3, IList list4) => ForEachForList(list1 as System.Object, list2 as System.Object, list3 as System.Object, list4 as System.Object);
    }


}
