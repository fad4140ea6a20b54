using System;

namespace REALShufflePlayer.Shared.Helpers
{
    /// <summary>
    /// One step's result of a long enumeration: a value, an exception, or both (a partial value).
    /// </summary>
    public class ValueOrException<T>
    {
        public ValueOrException(T value, Exception exception)
        {
            Value = value;
            Exception = exception;
        }

        public T Value { get; }

        public Exception Exception { get; }

        public bool HasValue => Value != null;

        public bool HasException => Exception != null;
    }
}
