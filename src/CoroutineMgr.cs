// Stand-in for the missing coroutine host of the plain (non-component) hall classes: runs their coroutines on a CorouineUnit.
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
