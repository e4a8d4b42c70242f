using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Delayed and looping tasks, run on the engine clock (Engine.Updating's per-frame deltaTime). A task may have a group name;
    /// StopGroup stops all tasks of that group and the TaskQueue of that name.
    /// </summary>
    public class TaskQueueManager
    {
        private class DelayTask
        {
            public Action Action;
            public string GroupName;
            public float Remain;
            // Looping task: gives the interval to the next run after each run; null for a one-shot task
            public Func<float> Interval;
            public int MaxDoCount;
            public int DoCount;
            public bool IsStopped;
        }

        // Summing 1/30 s frames has float error; being off by this little still counts as due
        private const float Epsilon = 0.0001f;

        private readonly List<DelayTask> _tasks = new List<DelayTask>();

        private readonly List<TaskQueue> _taskQueues = new List<TaskQueue>();

        public TaskQueueManager()
        {
            Engine.Updating += this.Update;
        }

        /// <summary>
        /// Runs action once after delay seconds.
        /// </summary>
        public void DelayAction(Action action, float delay, string groupName = null)
        {
            this._tasks.Add(new DelayTask { Action = action, GroupName = groupName, Remain = delay });
        }

        /// <summary>
        /// Runs action every interval seconds, looping forever (first run after interval seconds).
        /// </summary>
        public void LoopAction(Action action, float interval)
        {
            this.LoopAction(action, () => interval, false, null, -1);
        }

        /// <summary>
        /// Runs action in a loop; after each run interval gives the seconds to the next. When isImmediateDoCurrentItemAction
        /// is true the first run is immediate (inside this call), else it waits one interval first. When maxDoCount is above 0 it stops
        /// after that many runs, else it loops until StopGroup.
        /// </summary>
        public void LoopAction(Action action, Func<float> interval, bool isImmediateDoCurrentItemAction, string groupName, int maxDoCount = -1)
        {
            var task = new DelayTask
            {
                Action = action,
                GroupName = groupName,
                Interval = interval,
                MaxDoCount = maxDoCount,
            };
            if (isImmediateDoCurrentItemAction)
            {
                this.Do(task);
                if (task.IsStopped)
                {
                    return;
                }
            }
            else
            {
                task.Remain = this.NextInterval(task);
            }

            this._tasks.Add(task);
        }

        public void StopGroup(string groupName)
        {
            foreach (var task in this._tasks)
            {
                if (task.GroupName == groupName)
                {
                    task.IsStopped = true;
                }
            }

            this._tasks.RemoveAll(task => task.IsStopped);

            foreach (var taskQueue in this._taskQueues)
            {
                if (taskQueue.Name == groupName)
                {
                    taskQueue.IsStopped = true;
                }
            }

            this._taskQueues.RemoveAll(taskQueue => taskQueue.IsStopped);
        }

        /// <summary>
        /// Creates a sequential task queue whose name is also its group name; call Start after adding tasks.
        /// </summary>
        public TaskQueue Create(string name)
        {
            return new TaskQueue(this, name);
        }

        internal void StartTaskQueue(TaskQueue taskQueue)
        {
            if (!this._taskQueues.Contains(taskQueue))
            {
                this._taskQueues.Add(taskQueue);
            }
        }

        private void Update(float deltaTime)
        {
            // Callbacks may add or stop tasks, so iterate a snapshot; new tasks start counting next frame
            if (this._tasks.Count > 0)
            {
                foreach (var task in this._tasks.ToArray())
                {
                    if (task.IsStopped)
                    {
                        continue;
                    }

                    task.Remain -= deltaTime;
                    while (task.Remain <= Epsilon && !task.IsStopped)
                    {
                        float remain = task.Remain;
                        this.Do(task);
                        if (task.IsStopped)
                        {
                            break;
                        }

                        // A loop with interval 0 runs at most once a frame
                        float interval = this.NextInterval(task);
                        task.Remain = interval > 0f ? remain + interval : 0f;
                        if (interval <= 0f)
                        {
                            break;
                        }
                    }
                }

                this._tasks.RemoveAll(task => task.IsStopped);
            }

            if (this._taskQueues.Count > 0)
            {
                foreach (var taskQueue in this._taskQueues.ToArray())
                {
                    if (!taskQueue.IsStopped)
                    {
                        taskQueue.Update(deltaTime);
                    }
                }

                this._taskQueues.RemoveAll(taskQueue => taskQueue.IsStopped);
            }
        }

        /// <summary>
        /// Runs once; a one-shot task, or a loop that reached its count, is then marked stopped.
        /// </summary>
        private void Do(DelayTask task)
        {
            task.DoCount++;
            if (task.Interval == null || (task.MaxDoCount > 0 && task.DoCount >= task.MaxDoCount))
            {
                task.IsStopped = true;
            }

            try
            {
                task.Action?.Invoke();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private float NextInterval(DelayTask task)
        {
            try
            {
                return task.Interval == null ? 0f : task.Interval();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                task.IsStopped = true;
                return 0f;
            }
        }
    }
}
