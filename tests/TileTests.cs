/*
 * Checks the endless row: five tiles move left 1 a frame, and in each frame a tile that moved
 * right counts as recycled. That tile must be the only one, must now be marked last, and must sit
 * 2 past the previous last tile. The tree on tiles[1] must show on the second of its three
 * recycles only.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TileTests
{
	[Fact]
	public void RecycledTilesJoinTheEndOfTheRowAndShowTheTreeInTurn()
	{
		Scene.Clear();
		var tiles = new List<GameObject>();
		for (int i = 0; i < 5; i++)
		{
			var tile = new GameObject();
			tile.transform.position = new Vector3(-7 + 2 * i, 0);
			tile.AddComponent<Rigidbody2D>().velocity = new Vector2(-50, 0);
			tile.AddComponent<LoopMethod2>();
			tiles.Add(tile);
		}
		tiles[4].AddComponent<lastGobj>();
		var tree = new GameObject();
		var treeTile = tiles[1].GetComponent<LoopMethod2>();
		treeTile.treeOrStone = tree;
		treeTile.AppearAfterThisMuchItterationOfTiles = 1;

		var treeShown = new List<bool>();
		var recycled = new HashSet<GameObject>();
		// The first frame runs each Start, so lastGmobj is set before the loop reads it.
		Scene.Play();
		for (int frame = 0; frame < 30; frame++)
		{
			var last = lastGobj.lastGmobj;
			var before = tiles.Select(t => t.transform.position.x).ToArray();
			Scene.Play();
			var jumped = tiles.Where((t, i) => t.transform.position.x > before[i]).ToList();
			if (jumped.Count == 0)
				continue;
			Assert.Single(jumped);
			Assert.Same(jumped[0], lastGobj.lastGmobj);
			Assert.Equal(last.transform.position.x + 2, jumped[0].transform.position.x, 3);
			recycled.Add(jumped[0]);
			if (jumped[0] == tiles[1])
				treeShown.Add(tree.activeSelf);
		}

		Assert.Equal(new[] { false, true, false }, treeShown);
		Assert.Contains(tiles[0], recycled);
	}
}
