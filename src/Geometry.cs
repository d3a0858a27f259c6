/*
 * Builds a circle of radius 2 and a 2-by-4 rectangle, then prints each shape's area, perimeter and
 * type checks using the PHP.Runtime helpers. Main stores each object in a named runtime variable
 * ($c or $r) and reads it back by that name for every later method call or field read, so the
 * names tie the steps together. Circle and Rectangle derive from Shape and share its static pi
 * field.
 */
using System;
using System.Collections;

public class __MAIN
{
	public __MAIN()
	{
	}

	public static void Main()
	{
		// Init runs before every other runtime call in Main.
		PHP.Runtime.Core.Init();

		// The trace entry brackets only the constructor call, and each AddFunctionCallToTrace is
		// paired with the RemoveFunctionCallFromTrace right after it, so the trace stays balanced.
		PHP.Runtime.Core.AddFunctionCallToTrace("Circle->__construct");
		Circle circle = new Circle(2);
		PHP.Runtime.Core.RemoveFunctionCallFromTrace();
		PHP.Runtime.Core.StoreToVariable(PHP.Runtime.Core.DeReference(circle), "$c");
		PHP.Runtime.Operators.Echo("$c is a circle with radius 2\n");
		// GetArea is reached by its string name through InvokeFunction with an empty argument
		// list, so the string must match the method name. With pi 3.14159265 and radius 2, the
		// area is 3.14159265*2*2, about 12.566.
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("area of $c = ", PHP.Runtime.Core.InvokeFunction(PHP.Runtime.Core.LoadFromVariable("$c"), new ArrayList(), "GetArea")), "\n"));
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("round of $c = ", PHP.Runtime.Core.InvokeFunction(PHP.Runtime.Core.LoadFromVariable("$c"), new ArrayList(), "GetRound")), "\n\n"));

		PHP.Runtime.Core.AddFunctionCallToTrace("Rectangle->__construct");
		Rectangle rectangle = new Rectangle(2, 4);
		PHP.Runtime.Core.RemoveFunctionCallFromTrace();
		PHP.Runtime.Core.StoreToVariable(PHP.Runtime.Core.DeReference(rectangle), "$r");
		// Fields x and y are read by name from the object held in $r, giving 2 and 4.
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("$r is a rectangle with lateral leghts ", PHP.Runtime.Core.LoadFromClassMember(PHP.Runtime.Core.LoadFromVariable("$r"), "x")), " and "), PHP.Runtime.Core.LoadFromClassMember(PHP.Runtime.Core.LoadFromVariable("$r"), "y")), "\n"));
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("area of $r = ", PHP.Runtime.Core.InvokeFunction(PHP.Runtime.Core.LoadFromVariable("$r"), new ArrayList(), "GetArea")), "\n"));
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("round of $r = ", PHP.Runtime.Core.InvokeFunction(PHP.Runtime.Core.LoadFromVariable("$r"), new ArrayList(), "GetRound")), "\n\n"));

		// The Instanceof result is negated twice, first by BooleanNot and then by !, so a match
		// selects "" and prints "is a Shape", while no match prints "is not a Shape". Type.GetType
		// is called with throwOnError false and ignoreCase true.
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("$c is ", (!PHP.Runtime.Convert.ToBool(PHP.Runtime.Operators.BooleanNot(PHP.Runtime.Operators.Instanceof(PHP.Runtime.Core.LoadFromVariable("$c"), Type.GetType("Shape", false, true)))) ? "" : "not ")), "a Shape"), "\n"));
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("$c is ", (!PHP.Runtime.Convert.ToBool(PHP.Runtime.Operators.BooleanNot(PHP.Runtime.Operators.Instanceof(PHP.Runtime.Core.LoadFromVariable("$c"), Type.GetType("Circle", false, true)))) ? "" : "not ")), "a Circle"), "\n"));
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("$c is ", (!PHP.Runtime.Convert.ToBool(PHP.Runtime.Operators.BooleanNot(PHP.Runtime.Operators.Instanceof(PHP.Runtime.Core.LoadFromVariable("$c"), Type.GetType("Rectangle", false, true)))) ? "" : "not ")), "a Rectangle"), "\n"));
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("$r is ", (!PHP.Runtime.Convert.ToBool(PHP.Runtime.Operators.BooleanNot(PHP.Runtime.Operators.Instanceof(PHP.Runtime.Core.LoadFromVariable("$r"), Type.GetType("Shape", false, true)))) ? "" : "not ")), "a Shape"), "\n"));
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("$r is ", (!PHP.Runtime.Convert.ToBool(PHP.Runtime.Operators.BooleanNot(PHP.Runtime.Operators.Instanceof(PHP.Runtime.Core.LoadFromVariable("$r"), Type.GetType("Circle", false, true)))) ? "" : "not ")), "a Circle"), "\n"));
		PHP.Runtime.Operators.Echo(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat(PHP.Runtime.Operators.Concat("$r is ", (!PHP.Runtime.Convert.ToBool(PHP.Runtime.Operators.BooleanNot(PHP.Runtime.Operators.Instanceof(PHP.Runtime.Core.LoadFromVariable("$r"), Type.GetType("Rectangle", false, true)))) ? "" : "not ")), "a Rectangle"), "\n"));
	}
}

