/*
 * Runs the start program for one scene, typing its frames through a replaced standard input, and
 * checks for exit code 0 and one expected state line in the captured output.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests
{
	[Theory]
	[InlineData("ufo", "Began 40 20 trigger\nMoved 40 20\n\n", "frame 3: speed: 1 | Vel -2 | z 0.00")]
	[InlineData("player", "nothing\nRightArrow\n", "frame 2: pos 0.00,0.00 vel 2.00,0.00 grounded True wallRight False wallLeft False walk True")]
	public void TheStartPlaysAFrameForEachTypedLine(string scene, string input, string expected)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader(input));
		Assert.Equal(0, Program.Main(new[] { scene }));
		Assert.Contains(expected, output.ToString());
	}
}
