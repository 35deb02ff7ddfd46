// Stand-in for Tekla Structures' Tekla.Structures.Model, which can't be had here: an in-memory model
// holding horizontal concrete slabs with openings through them, and what the plug-in inserts in it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    /// <summary>Every Model is a view of the one model open in the host.</summary>
    public class Model
    {
        public static readonly List<ModelObject> Objects = new List<ModelObject>();
        public static readonly Dictionary<string, string> AdvancedOptions = new Dictionary<string, string>();
        internal static int LastId;

        public bool GetAdvancedOption(string name, ref string value)
        {
            string option;
            if (!AdvancedOptions.TryGetValue(name, out option))
                return false;
            value = option;
            return true;
        }

        public ModelObject SelectModelObject(Identifier id) => Objects.Find(o => o.Identifier.ID == id.ID);
    }

    public abstract class ModelObject
    {
        public Identifier Identifier = new Identifier(0);

        public bool Insert()
        {
            Identifier = new Identifier(++Model.LastId);
            Model.Objects.Add(this);
            return true;
        }

        public bool Modify() => Model.Objects.Contains(this);

        public bool Delete() => Model.Objects.Remove(this);
    }

    public class Position
    {
        public enum DepthEnum { MIDDLE, FRONT, BEHIND }

        /// <summary>Where the thickness lies against the contour: around it, above it or below it.</summary>
        public DepthEnum Depth;
        /// <summary>Moves the thickness up (along global Z).</summary>
        public double DepthOffset;
    }

    public class Profile
    {
        /// <summary>A plate's thickness, as "PL200" or "200".</summary>
        public string ProfileString = "";
    }

    public abstract class Part : ModelObject
    {
        public Position Position = new Position();
        public Profile Profile = new Profile();

        public abstract Solid GetSolid();
    }

    public class Contour
    {
        public ArrayList ContourPoints = new ArrayList();
    }

    public class Polygon
    {
        public ArrayList Points = new ArrayList();
    }

    public class ContourPlate : Part
    {
        public Contour Contour = new Contour();
        /// <summary>Contours of the openings cut through the whole thickness.</summary>
        public List<Contour> Openings = new List<Contour>();

        private double Thickness => double.Parse(Profile.ProfileString.TrimStart('P', 'L'), System.Globalization.CultureInfo.InvariantCulture);

        public bool GetDoubleReportProperties(ArrayList names, ref Hashtable values)
        {
            foreach (string name in names)
                if (name == "PROFILE.HEIGHT")
                    values[name] = Thickness;
            return values.Count == names.Count;
        }

        /// <summary>Origin at the first contour point, global axes: the stand-in holds horizontal slabs.</summary>
        public CoordinateSystem GetCoordinateSystem() =>
            new CoordinateSystem((Point)Contour.ContourPoints[0], new Vector(1, 0, 0), new Vector(0, 1, 0));

        public override Solid GetSolid()
        {
            double z = ((Point)Contour.ContourPoints[0]).Z + Position.DepthOffset;
            double bottom = Position.Depth == Position.DepthEnum.FRONT ? z
                          : Position.Depth == Position.DepthEnum.MIDDLE ? z - Thickness / 2 : z - Thickness;
            return new Solid(Contour.ContourPoints.Cast<Point>().ToList(),
                             Openings.Select(o => o.ContourPoints.Cast<Point>().ToList()).ToList(), bottom, bottom + Thickness);
        }
    }

    /// <summary>A slab's body: its contour between two levels, less its openings.</summary>
    public class Solid
    {
        private const double EPSILON = 0.001;
        private readonly List<Point> m_Contour;
        private readonly List<List<Point>> m_Openings;
        private readonly double m_Bottom, m_Top;

        internal Solid(List<Point> contour, List<List<Point>> openings, double bottom, double top)
        {
            m_Contour = contour;
            m_Openings = openings;
            m_Bottom = bottom;
            m_Top = top;
        }

        private IEnumerable<List<Point>> Outlines => new[] { m_Contour }.Concat(m_Openings);

        private bool OnFace(Point p) => Scan.Inside(m_Contour, p.X, p.Y) && !m_Openings.Any(o => Scan.Inside(o, p.X, p.Y));

        /// <summary>The points where the line through p1 and p2 pierces the body's faces.</summary>
        public ArrayList Intersect(Point p1, Point p2)
        {
            ArrayList points = new ArrayList();
            Vector d = new Vector(p2 - p1);
            if (Math.Abs(d.Z) > EPSILON)
                points.AddRange(new[] { m_Bottom, m_Top }.Select(z => p1 + d * ((z - p1.Z) / d.Z)).Where(OnFace).ToList());

            foreach (List<Point> outline in Outlines)
                for (int i = 0; i < outline.Count; i++)
                {
                    Point a = outline[i], e = outline[(i + 1) % outline.Count] - a;
                    double den = d.X * e.Y - d.Y * e.X;
                    if (Math.Abs(den) < EPSILON)
                        continue;
                    double t = ((a.X - p1.X) * e.Y - (a.Y - p1.Y) * e.X) / den;
                    double s = ((a.X - p1.X) * d.Y - (a.Y - p1.Y) * d.X) / den;
                    Point p = p1 + d * t;
                    if (s >= 0 && s <= 1 && p.Z >= m_Bottom - EPSILON && p.Z <= m_Top + EPSILON)
                        points.Add(p);
                }
            return points;
        }

        /// <summary>The section of the body by the plane through three points: empty when the plane misses it.</summary>
        public ArrayList Intersect(Point p1, Point p2, Point p3)
        {
            Vector normal = new Vector(p2 - p1).Cross(new Vector(p3 - p1));
            ArrayList section = new ArrayList();
            foreach (List<Point> outline in Outlines)
                for (int i = 0; i < outline.Count; i++)
                {
                    Point low = new Point(outline[i].X, outline[i].Y, m_Bottom), high = new Point(low.X, low.Y, m_Top);
                    Point next = outline[(i + 1) % outline.Count];
                    Point nextLow = new Point(next.X, next.Y, m_Bottom), nextHigh = new Point(next.X, next.Y, m_Top);
                    foreach (Point[] edge in new[] { new[] { low, high }, new[] { low, nextLow }, new[] { high, nextHigh } })
                    {
                        double du = normal.Dot(edge[0] - p1), dv = normal.Dot(edge[1] - p1);
                        if (du * dv <= 0)
                            section.Add(du == dv ? edge[0] : edge[0] + (edge[1] - edge[0]) * (du / (du - dv)));
                    }
                }
            return section.Count == 0 ? section : new ArrayList { section };
        }
    }

    /// <summary>Horizontal scan lines across polygons given by their X and Y.</summary>
    internal static class Scan
    {
        public static IEnumerable<double> Crossings(List<Point> polygon, double y)
        {
            for (int i = 0; i < polygon.Count; i++)
            {
                Point a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                if ((a.Y > y) != (b.Y > y))
                    yield return a.X + (y - a.Y) * (b.X - a.X) / (b.Y - a.Y);
            }
        }

        public static bool Inside(List<Point> polygon, double x, double y) => Crossings(polygon, y).Count(c => c > x) % 2 == 1;
    }
}
