using UnityEngine;

// Put on the tile that is last in the row when the scene starts; LoopMethod2 moves the mark on.
public class lastGobj : MonoBehaviour
{
	public static GameObject lastGmobj;

	void Start ()
	{
		lastGmobj = gameObject;
	}
}
