/*
 * Segment and circle intersection for swept collision: Line holds two end points, toLineTemp
 * refills one shared instance, and intersect solves where the infinite line meets the circle and
 * whether that falls within the segment.
 */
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

	public static bool intersect(float x1, float y1, float x2, float y2, float x, float y, float radius)
	{
		float fromCenterX = x1 - x;
		float fromCenterY = y1 - y;
		float dirX = x2 - x1;
		float dirY = y2 - y1;
		// Quadratic a·t² + b·t + c = 0 in the segment parameter t, with t = 0 at (x1, y1) and t =
		// 1 at (x2, y2).
		float a = dirX * dirX + dirY * dirY;
		float b = 2f * (dirX * fromCenterX + dirY * fromCenterY);
		float c = fromCenterX * fromCenterX + fromCenterY * fromCenterY - radius * radius;
		float discriminant = b * b - 4f * a * c;
		if (discriminant < 0f)
		{
			return false;
		}
		float root = (float)Math.Sqrt(discriminant);
		float t1 = (0f - b + root) / (2f * a);
		float t2 = (0f - b - root) / (2f * a);
		if (!(t1 < 0f) && !(t1 > 1f))
		{
			return true;
		}
		if (!(t2 < 0f) && !(t2 > 1f))
		{
			return true;
		}
		if ((t1 < 0f && t2 < 0f) || (t1 > 1f && t2 > 1f))
		{
			return false;
		}
		// Roots on both sides means the segment lies inside the circle: (0,0)-(1,0) against centre
		// (0.5,0), radius 5 gives t1 = 5.5, t2 = -4.5, so true.
		return true;
	}
}
