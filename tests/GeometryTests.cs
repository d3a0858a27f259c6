/*
 * Runs the compiled PHP script's entry point with console output captured and compares the whole
 * printed report, then calls Circle methods by name through the runtime with a radius other than
 * two. Both tests read numbers only as the text that the runtime's Echo and Concat produce, so
 * they depend on how that text is formatted.
 */
using System.Collections;
using System.Globalization;
using System.IO;
using Xunit;

public class GeometryTests
{
	[Fact]
	public void MainPrintsTheWholeReport()
	{
		// A culture that writes decimals with a comma must not change what PHP prints.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		// Console.SetOut changes the writer for the whole process, so everything Echo writes
		// during Main goes into output; the finally block puts the old writer back even when Main
		// throws.
		System.Console.SetOut(output);
		try
		{
			__MAIN.Main();
		}
		finally
		{
			System.Console.SetOut(console);
		}
		Assert.Equal(
			"$c is a circle with radius 2\n" +
			"area of $c = 12.5663706\n" +
			"round of $c = 12.5663706\n\n" +
			"$r is a rectangle with lateral leghts 2 and 4\n" +
			"area of $r = 8\n" +
			"round of $r = 12\n\n" +
			"$c is a Shape\n" +
			"$c is a Circle\n" +
			"$c is not a Rectangle\n" +
			"$r is a Shape\n" +
			"$r is not a Circle\n" +
			"$r is a Rectangle\n",
			output.ToString());
	}

	[Fact]
	public void CircleAreaAndRoundDifferWhenRadiusIsNotTwo()
	{
		Circle circle = new Circle(3);
		// Concatenating with an empty string turns the returned number into the same text that
		// echo would print.
		Assert.Equal("28.27433385", PHP.Runtime.Operators.Concat("", PHP.Runtime.Core.InvokeFunction(circle, new ArrayList(), "GetArea")));
		Assert.Equal("18.8495559", PHP.Runtime.Operators.Concat("", PHP.Runtime.Core.InvokeFunction(circle, new ArrayList(), "GetRound")));
	}
}
