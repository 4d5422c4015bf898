/// <summary>
/// Represents a triangle as three points and derives smaller triangles from it: setOfSize places
/// the corners on a circle around the origin, and the create methods build the central midpoint
/// triangle and the three corner triangles, which together split the original into four.
/// </summary>
public class MetaTriangle
{
    public Point p1 = new Point();
    public Point p2 = new Point();
    public Point p3 = new Point();
 

    public MetaTriangle() {}

    public void setOfSize(float size, float rotationOffset)
    {
        float deltaRotation = 360 / 3;
        float rotation = 0;
        Point p = new Point();
        for(int i = 0; i < 3; i++)
        {
            rotation = i * deltaRotation + rotationOffset;
            if(i == 0) {p = p1;}
            if(i == 1) {p = p2;}
            if(i == 2) {p = p3;}

            // Writes into the existing p1, p2 or p3 objects at angles 0, 120 and 240 plus the
            // offset, so any holder of those points sees the change.
            p.x = MyMath.myCos(rotation) * size;
            p.y = MyMath.mySin(rotation) * size;
        }

    }

    public MetaTriangle createInsideTriangle()
    {
        MetaTriangle res = new MetaTriangle();
        // Example: corners (0,0), (4,0), (0,4) give the inside triangle (2,0), (2,2), (0,2).
        res.p1 = setMiddleOfPoint(p1, p2, res.p1);
        res.p2 = setMiddleOfPoint(p2, p3, res.p2);
        res.p3 = setMiddleOfPoint(p3, p1, res.p3);
        return res;
    }

    public static Point setMiddleOfPoint(Point p1, Point p2, Point pOutput)
    {
        pOutput.x = (p2.x - p1.x) * 0.5f + p1.x;
        pOutput.y = (p2.y - p1.y) * 0.5f + p1.y;
        return pOutput;
    }

    public MetaTriangle createT1()
    {
            MetaTriangle res = new MetaTriangle();
            // Copies the coordinates instead of sharing p1, so later changes to this triangle do
            // not move the result.
            res.p1.x = p1.x;
            res.p1.y = p1.y;
            res.p2 = setMiddleOfPoint(p1, p2, res.p2);
            res.p3 = setMiddleOfPoint(p1, p3, res.p3);
            return res;
    }

    public MetaTriangle createT2()
    {
            MetaTriangle res = new MetaTriangle();
            res.p2.x = p2.x;
            res.p2.y = p2.y;
            res.p1 = setMiddleOfPoint(p2, p1, res.p1);
            res.p3 = setMiddleOfPoint(p2, p3, res.p3);
            return res;
    }

    public MetaTriangle createT3()
    {
            MetaTriangle res = new MetaTriangle();
            res.p3.x = p3.x;
            res.p3.y = p3.y;
            res.p1 = setMiddleOfPoint(p3, p1, res.p1);
            res.p2 = setMiddleOfPoint(p3, p2, res.p2);
            return res;
    }
}