public class Shape : PHP.Object
{
	#region Statics
	/// <summary>
	/// Holds a boxed value that the runtime operators multiply with, and is read by both Circle and
	/// Rectangle.
	/// </summary>
	public static object pi;

	#region Static Initializer
	static Shape()
	{
		pi = 3.14159265;
	}
	#endregion

	#endregion
}


public class Circle : Shape
{
	#region Fields
	public object radius;
	#endregion

	#region Constructor
	public Circle(object radiusValue)
	{
		this.radius = null;
		// The argument goes through the runtime variable $radius, and the field takes the value
		// read back from that variable rather than the parameter itself.
		PHP.Runtime.Core.StoreToVariable(radiusValue, "$radius");
		PHP.Runtime.Core.DeReference(PHP.Runtime.Core.LoadFromVariable("$radius"));
		this.radius = PHP.Runtime.Core.LoadFromVariable("$radius");
	}

	static Circle()
	{
		// Each derived static initializer writes the same value into Shape.pi, so the shared field
		// holds 3.14159265 whichever class is used first.
		Shape.pi = 3.14159265;
	}
	#endregion
	#region Methods
	public object GetArea()
	{
		// Computes pi*radius*radius; radius 2 gives about 12.566.
		return PHP.Runtime.Core.DeReference(PHP.Runtime.Operators.Times(PHP.Runtime.Operators.Times(Shape.pi, radius), radius));
	}

	public object GetRound()
	{
		// Computes 2*pi*radius; radius 2 also gives about 12.566, the same figure as the area.
		return PHP.Runtime.Core.DeReference(PHP.Runtime.Operators.Times(PHP.Runtime.Operators.Times(2, Shape.pi), radius));
	}
	#endregion
}


public class Rectangle : Shape
{
	#region Fields
	public object x;
	public object y;
	#endregion

	#region Constructor
	public Rectangle(object widthValue, object heightValue)
	{
		this.y = null;
		this.x = null;
		// Both arguments are stored before either is read back: x comes from widthValue and y from
		// heightValue.
		PHP.Runtime.Core.StoreToVariable(widthValue, "$x");
		PHP.Runtime.Core.StoreToVariable(heightValue, "$y");
		PHP.Runtime.Core.DeReference(PHP.Runtime.Core.LoadFromVariable("$x"));
		this.x = PHP.Runtime.Core.LoadFromVariable("$x");
		PHP.Runtime.Core.DeReference(PHP.Runtime.Core.LoadFromVariable("$y"));
		this.y = PHP.Runtime.Core.LoadFromVariable("$y");
	}

	static Rectangle()
	{
		Shape.pi = 3.14159265;
	}
	#endregion
	#region Methods
	public object GetArea()
	{
		// Computes x*y; a 2-by-4 rectangle gives 8.
		return PHP.Runtime.Core.DeReference(PHP.Runtime.Operators.Times(x, y));
	}

	public object GetRound()
	{
		// The perimeter is 2x+2y; for x 2 and y 4 that is 4+8 = 12.
		return PHP.Runtime.Core.DeReference(PHP.Runtime.Operators.Plus(PHP.Runtime.Operators.Times(2, x), PHP.Runtime.Operators.Times(2, y)));
	}
	#endregion
}
