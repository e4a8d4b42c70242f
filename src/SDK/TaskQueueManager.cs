using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 延时和循环任务，按引擎时钟（Engine.Updating 每帧的 deltaTime）执行。任务可带组名，
    /// StopGroup 停掉同组的全部任务和同名的 TaskQueue。
    /// </summary>
    public class TaskQueueManager
    {
        private class DelayTask
        {
            public Action Action;
            public string GroupName;
            public float Remain;
            // 循环任务：每次执行后取下一次的间隔；单次任务为 null
            public Func<float> Interval;
            public int MaxDoCount;
            public int DoCount;
            public bool IsStopped;
        }

        // 帧时长 1/30 秒累加有浮点误差，差这么一点也算到点
        private const float Epsilon = 0.0001f;

        private readonly List<DelayTask> _tasks = new List<DelayTask>();

        private readonly List<TaskQueue> _taskQueues = new List<TaskQueue>();

        public TaskQueueManager()
        {
            Engine.Updating += this.Update;
        }

        /// <summary>
        /// delay 秒后执行一次 action。
        /// </summary>
        public void DelayAction(Action action, float delay, string groupName = null)
        {
            this._tasks.Add(new DelayTask { Action = action, GroupName = groupName, Remain = delay });
        }

        /// <summary>
        /// 每隔 interval 秒执行一次 action，一直循环（第一次在 interval 秒后）。
        /// </summary>
        public void LoopAction(Action action, float interval)
        {
            this.LoopAction(action, () => interval, false, null, -1);
        }

        /// <summary>
        /// 循环执行 action，每次执行后由 interval 给出到下一次的秒数。isImmediateDoCurrentItemAction
        /// 为 true 时第一次立即（在本调用内）执行，否则先等一个间隔。maxDoCount 大于 0 时执行满这么多次
        /// 就结束，否则一直循环到 StopGroup。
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
        /// 新建一个顺序任务队列，name 也是它的组名；加完任务后调用 Start 开始执行。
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
            // 回调里可能新增或停止任务，遍历快照；新加的任务下一帧才开始计时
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

                        // 间隔为 0 的循环每帧最多执行一次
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
        /// 执行一次；单次任务或次数已满的循环任务随后标记为停止。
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
