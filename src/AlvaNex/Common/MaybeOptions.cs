/*
 * Wraps a fixed boolean condition, and optionally a value, so callers can chain branch callbacks.
 * Then and ThenWith run their action only when the condition is true; Else and ElseWith run only
 * when it is false. Every method returns the same instance, so both branches can be chained in any
 * order. The condition and value never change after construction.
 */
using System;

namespace MideVio.AlvaNex.Common
{
    public interface IMaybeOptions
    {
        IMaybeOptions Then(Action Do);
        IMaybeOptions ThenWith<T>(Action<T> Do);
        IMaybeOptions Else(Action Do);
        IMaybeOptions ElseWith<T>(Action<T> Do);
    }

    public class MaybeOptions : IMaybeOptions
    {
        private object _value;
        private bool _condition;

        public MaybeOptions(bool condition)
        {
            _value = null;
            _condition = condition;
        }

        public MaybeOptions(object value, bool condition)
        {
            _value = value;
            _condition = condition;
        }

        public IMaybeOptions Then(Action Do)
        {
            if (_condition)
                Do();

            return this;
        }

        /// <summary>
        /// ThenWith casts the stored value to T on each call. With the one-argument constructor
        /// that value is null, and unboxing null to a value type T throws.
        /// </summary>
        public IMaybeOptions ThenWith<T>(Action<T> Do)
        {
            if (_condition)
                Do((T)_value);

            return this;
        }

        public IMaybeOptions Else(Action Do)
        {
            if (!_condition)
                Do();

            return this;
        }

        public IMaybeOptions ElseWith<T>(Action<T> Do)
        {
            if (!_condition)
                Do((T)_value);

            return this;
        }
    }
}
