/*
 * Runs coroutines for code that is not a MonoBehaviour, on a CorouineUnit. Initilize must attach
 * that unit first, or StartCoroutine throws.
 */
using System.Collections;
using UnityEngine;

public class CoroutineMgr : TSingleton<CoroutineMgr>
{
    private CorouineUnit mUnit;

    public void Initilize(GameObject go)
    {
        mUnit = go.AddComponent<CorouineUnit>();
    }

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        return mUnit.StartCoroutine(routine);
    }
}
