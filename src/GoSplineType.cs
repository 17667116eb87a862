/// <summary>
/// Four spline kinds: straight line, quadratic Bezier, cubic Bezier, and Catmull-Rom.
/// </summary>
public enum GoSplineType
{
	StraightLine,
	QuadraticBezier,
	CubicBezier,
	CatmullRom
}
