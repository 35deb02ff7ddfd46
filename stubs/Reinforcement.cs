// Stand-in for Tekla Structures' reinforcement objects, which can't be had here. A RebarMesh computes its
// longitudinal bars from its properties; cross bars are left out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class NumberingSeries
    {
        public string Prefix;
        public int StartNumber;
    }

    public class RebarHookData
    {
        public enum RebarHookShapeEnum { NO_HOOK, HOOK_90_DEGREES, HOOK_135_DEGREES, HOOK_180_DEGREES, CUSTOM_HOOK }

        public RebarHookShapeEnum Shape;
        public double Angle, Radius, Length;

        internal RebarHookData Copy() => (RebarHookData)MemberwiseClone();

        public override string ToString() => Shape != RebarHookShapeEnum.CUSTOM_HOOK ? Shape.ToString()
            : FormattableString.Invariant($"{Shape} angle {Angle} radius {Radius} length {Length}");
    }

    public class Reinforcement : ModelObject
    {
        public enum RebarOffsetTypeEnum { OFFSET_IS_LEG_LENGTH }

        public ModelObject Father;
        public NumberingSeries NumberingSeries = new NumberingSeries();
        public string Name, Size, Grade;
        public int Class;
        public ArrayList RadiusValues = new ArrayList();
        public RebarHookData StartHook = new RebarHookData(), EndHook = new RebarHookData();
        public ArrayList OnPlaneOffsets = new ArrayList();
        public double FromPlaneOffset;
        public RebarOffsetTypeEnum StartPointOffsetType, EndPointOffsetType;

        internal T CopyPropertiesTo<T>(T target) where T : Reinforcement
        {
            target.Father = Father;
            target.NumberingSeries = new NumberingSeries { Prefix = NumberingSeries.Prefix, StartNumber = NumberingSeries.StartNumber };
            target.Name = Name;
            target.Size = Size;
            target.Grade = Grade;
            target.Class = Class;
            target.RadiusValues = new ArrayList(RadiusValues);
            target.StartHook = StartHook.Copy();
            target.EndHook = EndHook.Copy();
            return target;
        }
    }

    public class SingleRebar : Reinforcement
    {
        public Polygon Polygon = new Polygon();
    }

    public class RebarGroup : Reinforcement
    {
        /// <summary>Each bar of the group.</summary>
        public ArrayList Polygons = new ArrayList();
        public ArrayList Spacings = new ArrayList();
    }

    public class RebarGeometry
    {
        private readonly ArrayList m_Points;

        public RebarGeometry(ArrayList points)
        {
            m_Points = points;
        }

        public ArrayList GetPoints() => m_Points;
    }

    public class RebarSplice : ModelObject
    {
        public enum RebarSpliceTypeEnum { SPLICE_TYPE_LAP, SPLICE_TYPE_COUPLER, SPLICE_TYPE_WELD }
        public enum RebarSpliceBarPositionsEnum { SPLICE_BAR_POSITION_ON_TOP_OF_EACH_OTHER }

        public Reinforcement RebarGroup1, RebarGroup2;
        public RebarSpliceTypeEnum Type;
        public double LapLength;
        public RebarSpliceBarPositionsEnum BarPositions;

        public RebarSplice(Reinforcement rebarGroup1, Reinforcement rebarGroup2)
        {
            RebarGroup1 = rebarGroup1;
            RebarGroup2 = rebarGroup2;
        }
    }

    public class RebarMesh : Reinforcement
    {
        public enum RebarMeshTypeEnum { POLYGON_MESH }
        public enum RebarMeshSpacingMethodEnum { SPACING_TYPE_SAME_DISTANCE }
        public enum RebarMeshCrossBarLocationEnum { LOCATION_TYPE_ABOVE }

        private const double EPSILON = 0.01;

        public RebarMeshTypeEnum MeshType;
        public Polygon Polygon;
        public string CatalogName, LongitudinalSize, CrossSize;
        public Point StartPoint, EndPoint;
        public bool CutByFatherPartCuts;
        public double LeftOverhangCross;
        public ArrayList LongitudinalDistances = new ArrayList(), CrossDistances = new ArrayList();
        public RebarMeshSpacingMethodEnum LongitudinalSpacingMethod;
        public RebarMeshCrossBarLocationEnum CrossBarLocation;

        /// <summary>
        /// The longitudinal bars, from left to right: in the plane of Polygon moved FromPlaneOffset along its
        /// normal, parallel to StartPoint->EndPoint, inside the polygon with each edge i pulled in by
        /// OnPlaneOffsets[i], and, when CutByFatherPartCuts, out of the father's openings grown by the
        /// offset after the last edge's.
        /// </summary>
        public ArrayList GetRebarGeometries(bool withHooks)
        {
            // withHooks is ignored here, and each bar comes back as a straight line of two points.
            // Tekla Structures adds the hooks to each bar's geometry when withHooks is true.
            List<Point> points = Polygon.Points.Cast<Point>().ToList();
            Vector normal = new Vector(points[1] - points[0]).Cross(new Vector(points[2] - points[1])).GetNormal();
            Point origin = points[0] + normal * FromPlaneOffset;
            Vector along = new Vector(EndPoint - StartPoint);
            along = new Vector(along - normal * normal.Dot(along)).GetNormal();
            Vector left = normal.Cross(along);
            Func<Point, Point> flat = p => new Point(along.Dot(p - origin), left.Dot(p - origin), 0);

            List<Point> covered = PullIn(points.Select(flat).ToList(), i => (double)OnPlaneOffsets[i]);
            List<List<Point>> openings = new List<List<Point>>();
            if (CutByFatherPartCuts && Father is ContourPlate slab)
                foreach (Contour opening in slab.Openings)
                    openings.Add(PullIn(opening.ContourPoints.Cast<Point>().Select(flat).ToList(),
                                        i => -(double)OnPlaneOffsets[points.Count]));

            ArrayList bars = new ArrayList();
            double spacing = (double)LongitudinalDistances[0], farSide = covered.Min(p => p.Y);
            for (double y = covered.Max(p => p.Y) - LeftOverhangCross; y >= farSide - EPSILON; y -= spacing)
            {
                foreach (double[] bar in Clip(covered, openings, y))
                    bars.Add(new RebarGeometry(new ArrayList { origin + along * bar[0] + left * y, origin + along * bar[1] + left * y }));
                if (spacing <= 0)
                    break;
            }
            return bars;
        }

        /// <summary>The stretches of the line at y that are in the polygon and out of every opening.</summary>
        private static IEnumerable<double[]> Clip(List<Point> polygon, List<List<Point>> openings, double y)
        {
            List<double> xs = new[] { polygon }.Concat(openings).SelectMany(p => Scan.Crossings(p, y)).OrderBy(x => x).ToList();
            List<double[]> stretches = new List<double[]>();
            for (int k = 0; k + 1 < xs.Count; k++)
            {
                double middle = (xs[k] + xs[k + 1]) / 2;
                if (!Scan.Inside(polygon, middle, y) || openings.Any(o => Scan.Inside(o, middle, y)))
                    continue;
                if (stretches.Count > 0 && stretches[stretches.Count - 1][1] >= xs[k] - EPSILON)
                    stretches[stretches.Count - 1][1] = xs[k + 1];
                else
                    stretches.Add(new[] { xs[k], xs[k + 1] });
            }
            return stretches.Where(s => s[1] - s[0] > EPSILON);
        }

        /// <summary>Moves each edge i of a flat polygon inwards by distance(i), whichever way round it runs.</summary>
        private static List<Point> PullIn(List<Point> polygon, Func<int, double> distance)
        {
            int n = polygon.Count;
            double area = 0;
            for (int i = 0; i < n; i++)
                area += polygon[i].X * polygon[(i + 1) % n].Y - polygon[(i + 1) % n].X * polygon[i].Y;

            Func<int, Point> edge = i => polygon[(i + 1) % n] - polygon[i];
            Func<int, Point> moved = i => polygon[i] + new Point(-edge(i).Y, edge(i).X, 0) *
                                          (Math.Sign(area) * distance(i) / new Vector(edge(i)).GetLength());
            List<Point> result = new List<Point>();
            for (int i = 0; i < n; i++)
            {
                int previous = (i + n - 1) % n;
                Point a = moved(previous), b = moved(i), e1 = edge(previous), e2 = edge(i);
                double den = e1.X * e2.Y - e1.Y * e2.X;
                result.Add(Math.Abs(den) < EPSILON ? b : a + e1 * (((b.X - a.X) * e2.Y - (b.Y - a.Y) * e2.X) / den));
            }
            return result;
        }
    }
}
