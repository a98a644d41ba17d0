// Stand-in for the Unity engine: MonoBehaviour, the base of the game's scripts, with coroutines and Invoke.
// The engine's messages (Awake, Start, Update, ...) are found on the script by name, as the engine does.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine)
        {
            Coroutines.Stop(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutines.Stop(this, routine);
        }

        public void StopAllCoroutines()
        {
            Coroutines.StopAll(this);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.ScheduleInvoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
