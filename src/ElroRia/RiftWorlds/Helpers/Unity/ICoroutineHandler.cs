/*
 * Mirrors MonoBehaviour's coroutine methods: start a routine, then stop it either by its
 * enumerator or by the returned Coroutine.
 */
using System.Collections;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Unity
{
    public interface ICoroutineHandler
    {
        Coroutine StartCoroutine(IEnumerator routine);
        void StopCoroutine(IEnumerator routine);
        void StopCoroutine(Coroutine routine);
    }
}
