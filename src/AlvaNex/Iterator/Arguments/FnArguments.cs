/*
 * Wraps positional function arguments whose value may be a single item or a nested list.
 * Argument<T> stores its value in a MaybeValue<T>, which keeps either a value cast to T or the
 * list itself, flags which through IsList, and returns whichever was stored from GetValue.
 * CreateArgumentBaseAtIndex turns one element of a list argument into a new argument with the same
 * ArgumentIndex and IsLaced flag. FnArguments holds the arguments in order together with a
 * LevelLocatlisation and a FunctionCallResult slot.
 */
using System;
using System.Collections.Generic;

namespace MideVio.AlvaNex.Iterator.Arguments
{
    /// <summary>
    /// Untyped base that lets arguments of different element types share one
    /// List&lt;ArgumentBase&gt;; both properties are fixed at construction.
    /// </summary>
    public abstract class ArgumentBase
    {
        public bool IsLaced { get; }
        public int ArgumentIndex { get; }

        public ArgumentBase(int argumentIndex, bool isLaced = false)
        {
            this.ArgumentIndex = argumentIndex;
            this.IsLaced = isLaced;
        }
        public abstract MaybeValue GetMaybeValue();
        public abstract ArgumentBase CreateArgumentBaseAtIndex(int index);
    }
    public class Argument<T> : ArgumentBase
    {
        
        public MaybeValue<T> Value { get; }

        public Argument(int argumentIndex, T value, bool isLaced = false) : base(argumentIndex, isLaced)
        {
            this.Value = new MaybeValue<T>(value);
        }
        
        /// <summary>
        /// Used for values whose static type is not T, such as lists or elements taken from one;
        /// MaybeValue then keeps a list whole or casts anything else to T.
        /// </summary>
        public Argument(int argumentIndex, System.Object value, bool isLaced = false) : base(argumentIndex, isLaced)
        {
            this.Value = new MaybeValue<T>(value);
        }

        /// <summary>
        /// Precondition: the stored value must be a T; a stored list is returned as is, so the cast
        /// throws unless T is a list type.
        /// </summary>
        public virtual T Get()
        {
            return (T)Value.GetValue();
        }
        public override MaybeValue GetMaybeValue()
        {
            return Value;
        }
        public override ArgumentBase CreateArgumentBaseAtIndex(int index)
        {
            // Precondition: the argument must hold a list, since otherwise the as-cast yields null
            // and indexing throws. Example: on [[1,2],3] with T = int, index 0 gives a list
            // argument and index 1 gives an Argument<int> holding 3.
            var item = (Value.GetValue() as System.Collections.IList)[index];
            // An item that is neither a T nor a list, such as an int of an argument added as a
            // List<int>, is held as an object.
            if (item is T || item is System.Collections.IList)
                return new Argument<T>(ArgumentIndex, item, IsLaced);
            return new Argument<object>(ArgumentIndex, item, IsLaced);
        }
    }


    public class ArgumentString : Argument<string>
    {
        public ArgumentString(int index, string value, bool isLaced = false) : base(index, value, isLaced)
        {
        }
        public ArgumentString(int index, System.Object value, bool isLaced = false) : base(index, value, isLaced)
        {
        }
    }

    public class ArgumentDouble : Argument<double>
    {
        public ArgumentDouble(int index, double value, bool isLaced = false) : base(index, value, isLaced)
        {
        }
        public ArgumentDouble(int index, System.Object value, bool isLaced = false) : base(index, value, isLaced)
        {
        }
    }

    public class ArgumentInt : Argument<int>
    {
        public ArgumentInt(int index, int value, bool isLaced = false) : base(index, value, isLaced)
        {
        }
        public ArgumentInt(int index, System.Object value, bool isLaced = false) : base(index, value, isLaced)
        {
        }
    }

    public abstract class MaybeValue
    {
        public bool IsList { get; set; }
        public abstract object GetValue();
    }
    
    public class MaybeValue<T> : MaybeValue
    {
        public T Value { get; set; }
        private System.Collections.IList ListValue { get; set; }
        
        public MaybeValue(System.Object value)
        {
            // Any IList, including ArrayList results of the iterators, is stored whole and never
            // cast to T.
            if (value is System.Collections.IList)
            {
                ListValue = (System.Collections.IList)value;
                IsList = true;
            }
            else
            {
                Value = (T)value;
                IsList = false;
                
            }
        }
        public override object GetValue()
        {
            // ListValue takes priority, and Value then stays default(T).
            return (ListValue!= null?(System.Object)ListValue:(System.Object)Value);
        }
       
    }

    public class FnArguments
    {
        public List<ArgumentBase> Arguments { get; private set; }
        public LevelLocatlisation LevelLocatlisation { get; private set; }
        public System.Object FunctionCallResult { get; internal set; }

        public FnArguments()
        {
            Arguments = new List<ArgumentBase>();
            LevelLocatlisation = new LevelLocatlisation();
        }

        public void Add(ArgumentBase argumentBase) => Arguments.Add(argumentBase);

        /// <summary>
        /// Arguments are added in input order to a new list, so later changes to the passed list do
        /// not reach the result.
        /// </summary>
        public static FnArguments FromList(List<ArgumentBase> arguments)
        {
            FnArguments output = new FnArguments();
            foreach (ArgumentBase argument in arguments)
            {
                output.Add(argument);
            }

            return output;
        }
    }

    public class LevelLocatlisation
    {

        private int Level { get; set; }
        private int Index { get; set; }
        public LevelLocatlisation()
        {

        }

        public void SetIndex(int index) {
            Index = index;
        }
        public void SetLevel(int level) => Level = level;
    }
}
