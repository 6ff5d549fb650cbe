// Delivers a stand-in's events on the thread that owns it, later, as a COM device's events would come.
using System;
using System.Threading;

namespace Devices
{
    internal sealed class Owner
    {
        /// <summary>Delay before a device "answers" (online, model reply), in milliseconds.</summary>
        public const int AnswerDelay = 200;

        private SynchronizationContext m_context = SynchronizationContext.Current;

        /// <summary>Takes the caller's context if none was found at construction.</summary>
        public void Capture()
        {
            if (m_context == null)
            {
                m_context = SynchronizationContext.Current;
            }
        }

        /// <summary>Runs action after delay ms on the owner's context, or on a pool thread if there is none.
        /// Without delay, actions keep their order (on the caller's thread if there is no context).</summary>
        public void Post(Action action, int delay = 0)
        {
            SynchronizationContext context = m_context;
            Action run = () =>
            {
                if (context != null)
                {
                    context.Post(_ => action(), null);
                }
                else
                {
                    action();
                }
            };
            if (delay > 0)
            {
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    Thread.Sleep(delay);
                    run();
                });
            }
            else
            {
                run();
            }
        }
    }
}
