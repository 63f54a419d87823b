/*
 * Recycles this tile once it passes x = -7.5, moving it 2 units right of the tile stored in
 * lastGobj.lastGmobj and then storing itself there.
 */
using UnityEngine;

public class LoopMethod2 : MonoBehaviour
{
	private float initX;
	private int count;
	public int AppearAfterThisMuchItterationOfTiles;
	public GameObject treeOrStone;
	// Use this for initialization
	void Start ()
	{
	
	}

	void FixedUpdate()
	{
		if(transform.position.x<=-7.5f)
		{
			if(treeOrStone!=null)
			{
				// With the threshold at 2, the object is shown on every third recycle and hidden
				// on the others.
				if(count>=AppearAfterThisMuchItterationOfTiles)
				{
					count=0;
					treeOrStone.SetActive(true);
				}
				else
				{
					count+=1;
					treeOrStone.SetActive(false);
				}
			}
			transform.position=new Vector3(lastGobj.lastGmobj.transform.position.x+2f,transform.position.y,transform.position.z);
			lastGobj.lastGmobj=this.gameObject;
		}
	}

	void Move()
	{
	}

}
