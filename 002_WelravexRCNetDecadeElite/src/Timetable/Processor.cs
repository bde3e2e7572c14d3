/*
 * Executes timetable entries by elapsed time. Start copies and sorts the entries by Time and
 * records the start moment. Process is polled and hands each entry whose time has passed to the
 * callback. NextIndex and IsComplete report progress under the same lock. Until Start has run,
 * actions is null, so Process does nothing and IsComplete is true.
 */
using System;
using System.Collections.Generic;

namespace Welravex.RCNet.DecadeElite.Timetable
{
    public class Processor
    {
        public delegate void ActionProcessor(int index, string action, string value);
        private List<TimeTableEntry> actions;
        private int nextActionIndex;
        private DateTime startTime;
        private ActionProcessor processor;
        /// <summary>
        /// Set while the callback runs outside the lock, so a concurrent Process call returns at
        /// once and IsComplete stays false.
        /// </summary>
        private volatile bool underProcessing;

        public Processor()
        {
            this.actions = null;
            this.nextActionIndex = 0;
            underProcessing = false;
        }

        public void Start(IEnumerable<TimeTableEntry> timeTable, ActionProcessor processor)
        {
            lock (this)
            {
                actions = new List<TimeTableEntry>();
                foreach (var act in timeTable)
                {
                    actions.Add(new TimeTableEntry(act));
                }
                this.processor = processor;
                nextActionIndex = 0;
                startTime = DateTime.Now;
                underProcessing = false;
                // List.Sort is not stable, so entries with equal Time may run in either order.
                actions.Sort();
            }
        }

        public int NextIndex()
        {
            lock (this)
            {
                return nextActionIndex;
            }
        }

        public bool IsComplete()
        {
            lock (this)
            {
                return (actions == null || nextActionIndex >= actions.Count) && !underProcessing;
            }
        }

        public void Process()
        {
            while (true)
            {
                string action = null;
                string value = null;
                int index = 0;
                lock (this)
                {
                    if (underProcessing)
                        return;
                    if (actions == null || nextActionIndex >= actions.Count)
                        return;

                    var nextAction = actions[nextActionIndex];
                    if (nextAction != null)
                    {
                        // Time counts seconds since Start: with entries at 0, 5 and 5, a call at 6
                        // s fires all three in one loop, and a call at 3 s fires only the first.
                        if ((DateTime.Now - startTime).TotalSeconds < nextAction.Time)
                            return;
                        action = nextAction.Action;
                        value = nextAction.ActionValue;
                        index = nextActionIndex;
                        underProcessing = true;
                    }
                    // A null slot is skipped: the index advances without a callback.
                    nextActionIndex++;
                }
                if (action != null)
                {
                    if (processor != null)
                        processor(index, action, value);
                }
                underProcessing = false;
            }
        }
    }
}
