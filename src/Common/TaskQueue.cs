using System;
using System.Collections.Generic;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// Sequential task queue (made by TaskQueueManager.Create; kept in Common because SceneModel only references Common): each task waits its own seconds, runs, and only then
    /// does the next one start waiting; after all have run, the onFinish given to Start is called. E.g. AddTaskQueue(a, 0.6f).AddTaskQueue(b, 1.4f)
    /// runs a at 0.6 s, then b at 2.0 s and finishes.
    /// </summary>
    public class TaskQueue
    {
        private class TaskItem
        {
            public Action Action;
            public float Seconds;
        }

        // Summing 1/30 s frames drifts slightly, so being this close also counts as due
        private const float Epsilon = 0.0001f;

        private readonly TaskQueueManager _manager;
        private readonly List<TaskItem> _items = new List<TaskItem>();
        private int _processedCount;
        private float _elapsed;
        private Action _onFinish;

        internal TaskQueue(TaskQueueManager manager, string name)
        {
            this._manager = manager;
            this.Name = name;
        }

        internal string Name { get; private set; }

        internal bool IsStopped { get; set; }

        /// <summary>
        /// Fraction of the tasks already run, 0 to 1; 1 when there are no tasks.
        /// </summary>
        public float ProcessedPercent
        {
            get { return this._items.Count == 0 ? 1f : (float)this._processedCount / this._items.Count; }
        }

        public TaskQueue AddTaskQueue(Action action, float seconds)
        {
            this._items.Add(new TaskItem { Action = action, Seconds = seconds });
            return this;
        }

        public void Start(Action onFinish)
        {
            this._onFinish = onFinish;
            this._manager.StartTaskQueue(this);
        }

        internal void Update(float deltaTime)
        {
            this._elapsed += deltaTime;
            while (!this.IsStopped && this._processedCount < this._items.Count && this._elapsed + Epsilon >= this._items[this._processedCount].Seconds)
            {
                var item = this._items[this._processedCount];
                this._elapsed -= item.Seconds;
                this._processedCount++;
                Invoke(item.Action);
            }

            if (!this.IsStopped && this._processedCount >= this._items.Count)
            {
                this.IsStopped = true;
                Invoke(this._onFinish);
            }
        }

        private static void Invoke(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
    }
}
