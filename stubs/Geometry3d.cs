// Stand-in for Tekla Structures' Tekla.Structures.Identifier and Tekla.Structures.Geometry3d,
// which can't be had here: the members the plug-in calls, doing plain vector math.
using System;

namespace Tekla.Structures
{
    public class Identifier
    {
        public int ID;

        public Identifier(int id)
        {
            ID = id;
        }
    }
}

namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Point operator -(Point a, Point b) => new Point(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point operator +(Point a, Point b) => new Point(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Point operator *(Point a, double k) => new Point(a.X * k, a.Y * k, a.Z * k);

        public override string ToString() => FormattableString.Invariant($"({X:0.#}, {Y:0.#}, {Z:0.#})");
    }

    public class Vector : Point
    {
        public Vector(Point p) : base(p.X, p.Y, p.Z)
        {
        }

        public Vector(double x, double y, double z) : base(x, y, z)
        {
        }

        public double Dot(Point v) => X * v.X + Y * v.Y + Z * v.Z;

        public Vector Cross(Vector v) => new Vector(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

        public double GetLength() => Math.Sqrt(Dot(this));

        public Vector GetNormal() => new Vector(this * (1 / GetLength()));

        public double GetAngleBetween(Vector v) => Math.Acos(Math.Max(-1, Math.Min(1, Dot(v) / GetLength() / v.GetLength())));
    }

    public class Line
    {
        public Point Origin;
        public Vector Direction;

        public Line(Point p1, Point p2)
        {
            Origin = p1;
            Direction = new Vector(p2 - p1);
        }
    }

    public class LineSegment
    {
        public Point Point1, Point2;

        public LineSegment(Point p1, Point p2)
        {
            Point1 = p1;
            Point2 = p2;
        }
    }

    public class GeometricPlane
    {
        public Point Origin;
        public Vector Normal;

        public GeometricPlane(Point origin, Vector axisX, Vector axisY)
        {
            Origin = origin;
            Normal = axisX.Cross(axisY).GetNormal();
        }
    }

    public class CoordinateSystem
    {
        public Point Origin;
        public Vector AxisX, AxisY;

        public CoordinateSystem(Point origin, Vector axisX, Vector axisY)
        {
            Origin = origin;
            AxisX = axisX;
            AxisY = axisY;
        }
    }

    public static class Projection
    {
        public static Point PointToPlane(Point p, GeometricPlane plane) =>
            p - plane.Normal * plane.Normal.Dot(p - plane.Origin);

        public static Line LineToPlane(Line line, GeometricPlane plane) =>
            new Line(PointToPlane(line.Origin, plane), PointToPlane(line.Origin + line.Direction, plane));

        public static Point PointToLine(Point p, Line line) =>
            line.Origin + line.Direction * (line.Direction.Dot(p - line.Origin) / line.Direction.Dot(line.Direction));
    }

    public static class Distance
    {
        public static double PointToPoint(Point a, Point b) => new Vector(a - b).GetLength();

        public static double PointToLine(Point p, Line line) => PointToPoint(p, Projection.PointToLine(p, line));
    }

    /// <summary>Vectors are parallel when they point the same or the opposite way, within an angle in radians.</summary>
    public static class Parallel
    {
        public static bool VectorToVector(Vector v1, Vector v2, double angleTolerance = 0.0001)
        {
            double angle = v1.GetAngleBetween(v2);
            return angle < angleTolerance || angle > Math.PI - angleTolerance;
        }

        public static bool LineToLine(Line l1, Line l2, double angleTolerance) =>
            VectorToVector(l1.Direction, l2.Direction, angleTolerance);

        public static bool LineSegmentToLineSegment(LineSegment s1, LineSegment s2, double angleTolerance) =>
            VectorToVector(new Vector(s1.Point2 - s1.Point1), new Vector(s2.Point2 - s2.Point1), angleTolerance);
    }
}
