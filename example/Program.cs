// The start: plays the engine's part for one scene of src/ (splash, tiles, ufo or player). It builds
// the scene as the editor would, then plays one frame for each line of standard input and prints
// the scene's state after it. The scripts' own print lines come before that state line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene.Clear();
		GameObject ufo = null;
		Func<string> state;
		switch (args.FirstOrDefault())
		{
			case "splash":
				new GameObject().AddComponent<splashBgSound>();
				state = () => "loaded level: " + (Application.loadedLevelName ?? "none");
				break;
			case "tiles":
				state = Tiles();
				break;
			case "ufo":
				ufo = new GameObject();
				state = Ufo(ufo);
				break;
			case "player":
				state = Player();
				break;
			default:
				Console.Error.WriteLine("usage: dotnet run --project example -- splash|tiles|ufo|player");
				return 1;
		}
		var trigger = new Collider2D();
		string line;
		for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Input.SetKeys(words.Where(w => Enum.GetNames<KeyCode>().Contains(w)).Select(Enum.Parse<KeyCode>).ToArray());
			Input.SetTouches(Enumerable.Range(0, Math.Max(0, words.Length - 2))
				.Where(i => Enum.GetNames<TouchPhase>().Contains(words[i]) && float.TryParse(words[i + 1], out _) && float.TryParse(words[i + 2], out _))
				.Select(i => new Touch { phase = Enum.Parse<TouchPhase>(words[i]), position = new Vector2(float.Parse(words[i + 1]), float.Parse(words[i + 2])) })
				.ToArray());
			if (ufo != null && words.Contains("trigger"))
				ufo.SendMessage("OnTriggerEnter2D", trigger);
			Scene.Play();
			Console.WriteLine($"frame {frame}: {state()}");
		}
		return 0;
	}

	// Seven tiles 2 apart from x -7, scrolling left at 10 a second; the last one carries lastGobj.
	static Func<string> Tiles()
	{
		var props = new[] { null, "tree", null, "stone", null, "tree", null };
		var appearAfter = new[] { 0, 0, 0, 2, 0, 1, 0 };
		var tiles = new LoopMethod2[props.Length];
		for (int i = 0; i < tiles.Length; i++)
		{
			var tile = new GameObject();
			tile.transform.position = new Vector3(-7 + 2 * i, 0);
			tile.AddComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
			tiles[i] = tile.AddComponent<LoopMethod2>();
			tiles[i].AppearAfterThisMuchItterationOfTiles = appearAfter[i];
			if (props[i] != null)
				tiles[i].treeOrStone = new GameObject();
		}
		tiles[tiles.Length - 1].gameObject.AddComponent<lastGobj>();
		return () => string.Join("  ", tiles.Select((t, i) => $"{t.transform.position.x:0.00}"
			+ (props[i] == null ? "" : t.treeOrStone.activeSelf ? " " + props[i] : " (" + props[i] + ")")));
	}

	// Buttons in screen pixels: btnUp x 0-80, btnLeft x 200-280, btnRight x 300-380, all y 0-80.
	static Func<string> Ufo(GameObject ufo)
	{
		var stick = ufo.AddComponent<MyTouchJoyStick>();
		stick.Ufo = ufo;
		stick.btnUp = Button(0);
		stick.btnLeft = Button(200);
		stick.btnRight = Button(300);
		stick.txtSpeed = new GameObject().AddComponent<GUIText>();
		return () => $"{stick.txtSpeed.text.Replace("\n", " |")} | z {ufo.transform.rotation.eulerAngles.z:0.00}";
	}

	static GUITexture Button(float x)
	{
		var button = new GameObject().AddComponent<GUITexture>();
		button.pixelInset = new Rect(x, 0, 80, 80);
		return button;
	}

	// Ground on layer 8 from x -10 to 10 with its top at y -0.5, a wall from x 3.5 to 4.5, the
	// player's 1 by 1 box at the origin.
	static Func<string> Player()
	{
		Box(0, -1, 20, 1).layer = 8;
		Box(4, 0, 1, 2);
		var player = new GameObject();
		player.AddComponent<BoxCollider2D>();
		var body = player.AddComponent<Rigidbody2D>();
		var script = player.AddComponent<Player2D>();
		script.anim = player.AddComponent<Animator>();
		script.MyForce = new Vector2(100, 0);
		script.JumpVelocity = 10;
		script.Layer = 1 << 8;
		script.numberOfJumpsPlayCanTake = 2;
		return () => $"pos {player.transform.position.x:0.00},{player.transform.position.y:0.00} vel {body.velocity.x:0.00},{body.velocity.y:0.00}"
			+ $" grounded {Player2D.isGrounded} wallRight {Player2D.isRight1 || Player2D.isRight2 || Player2D.isRight3} wallLeft {Player2D.isLeft1 || Player2D.isLeft2 || Player2D.isLeft3}"
			+ $" walk {script.anim.GetBool("walk")} jump {script.anim.GetBool("jump")} scaleX {player.transform.localScale.x}";
	}

	static GameObject Box(float x, float y, float width, float height)
	{
		var box = new GameObject();
		box.transform.position = new Vector3(x, y);
		box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return box;
	}
}
