using System;
using System.Collections.Generic;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// 顺序任务队列（TaskQueueManager.Create 创建；放在 Common 里，因为 SceneModel 只引用 Common）：每个任务先等自己的秒数再执行，执行完才开始
    /// 等下一个；全部执行完后调用 Start 给的 onFinish。例如 AddTaskQueue(a, 0.6f).AddTaskQueue(b, 1.4f)
    /// 在 0.6 秒执行 a，2.0 秒执行 b 并结束。
    /// </summary>
    public class TaskQueue
    {
        private class TaskItem
        {
            public Action Action;
            public float Seconds;
        }

        // 帧时长 1/30 秒累加有浮点误差，差这么一点也算到点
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
        /// 已执行的任务占全部任务的比例，0 到 1；没有任务时为 1。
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
