// Stand-in for the Unity engine: MissingComponentException, thrown when a required component is not there.
using System;

namespace UnityEngine
{
    public class MissingComponentException : SystemException
    {
        public MissingComponentException(string message) : base(message)
        {
        }
    }
}
