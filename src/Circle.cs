/// <summary>
/// Plain circle holding a centre and a radius; toCircleTemp overwrites and returns the one shared
/// static instance, so each call replaces the previous values.
/// </summary>
public class Circle
{
	public float x;

	public float y;

	public float radius;

	public static Circle circleTemp = new Circle(0f, 0f, 0f);

	public Circle(float pX, float pY, float pRadius)
	{
		x = pX;
		y = pY;
		radius = pRadius;
	}

	public static Circle toCircleTemp(float x, float y, float radius)
	{
		circleTemp.x = x;
		circleTemp.y = y;
		circleTemp.radius = radius;
		return circleTemp;
	}
}
