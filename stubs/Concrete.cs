// A small working replacement for Tekla's application library (ConversionTool, Tekla.Structures.Concrete),
// which can't be had here, written from what the plug-in calls: unit conversion, copying, grouping,
// splitting and splicing of single rebars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace ConversionTool
{
    public class UnitConverter
    {
        private readonly bool m_ImperialUnits;

        public UnitConverter(bool imperialUnits)
        {
            m_ImperialUnits = imperialUnits;
        }

        /// <summary>The text is in inches in imperial units, else in millimetres.</summary>
        public double ConvertFromCurrentUnitsToMm(string value) =>
            double.Parse(value, CultureInfo.InvariantCulture) * (m_ImperialUnits ? 25.4 : 1);
    }
}

namespace Tekla.Structures.Concrete
{
    public class CreateSingleRebar
    {
        private readonly SingleRebar m_Original;

        public CreateSingleRebar(SingleRebar original)
        {
            m_Original = original;
        }

        /// <summary>A new rebar with the original's properties and hooks on the points.</summary>
        public SingleRebar GetSingleRebar(ArrayList points)
        {
            if (points.Count < 2)
                return null;
            SingleRebar rebar = m_Original.CopyPropertiesTo(new SingleRebar());
            rebar.Polygon.Points.AddRange(points);
            return rebar;
        }
    }

    internal static class Bars
    {
        public const double EPSILON = 0.1;

        public static Point Start(Polygon bar) => (Point)bar.Points[0];

        public static Point End(Polygon bar) => (Point)bar.Points[bar.Points.Count - 1];

        public static Vector Along(Polygon bar) => new Vector(End(bar) - Start(bar));

        public static IEnumerable<Polygon> Of(Reinforcement rebar) =>
            rebar is RebarGroup group ? group.Polygons.Cast<Polygon>() : new[] { ((SingleRebar)rebar).Polygon };
    }

    public class RebarGroupConversionData
    {
        public ContourPlate FatherSlab;
        public int DepthLocation;
        public double Spacing;
        public int SpliceSection;
    }

    public class SingleRebarToRebarGroupConverter
    {
        private readonly ArrayList m_SingleRebars;

        public SingleRebarToRebarGroupConverter(RebarGroupConversionData data, ArrayList singleRebars)
        {
            m_SingleRebars = singleRebars;
        }

        public static void SwapStartHookWithEndHook(ref SingleRebar rebar)
        {
            RebarHookData hook = rebar.StartHook;
            rebar.StartHook = rebar.EndHook;
            rebar.EndHook = hook;
        }

        /// <summary>
        /// Each bar joins the earlier group whose last bar it repeats at that group's step, square to the bars;
        /// a group of one stays a single rebar.
        /// </summary>
        public bool ConvertSingleRebarToRebarGroup(bool splitInParts, out ArrayList rebarGroups, out ArrayList ungroupedRebars)
        {
            List<List<SingleRebar>> groups = new List<List<SingleRebar>>();
            foreach (SingleRebar rebar in m_SingleRebars)
            {
                List<SingleRebar> group = groups.Find(g => Repeats(g, rebar));
                if (group == null)
                    groups.Add(new List<SingleRebar> { rebar });
                else
                    group.Add(rebar);
            }

            rebarGroups = new ArrayList();
            ungroupedRebars = new ArrayList();
            foreach (List<SingleRebar> group in groups)
            {
                if (group.Count == 1)
                {
                    ungroupedRebars.Add(group[0]);
                    continue;
                }
                RebarGroup rebarGroup = group[0].CopyPropertiesTo(new RebarGroup());
                rebarGroup.Polygons.AddRange(group.Select(r => r.Polygon).ToList());
                rebarGroup.Spacings.Add(Distance.PointToPoint(Bars.Start(group[0].Polygon), Bars.Start(group[1].Polygon)));
                rebarGroups.Add(rebarGroup);
            }
            return true;
        }

        private static bool Repeats(List<SingleRebar> group, SingleRebar rebar)
        {
            Polygon last = group[group.Count - 1].Polygon, bar = rebar.Polygon;
            Vector step = new Vector(Bars.Start(bar) - Bars.Start(last));
            if (Key(group[0]) != Key(rebar) || step.GetLength() < Bars.EPSILON ||
                Distance.PointToPoint(Bars.Along(bar), Bars.Along(last)) > Bars.EPSILON ||
                Math.Abs(step.Dot(Bars.Along(last).GetNormal())) > Bars.EPSILON)
                return false;
            return group.Count == 1 ||
                   Distance.PointToPoint(step, Bars.Start(group[1].Polygon) - Bars.Start(group[0].Polygon)) < Bars.EPSILON;
        }

        private static string Key(SingleRebar r) => $"{r.Name}|{r.Size}|{r.Grade}|{r.Class}|{r.StartHook}|{r.EndHook}";
    }

    public class SplitData
    {
        public int DepthLocation;
        public double MaxLength;
        public int SpliceSection;
        public int SpliceSymmetry;
        public double SpliceOffset;
        public double MinSplitDistance;
        public int SpliceType;
        public double LappingLength;
    }

