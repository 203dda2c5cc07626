/*
 * Stores the latest value and publishes each accepted assignment; new subscribers receive up to
 * bufferSize earlier values.
 */
using System;
using System.Reactive.Subjects;

namespace ZenreNor.Mobile.Core.Models
{
    public class ObservableValue<T>
    {
        private T _value;

        public ObservableValue(int bufferSize = 1)
        {
            Observable = new ReplaySubject<T>();
            Observable = new ReplaySubject<T>(bufferSize);
        }

        public T Value
        {
            get
            {
                return _value;
            }
            set
            {
                // A null assignment is ignored, keeping the old value and publishing nothing; for
                // non-nullable value types this check never applies.
                if (value == null)
                    return;

                _value = value;
                ((ReplaySubject<T>)Observable).OnNext(value);
            }
        }

        public IObservable<T> Observable { get; }
    }
}
