// Stand-in for Cysharp.Threading.Tasks (UniTask): UniTask as the return type of async methods,
// and Delay, DelayFrame, WaitUntil and Forget, all in game time, driven by the engine's frames.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(UniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        readonly Task task;

        public UniTask(Task task) { this.task = task; }

        internal Task AsTask() => task ?? Task.CompletedTask;

        /// <summary>
        /// Awaiting goes through a Task's TaskAwaiter, so each continuation is posted to the
        /// current SynchronizationContext, the engine's FrameContext, and runs when the frame
        /// drains its queue. UniTask's own awaiter runs it from its player-loop scheduling instead.
        /// </summary>
        public TaskAwaiter GetAwaiter() => AsTask().GetAwaiter();

        public static UniTask Delay(int millisecondsDelay)
        {
            float due = Engine.Time + millisecondsDelay / 1000f - 0.0001f;
            return new UniTask(Engine.Wait(() => Engine.Time >= due));
        }

        public static UniTask DelayFrame(int delayFrameCount)
        {
            int due = Engine.Frame + delayFrameCount;
            return new UniTask(Engine.Wait(() => Engine.Frame >= due));
        }

        public static UniTask WaitUntil(Func<bool> predicate) => new UniTask(Engine.Wait(predicate));
    }

    public static class UniTaskExtensions
    {
        /// <summary>Runs on without awaiting; a fault is reported to the engine.</summary>
        public static void Forget(this UniTask task) =>
            task.AsTask().ContinueWith(t => Engine.Report(t.Exception.GetBaseException()),
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
    }

    public struct UniTaskMethodBuilder
    {
        AsyncTaskMethodBuilder inner;

        public static UniTaskMethodBuilder Create() => new UniTaskMethodBuilder { inner = AsyncTaskMethodBuilder.Create() };
        public UniTask Task => new UniTask(inner.Task);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => inner.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => inner.SetStateMachine(stateMachine);
        public void SetResult() => inner.SetResult();
        public void SetException(Exception exception) => inner.SetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            inner.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            inner.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
