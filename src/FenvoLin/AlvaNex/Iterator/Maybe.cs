/*
 * Offers one static factory per Maybe wrapper type from the MideVio.AlvaNex.Iterator namespace,
 * covering one to four arguments, each in a returning form and a NoReturn form. Every method
 * passes its arguments, in order and unchanged, to the matching constructor, so any checking or
 * behavior comes from those types.
 */
using MideVio.AlvaNex.Iterator;

namespace FenvoLin.AlvaNex.Iterator
{
    public static class Maybe
    {
        /// <summary>
        /// Data is typed object and passed on as given; nothing in this factory checks it against
        /// T.
        /// </summary>
        public static MaybeOneList<T, TReturn> MaybeOneList<T, TReturn>(object Data)
        {
            return new MaybeOneList<T, TReturn>(Data);
        }

        public static MaybeOneListNoReturn<T> MaybeOneListNoReturn<T>(object Data)
        {
            return new MaybeOneListNoReturn<T>(Data);
        }

        public static MaybeTwoList<T1, T2, TOut> MaybeTwoList<T1, T2, TOut>(object Argument0, object Argument1)
        {
            return new MaybeTwoList<T1, T2, TOut>(Argument0, Argument1);
        }

        public static MaybeTwoListNoReturn<T1, T2> MaybeTwoListNoReturn<T1, T2>(object Argument0, object Argument1)
        {
            return new MaybeTwoListNoReturn<T1, T2>(Argument0, Argument1);
        }

        public static MaybeThreeList<T1, T2, T3, TOut> MaybeThreeList<T1, T2, T3, TOut>(object Argument0, object Argument1, object Argument2)
        {
            return new MaybeThreeList<T1, T2, T3, TOut>(Argument0, Argument1, Argument2);
        }

        public static MaybeThreeListNoReturn<T1, T2, T3> MaybeThreeListNoReturn<T1, T2, T3>(object Argument0, object Argument1, object Argument2)
        {
            return new MaybeThreeListNoReturn<T1, T2, T3>(Argument0, Argument1, Argument2);
        }

        /// <summary>
        /// Argument0 to Argument3 reach the constructor in the same order as the type arguments T1
        /// to T4.
        /// </summary>
        public static MaybeForList<T1, T2, T3, T4, TOut> MaybeForList<T1, T2, T3, T4, TOut>
            (object Argument0, object Argument1, object Argument2, object Argument3)
        {
            return new MaybeForList<T1, T2, T3, T4, TOut>(Argument0, Argument1, Argument2, Argument3);
        }

        public static MaybeForListNoReturn<T1, T2, T3, T4> MaybeForListNoReturn<T1, T2, T3, T4>
        (object Argument0, object Argument1, object Argument2, object Argument3)
        {
            return new MaybeForListNoReturn<T1, T2, T3, T4>(Argument0, Argument1, Argument2, Argument3);
        }
    }
}
