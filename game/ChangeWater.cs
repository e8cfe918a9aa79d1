/*
 * Cycles through the waters array on each key press, wrapping from the last entry back to the
 * first, and leaves only the selected object active.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ChangeWater : MonoBehaviour
{
    public GameObject[] waters;

    private int currentIndex;

    public virtual void Update()
    {
        // The index starts at 0, so with three entries successive presses show 1, 2, 0.
        if (Input.anyKeyDown)
        {
            if (currentIndex < waters.Length - 1)
            {
                currentIndex++;
            }
            else
            {
                currentIndex = 0;
            }
            var index = 0;
            while (index < waters.Length)
            {
                waters[index].SetActiveRecursively(false);
                index++;
            }
            waters[currentIndex].SetActiveRecursively(true);
        }
    }

    public virtual void Main()
    {
    }
}
