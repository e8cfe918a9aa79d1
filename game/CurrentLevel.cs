/*
 * Shows the loaded scene index once at start, for example "  |Level| :: 03" for scene 3.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CurrentLevel : MonoBehaviour
{
    public virtual void Start()
    {
        guiText.text = "  |Level| :: 0" + Application.loadedLevel.ToString();
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
