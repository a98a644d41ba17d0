using System;
using System.Collections.Generic;

namespace React.Collections
{
    /// <summary>
    /// Hands its items out smallest first, by their own CompareTo: a binary heap.
    /// </summary>
    public class PriorityQueue<T> where T : IComparable<T>
    {
        private readonly List<T> heap = new List<T>();

        public bool Empty
        {
            get { return heap.Count == 0; }
        }

        /// <summary>
        /// The smallest item, left in the queue. Throws when the queue is empty.
        /// </summary>
        public T First
        {
            get
            {
                if (heap.Count == 0)
                {
                    throw new InvalidOperationException("The priority queue is empty.");
                }
                return heap[0];
            }
        }

        public void Push(T item)
        {
            heap.Add(item);
            int index = heap.Count - 1;
            while (index > 0)
            {
                int parent = (index - 1) / 2;
                if (heap[parent].CompareTo(heap[index]) <= 0)
                {
                    break;
                }
                Swap(index, parent);
                index = parent;
            }
        }

        /// <summary>
        /// Removes and returns the smallest item. Throws when the queue is empty.
        /// </summary>
        public T Pop()
        {
            T first = First;
            int last = heap.Count - 1;
            heap[0] = heap[last];
            heap.RemoveAt(last);

            int index = 0;
            while (true)
            {
                int smallest = index;
                int left = index * 2 + 1;
                int right = left + 1;
                if (left < heap.Count && heap[left].CompareTo(heap[smallest]) < 0)
                {
                    smallest = left;
                }
                if (right < heap.Count && heap[right].CompareTo(heap[smallest]) < 0)
                {
                    smallest = right;
                }
                if (smallest == index)
                {
                    break;
                }
                Swap(index, smallest);
                index = smallest;
            }
            return first;
        }

        private void Swap(int a, int b)
        {
            T item = heap[a];
            heap[a] = heap[b];
            heap[b] = item;
        }
    }
}
