using UnityEngine;

namespace React
{
    /// <summary>
    /// A tree's memory of how sure it is: a whole level from 0 up, raised and lowered by its nodes and
    /// compared with a level.
    /// </summary>
    [ReactExpose("Memory/")]
    public class Confidence : MonoBehaviour
    {
        private int level;

        public void Increase()
        {
            level++;
        }

        public void Decrease()
        {
            level = Mathf.Max(level - 1, 0);
        }

        public void Double()
        {
            level *= 2;
        }

        public void Halve()
        {
            level /= 2;
        }

        public bool GreaterThan(int value)
        {
            return level > value;
        }

        public bool LessThan(int value)
        {
            return level < value;
        }
    }
}
