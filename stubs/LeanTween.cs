// Stand-in for LeanTween, an outside tweening library that no registry serves: only delayedCall,
// which really waits. Its calls live on a GameObject of its own, so EngineLoop.Clear() drops them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
    private readonly List<KeyValuePair<double, Action>> calls = new List<KeyValuePair<double, Action>>();

    /// <summary>Runs the action in the first frame at which Time.time has passed the delay.</summary>
    public static void delayedCall(float delay, Action action)
    {
        LeanTween runner = FindObjectOfType<LeanTween>() ?? new GameObject("LeanTween").AddComponent<LeanTween>();
        runner.calls.Add(new KeyValuePair<double, Action>(Time.clock + delay, action));
    }

    void Update()
    {
        List<KeyValuePair<double, Action>> due = calls.FindAll(call => call.Key <= Time.clock);
        calls.RemoveAll(due.Contains);
        due.ForEach(call => call.Value());
    }
}
