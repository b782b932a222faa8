/*
 * Schedule runs an action once after a delay in seconds, through a coroutine owned by the given
 * MonoBehaviour.
 */
using UnityEngine;
using System;
using System.Collections;

public static class TaskUtil
{
    public static void Schedule(MonoBehaviour mon, Action action, float delay)
    {
        mon.StartCoroutine(DelayRoutine(action, delay));
    }
    static IEnumerator DelayRoutine(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
