/*
 * Blocking FIFO queue for handing objects between threads: Produce enqueues under a shared lock
 * and wakes one waiter, and Consume waits on the same lock until an item exists.
 */
using System.Collections;

namespace TelnoRa
{
    public class ProducerConsumer
    {
        readonly object listLock = new object();
        Queue queue = new Queue();
        
        public void Produce(object o)
        {
            lock (listLock)
            {
                queue.Enqueue(o);
                System.Threading.Monitor.Pulse(listLock);
            }
        }
        
        public object Consume()
        {
            lock (listLock)
            {
                // The count is rechecked after each wake-up because another consumer may have
                // taken the item first.
                while (queue.Count == 0)
                {
                    System.Threading.Monitor.Wait(listLock);
                }
                
                return queue.Dequeue();
            }
        }
    }
}
