/*
 * Keeps the destroyed count in a static field that PlayerPlaneControl also increments. Start loads
 * a saved value whose key ends in the scene index minus one; scene 2, for example, reads
 * "score_level01".
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Score : MonoBehaviour
{
	[NonSerialized]
	public static int score;

	public virtual void Start()
	{
		Score.score = PlayerPrefs.GetInt(RuntimeServices.op_Addition("score_level0", (Application.loadedLevel - 1).ToString()));
	}

	/// <summary>
	/// Method names are case-sensitive, so Unity does not call this as Update; it runs only through
	/// the InvokeRepeating in Main, ten times a second.
	/// </summary>
	public virtual void update()
	{
		this.GetComponent<GUIText>().text = RuntimeServices.op_Addition("  |Destroyed| :: ", score);
	}

	public virtual int GetScore()
	{
		return Score.score;
	}

	public virtual void Main()
	{
		InvokeRepeating("update", 0, 0.1f);
	}
}
