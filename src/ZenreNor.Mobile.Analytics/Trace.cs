/*
 * Base for timed traces that nest by flow. Start requires a pending trace, attaches it as a child
 * of the trace FlowTracer holds as current, makes it current and raises the static Started event.
 * Stop, or Dispose while running, marks it completed, hands current back to the parent if the
 * parent still runs, and raises Stopped. Subclasses provide Duration, Description, Type and the
 * start and stop hooks. Result and error can be set only while the trace runs.
 */
using ZenreNor.Mobile.Core.Data;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Analytics
{
    internal abstract class Trace : IDisposable
    {
        #region Construction

        protected Trace()
        {
            //empty!
        }

        #endregion

        #region Internal API

        internal IReadOnlyList<Trace> Children
        {
            get { return _children; }
        }

        internal Exception Error { get; private set; }

        internal bool IsCompleted
        {
            get { return this.Status == TraceStatus.Completed; }
        }

        internal Trace Parent { get; private set; }

        internal object Result { get; private set; }

        internal DateTime? StartTime { get; private set; }

        internal DateTime? StopTime
        {
            get
            {
                // Derived from Duration, so a trace started at T with a Duration of 2 s reports T
                // plus 2 s. An unstarted trace gives null.
                var time = this.StartTime;

                if (time == null)
                {
                    return null;
                }

                return time.Value.Add(this.Duration);
            }
        }

        internal TraceStatus Status { get; private set; }

        #endregion

        #region Public API

        public abstract string Description { get; }

        public abstract TimeSpan Duration { get; }

        public abstract string Type { get; }

        public static event Action<Trace> Started;

        public static event Action<Trace> Stopped;

        public void SetError(Exception error)
        {
            if (this.Status != TraceStatus.Running)
            {
                throw new InvalidOperationException("Trace isn't running");
            }

            this.Error = error;
        }

        public void SetResult(object result)
        {
            if (this.Status != TraceStatus.Running)
            {
                throw new InvalidOperationException("Trace isn't running");
            }

            this.Result = result;
        }

        public void Start()
        {
            if (this.Status != TraceStatus.Pending)
            {
                throw new InvalidOperationException("Trace isn't pending");
            }

            this.StartInternal();
        }

        public void Stop()
        {
            if (this.Status != TraceStatus.Running)
            {
                throw new InvalidOperationException("Trace isn't running");
            }

            this.StopInternal();
        }

        private void StartInternal()
        {

            // The parent is linked before this trace replaces it as current.
            if (FlowTracer.TryGet(out Trace parent) && parent != null)
            {
                parent.AddChild(this);
                this.Parent = parent;
            }

            FlowTracer.Set(this);
            this.StartTime = DateTime.UtcNow;
            // Status becomes Running only after StartTime is set. The hook and event follow, so
            // both see a running trace with a start time.
            this.Status = TraceStatus.Running;
            this.OnStarted();
            Started?.Invoke(this);
        }

        private void StopInternal()
        {
            this.Status = TraceStatus.Completed;
            // A parent that has already stopped is not restored, so current becomes null instead
            // of a completed trace.
            FlowTracer.Set((this.Parent?.Status == TraceStatus.Running) ? this.Parent : null);
            this.OnStopped();
            Stopped?.Invoke(this);
        }

        void IDisposable.Dispose()
        {
            // Lets a using block stop the trace without throwing when Stop was already called.
            if (this.Status == TraceStatus.Running)
            {
                this.StopInternal();
            }
        }

        #endregion

        #region Protected API

        protected abstract void OnStarted();

        protected abstract void OnStopped();

        #endregion

        #region Private API

        private void AddChild(Trace child)
        {
            var children = _children;

            // Locks the child list so concurrent starts under the same parent do not add to it at
            // the same time.
            lock (children)
            {
                children.Add(child);
            }
        }

        #endregion

        #region Fields

        private readonly List<Trace> _children = new List<Trace>();

        #endregion
    }
}