    public class SplitRebarsInPart
    {
        private readonly SplitData m_Data;
        private readonly ArrayList m_SingleRebars;

        public SplitRebarsInPart(SplitData data, ArrayList singleRebars)
        {
            m_Data = data;
            m_SingleRebars = singleRebars;
        }

        private double Lap => m_Data.SpliceType == 0 ? m_Data.LappingLength : 0;

        /// <summary>
        /// Cuts every bar longer than MaxLength into pieces no longer than it, lapped (SpliceType 0) or end to end;
        /// the start hook stays on the first piece, the end hook on the last.
        /// </summary>
        public bool SplitRebarsIfNeeded(out ArrayList splitRebars)
        {
            splitRebars = new ArrayList();
            for (int index = 0; index < m_SingleRebars.Count; index++)
            {
                SingleRebar rebar = (SingleRebar)m_SingleRebars[index];
                Point start = Bars.Start(rebar.Polygon);
                Vector along = Bars.Along(rebar.Polygon);
                double length = along.GetLength();
                if (length <= m_Data.MaxLength)
                {
                    splitRebars.Add(rebar);
                    continue;
                }

                List<double> pieces = PieceLengths(length, m_Data.SpliceSection == 1 && index % 2 == 1 ? m_Data.SpliceOffset : 0);
                double from = 0;
                for (int i = 0; i < pieces.Count; i++)
                {
                    SingleRebar piece = new CreateSingleRebar(rebar).GetSingleRebar(
                        new ArrayList { start + along * (from / length), start + along * ((from + pieces[i]) / length) });
                    if (i > 0)
                        piece.StartHook = new RebarHookData();
                    if (i < pieces.Count - 1)
                        piece.EndHook = new RebarHookData();
                    splitRebars.Add(piece);
                    from += pieces[i] - Lap;
                }
            }
            return true;
        }

        /// <summary>
        /// Full pieces and the short rest: in the middle (SpliceSymmetry 0), shared by both ends (1) or at the end (2);
        /// the splices moved back by offset; no piece shorter than MinSplitDistance where that is set.
        /// </summary>
        private List<double> PieceLengths(double length, double offset)
        {
            double max = m_Data.MaxLength;
            int count = (int)Math.Ceiling((length - Lap) / (max - Lap));
            double rest = length - (count - 1) * (max - Lap);
            List<double> pieces = Enumerable.Repeat(max, count).ToList();
            if (m_Data.SpliceSymmetry == 0)
                pieces[count / 2] = rest;
            else if (m_Data.SpliceSymmetry == 1)
                pieces[0] = pieces[count - 1] = (rest + max) / 2;
            else
                pieces[count - 1] = rest;

            pieces[0] -= offset;
            pieces[count - 1] += offset;
            for (int i = 0; m_Data.MinSplitDistance > 0 && i < count; i++)
                if (pieces[i] < m_Data.MinSplitDistance)
                {
                    pieces[i < count - 1 ? i + 1 : i - 1] -= m_Data.MinSplitDistance - pieces[i];
                    pieces[i] = m_Data.MinSplitDistance;
                }
            return pieces;
        }
    }

    public class SpliceData
    {
        public int SpliceType;
        public double LappingLength;
        public double LappingLengthFactor;
        public RebarSplice.RebarSpliceBarPositionsEnum BarPositions;
    }

    public class SpliceRebarsInPart
    {
        private readonly SpliceData m_Data;

        public SpliceRebarsInPart(SpliceData data)
        {
            m_Data = data;
        }

        private double Lap => m_Data.SpliceType == 0 ? m_Data.LappingLength : 0;

        /// <summary>A splice for each two rebars (groups or single) whose bars meet, or lap, on one line.</summary>
        public bool SpliceRebarsIfNeeded(ArrayList rebarGroups, ArrayList ungroupedRebars, out ArrayList splices)
        {
            splices = new ArrayList();
            List<Reinforcement> rebars = rebarGroups.Cast<Reinforcement>().Concat(ungroupedRebars.Cast<Reinforcement>()).ToList();
            foreach (Reinforcement first in rebars)
                foreach (Reinforcement second in rebars)
                    if (first != second && Bars.Of(first).Any(a => Bars.Of(second).Any(b => Meet(a, b))))
                        splices.Add(new RebarSplice(first, second)
                        {
                            Type = (RebarSplice.RebarSpliceTypeEnum)m_Data.SpliceType,
                            LapLength = Lap,
                            BarPositions = m_Data.BarPositions
                        });
            return splices.Count > 0;
        }

        /// <summary>The second bar goes on where the first ends, on its line, overlapping it by the lap at most.</summary>
        private bool Meet(Polygon first, Polygon second)
        {
            Line line = new Line(Bars.Start(first), Bars.End(first));
            Vector along = Bars.Along(first).GetNormal();
            double overlap = along.Dot(Bars.End(first) - Bars.Start(second));
            return Distance.PointToLine(Bars.Start(second), line) < Bars.EPSILON &&
                   Distance.PointToLine(Bars.End(second), line) < Bars.EPSILON && along.Dot(Bars.Along(second)) > 0 &&
                   overlap > -Bars.EPSILON && overlap < Lap + Bars.EPSILON;
        }
    }
}
