using System;

public class Line
{
	public static Line lineTemp = new Line(0f, 0f, 0f, 0f);

	public float x1;

	public float y1;

	public float x2;

	public float y2;

	public Line(float pX1, float pY1, float pX2, float pY2)
	{
		x1 = pX1;
		y1 = pY1;
		x2 = pX2;
		y2 = pY2;
	}

	public bool intersectWithCircle(Circle c)
	{
		return intersect(x1, y1, x2, y2, c.x, c.y, c.radius);
	}

	public static Line toLineTemp(float x1, float y1, float x2, float y2)
	{
		lineTemp.x1 = x1;
		lineTemp.y1 = y1;
		lineTemp.x2 = x2;
		lineTemp.y2 = y2;
		return lineTemp;
	}

	/// <summary>
	/// This solves |P1 + t·d − C| = r for t. A root in [0,1] means the segment crosses the circle.
	/// Roots on opposite sides of the range mean the segment lies inside the circle, which also
	/// counts as a hit.
	/// </summary>
	public static bool intersect(float x1, float y1, float x2, float y2, float x, float y, float radius)
	{
		float num = x1 - x;
		float num2 = y1 - y;
		float num3 = x2 - x1;
		float num4 = y2 - y1;
		float num5 = num3 * num3 + num4 * num4;
		float num6 = 2f * (num3 * num + num4 * num2);
		float num7 = num * num + num2 * num2 - radius * radius;
		float num8 = num6 * num6 - 4f * num5 * num7;
		// A negative discriminant means the infinite line misses the circle.
		if (num8 < 0f)
		{
			return false;
		}
		float root = (float)Math.Sqrt(num8);
		float num9 = (0f - num6 + root) / (2f * num5);
		float num10 = (0f - num6 - root) / (2f * num5);
		if (!(num9 < 0f) && !(num9 > 1f))
		{
			return true;
		}
		if (!(num10 < 0f) && !(num10 > 1f))
		{
			return true;
		}
		if ((num9 < 0f && num10 < 0f) || (num9 > 1f && num10 > 1f))
		{
			return false;
		}
		return true;
	}
}
