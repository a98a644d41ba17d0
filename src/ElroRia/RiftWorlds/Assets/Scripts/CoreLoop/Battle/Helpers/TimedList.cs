/*
 * Stores elements alongside times in two parallel lists. GetElements lazily yields, in insertion
 * order, every element whose time is at or before the given time, and removes each one as it is
 * yielded. Only the enumerated part is removed, so stopping an enumeration early leaves the rest
 * in place. Remove drops the first equal element together with its time.
 */
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers
{
    public class TimedList<TType>
    {
        private List<float> times;
        private List<TType> elements;

        public TimedList()
        {
            times = new List<float>();
            elements = new List<TType>();
        }

        public void Add(float time, TType element)
        {
            times.Add(time);
            elements.Add(element);
        }

        public void Remove(TType element)
        {
            int elementIndex = elements.IndexOf(element);
            if (elementIndex >= 0)
            {
                elements.RemoveAt(elementIndex);
                times.RemoveAt(elementIndex);
            }
        }

        public void Clear()
        {
            times.Clear();
            elements.Clear();
        }

        public IEnumerable<TType> GetElements(float time)
        {
            for (int i = 0; i < times.Count; ++i)
            {
                float elementTime = times[i];

                if (elementTime <= time)
                {
                    TType element = elements[i];
                    times.RemoveAt(i);
                    elements.RemoveAt(i);
                    // Steps back after a removal so the element that shifted into slot i is not
                    // skipped.
                    i--;

                    yield return element;
                }
            }
        }
    }
}
