using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace PascalABCNet.Protocol
{
    /// <summary>
    /// Tracks the NuGet restores that the language server reports (stages "begin" ... "end" of
    /// each operation) so that a client does not give up on a request while a restore is running:
    /// a request's deadline is counted from its start or from the last restore activity, whichever
    /// is later, and never passes while a restore is active.
    /// </summary>
    public sealed class RestoreActivity
    {
        private readonly Func<long> clock;
        private readonly HashSet<string> active = new HashSet<string>();
        private readonly object sync = new object();
        private long lastActivity = long.MinValue;

        /// <param name="clock">Milliseconds from any fixed point; null takes a stopwatch.</param>
        public RestoreActivity(Func<long> clock)
        {
            if (clock == null)
            {
                var watch = Stopwatch.StartNew();
                clock = () => watch.ElapsedMilliseconds;
            }
            this.clock = clock;
        }

        public bool IsActive
        {
            get { lock (sync) return active.Count > 0; }
        }

        /// <summary>
        /// Takes one progress report of a restore operation.
        /// </summary>
        public void Observe(string operationId, string stage)
        {
            lock (sync)
            {
                lastActivity = clock();
                if (operationId == null) return;
                if (stage == "end") active.Remove(operationId);
                else active.Add(operationId);
            }
        }

        /// <summary>
        /// Starts the deadline of a request that may take timeoutMilliseconds.
        /// </summary>
        public Deadline BeginRequest(int timeoutMilliseconds) => new Deadline(this, clock(), timeoutMilliseconds);

        public sealed class Deadline
        {
            private readonly RestoreActivity owner;
            private readonly long start;
            private readonly int timeout;

            internal Deadline(RestoreActivity owner, long start, int timeout)
            {
                this.owner = owner;
                this.start = start;
                this.timeout = timeout;
            }

            public bool Expired
            {
                get
                {
                    lock (owner.sync)
                    {
                        if (owner.active.Count > 0) return false;
                        return owner.clock() - Math.Max(start, owner.lastActivity) > timeout;
                    }
                }
            }
        }
    }
}
