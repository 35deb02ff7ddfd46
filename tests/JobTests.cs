/*
 * Drives the example program end to end: each test builds a slab from lines split on '|' (CONTOUR,
 * PROFILE, DEPTH, PICK and optional OPENING or XS_IMPERIAL) and attributes from "Name value" pairs
 * split on ';', runs it, and then reads the rebar groups, single rebars and splices left in the
 * static model. Bars flattens every bar to its two end points so that counts, Y positions and
 * rounded lengths can be compared. The assertions expect each run to leave only the slab and its
 * own reinforcement, and the model and the picker queue are static, so the tests must not run in
 * parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SlabReinforcementTool.Example;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Xunit;

// The model, the picks and the plug-in's model are the host's, one for all.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SlabReinforcementTool.Tests
{
    /// <summary>Each job run as the example runs it, on a 6 m x 4 m slab 200 mm thick below its contour.</summary>
    public class JobTests
    {
        /// <summary>
        /// The slab is 200 mm thick and lies BEHIND its contour, so its body spans Z -200 to 0. The
        /// second pick gives the bar direction along global X.
        /// </summary>
        internal const string Slab = "CONTOUR 0,0,0 6000,0,0 6000,4000,0 0,4000,0|PROFILE PL200|DEPTH BEHIND 0|PICK 0,0,0 6000,0,0";
        /// <summary>
        /// This is a 150 mm square hole spanning X 2000 to 2150 and Y 1950 to 2100, so the bar row
        /// at Y 2000 passes through it.
        /// </summary>
        private const string Opening = "|OPENING 2000,1950,0 2150,1950,0 2150,2100,0 2000,2100,0";

        private static bool Run(string attributes, string slab = Slab) =>
            Program.Run(slab.Split('|'), Program.ReadAttributes(attributes.Split(';')));

        /// <summary>Every bar in the model, as its two end points, from the left.</summary>
        private static List<Point[]> Bars() =>
            Model.Objects.OfType<RebarGroup>().SelectMany(g => g.Polygons.Cast<Polygon>())
                 .Concat(Model.Objects.OfType<SingleRebar>().Select(r => r.Polygon))
                 .Select(p => p.Points.Cast<Point>().ToArray()).OrderBy(b => b[0].Y).ThenBy(b => -b[0].X).ToList();

        /// <summary>
        /// Lengths are rounded to 0.1 mm so that results such as 5950 compare exactly despite
        /// floating-point error.
        /// </summary>
        private static double[] Lengths(IEnumerable<Point[]> bars) => bars.Select(b => Math.Round(Distance.PointToPoint(b[0], b[1]), 1)).ToArray();

        [Fact]
        public void PicksTheSlabAndTwoPointsAndThePolygonOnlyForArea1()
        {
            string slab = Slab + "|PICK 500,500,0 5500,500,0 5500,3500,0 500,3500,0";
            Assert.True(Run("", slab));
            // The default area reads only the slab and the two direction points, so the queued
            // polygon stays; Area 1 also consumes it.
            Assert.Single(Picker.Picks);
            Assert.True(Run("Area 1", slab));
            Assert.Empty(Picker.Picks);
        }

        [Theory]
        [InlineData("", 31, 3969, -19, 5975)]
        [InlineData("DepthLocation 1", 31, 3969, -157, 25)]
        public void LaysTheDefaultLayerOverTheWholeSlab(string attributes, double firstY, double lastY, double z, double startX)
        {
            // The five rows run from Y 31 to 3969, so the spacing is (3969 - 31) / 4 = 984.5. Each
            // bar stops 25 mm short of both slab ends, giving 6000 - 50 = 5950. Moving the layer
            // to the other face changes Z and starts the bars at the opposite end, X 25 instead of
            // 5975.
            Assert.True(Run(attributes));
            RebarGroup group = Assert.IsType<RebarGroup>(Model.Objects.Single(o => o is Reinforcement));
            Assert.Equal(new object[] { "12", "REBAR", "Undefined", 3, 984.5 }, new object[] { group.Size, group.Name, group.Grade, group.Class, group.Spacings[0] });
            List<Point[]> bars = Bars();
            Assert.Equal(new[] { 5, firstY, lastY, z, startX, 5950 }, new[] { bars.Count, bars[0][0].Y, bars[4][0].Y, bars[0][0].Z, bars[0][0].X, Lengths(bars)[0] });
        }

        [Theory]
        [InlineData("Adjustment 1", 4, 31, 3031)]
        [InlineData("Adjustment 2", 4, 969, 3969)]
        [InlineData("Adjustment 3", 4, 500, 3500)]
        [InlineData("SpacingMethod 1;NoBars 3", 3, 31, 3969)]
        [InlineData("SpacingMethod 1;NoBars 1", 1, 2000, 2000)]
        public void SpacesTheBarsByDistanceWithAdjustmentOrByNumber(string attributes, int count, double firstY, double lastY)
        {
            // With the fixed adjustments, the expected bars lie 1000 mm apart, and the 938 mm left
            // over goes to the end (1), to the start (2) or half to each side (3, 31 + 469 = 500).
            // By number, the bars are spread evenly, and a single bar is centred at Y 2000.
            Assert.True(Run(attributes));
            List<Point[]> bars = Bars();
            Assert.Equal(new[] { count, firstY, lastY }, new[] { bars.Count, bars[0][0].Y, bars[count - 1][0].Y });
        }

        [Fact]
        public void RefusesNoBarsAndInsertsNothing()
        {
            // A count of zero makes Run return false before anything is inserted, so the slab is
            // the only object left.
            Assert.False(Run("SpacingMethod 1;NoBars 0"));
            Assert.IsType<ContourPlate>(Model.Objects.Single());
        }

        [Theory]
        [InlineData("StartHook 0;EndHook 1", "NO_HOOK", "HOOK_90_DEGREES")]
        [InlineData("StartHook 1", "HOOK_90_DEGREES", "NO_HOOK")]
        [InlineData("StartHook 2", "HOOK_135_DEGREES", "NO_HOOK")]
        [InlineData("StartHook 3", "HOOK_180_DEGREES", "NO_HOOK")]
        [InlineData("StartHook 4;StartAngle 45;EndHook 4", "CUSTOM_HOOK angle 45 radius 30 length 50", "CUSTOM_HOOK angle 90 radius 30 length 50")]
        [InlineData("DepthLocation 1;StartHook 1", "HOOK_90_DEGREES", "NO_HOOK")]
        public void PutsTheStartHookAtTheFirstPickedPoint(string attributes, string atFirstPoint, string atSecondPoint)
        {
            Assert.True(Run(attributes));
            RebarGroup group = Model.Objects.OfType<RebarGroup>().Single();
            // The group may be laid from either end (X 5975 for the top layer), so the test
            // locates the first picked point. StartHook must sit there, which means the group's
            // own start and end hooks are swapped when its bars run backwards.
            bool startsAtFirstPoint = ((Point)((Polygon)group.Polygons[0]).Points[0]).X < 3000;
            Assert.Equal(atFirstPoint, (startsAtFirstPoint ? group.StartHook : group.EndHook).ToString());
            Assert.Equal(atSecondPoint, (startsAtFirstPoint ? group.EndHook : group.StartHook).ToString());
        }

        [Theory]
        [InlineData("PICK 500,500,0 5500,500,0")]
        [InlineData("PICK 0,100,0 6000,100,0")]
        public void ReinforcesThePickedPolygonOnly(string directionPoints)
        {
            string slab = Slab.Replace("PICK 0,0,0 6000,0,0", directionPoints + "|PICK 500,500,0 5500,500,0 5500,3500,0 500,3500,0");
            // Both direction picks give the same four bars inside the polygon (Y 531 to 3469,
            // length 5000 - 50 = 4950), so only the direction of the pair counts, not where it was
            // picked.
            Assert.True(Run("Area 1", slab));
            List<Point[]> bars = Bars();
            Assert.Equal(new double[] { 4, 531, 3469, 4950 }, new[] { bars.Count, bars[0][0].Y, bars[3][0].Y, Lengths(bars)[0] });
        }

        [Theory]
        [InlineData("CutBars 0", new[] { 5950.0 }, 1)]
        [InlineData("CutBars 1", new[] { 3800.0, 1950 }, 2)]
        [InlineData("CutBars 2", new[] { 5950.0 }, 1)]
        [InlineData("CutBars 2;MaxOpening 100", new[] { 3800.0, 1950 }, 2)]
        public void CutsOrJoinsTheBarsAtOpenings(string attributes, double[] lengthsAcrossTheOpening, int groups)
        {
            // A cut leaves 25 mm of clearance at the hole and at the slab edge: 25 to 1975 gives
            // 1950 and 2175 to 5975 gives 3800. The cut bars form a second group. With CutBars 2,
            // only a hole wider than MaxOpening cuts the bars: the 150 mm hole is cut once
            // MaxOpening is 100.
            Assert.True(Run(attributes, Slab + Opening));
            Assert.Equal(lengthsAcrossTheOpening, Lengths(Bars().Where(b => b[0].Y == 2000)));
            Assert.Equal(groups, Model.Objects.OfType<RebarGroup>().Count());
        }

        [Theory]
        [InlineData(0, 4000, 2550, "SPLICE_TYPE_LAP", 600)]
        [InlineData(1, 4000, 1950, "SPLICE_TYPE_COUPLER", 0)]
        [InlineData(2, 4000, 1950, "SPLICE_TYPE_WELD", 0)]
        public void SplitsAndSplicesLongBars(int spliceType, double first, double second, string splice, double lap)
        {
            // A lap splice overlaps the pieces, so 4000 + 2550 - 600 = 5950. Couplers and welds
            // butt them together, so 4000 + 1950 = 5950 with a zero lap length.
            Assert.True(Run($"Splice 1;MaxLength 4000;LappingLength 600;SpliceType {spliceType}"));
            List<RebarGroup> groups = Model.Objects.OfType<RebarGroup>().ToList();
            Assert.Equal(new[] { first, second }, groups.Select(g => Lengths(g.Polygons.Cast<Polygon>().Select(p => p.Points.Cast<Point>().ToArray()))[0]));
            RebarSplice rebarSplice = Model.Objects.OfType<RebarSplice>().Single();
            Assert.Equal(new object[] { splice, lap, groups[0], groups[1] },
                         new object[] { rebarSplice.Type.ToString(), rebarSplice.LapLength, rebarSplice.RebarGroup1, rebarSplice.RebarGroup2 });
        }

        [Fact]
        public void UsesTheImperialDefaultsAndBarSizes()
        {
            // 31.75 and 19.05 are 1.25 in and 0.75 in expressed in millimetres.
            Assert.True(Run("", Slab + "|XS_IMPERIAL 1"));
            RebarGroup group = Model.Objects.OfType<RebarGroup>().Single();
            Assert.Equal(new object[] { "#4", "A615-60", "R", 201, 6 },
                         new object[] { group.Size, group.Grade, group.NumberingSeries.Prefix, group.Class, group.Polygons.Count });
            Point start = (Point)((Polygon)group.Polygons[0]).Points[0];
            Assert.Equal(new[] { 31.75, -19.05 }, new[] { Math.Round(start.Y, 2), Math.Round(start.Z, 2) });
        }

        [Theory]
        [InlineData("SpliceSymmetry 0", 31, new[] { 2500.0, 950, 2500 }, 3)]
        [InlineData("SpliceSymmetry 1", 31, new[] { 1725.0, 2500, 1725 }, 3)]
        [InlineData("SpliceSymmetry 2", 31, new[] { 2500.0, 2500, 950 }, 3)]
        [InlineData("SpliceSymmetry 2;MinSplitDistance 1200", 31, new[] { 2500.0, 2250, 1200 }, 3)]
        [InlineData("SpliceSymmetry 0;SpliceSection 1;SpliceOffset 300", 1015.5, new[] { 2200.0, 950, 2800 }, 6)]
        public void PlacesTheSplicesAsAsked(string attributes, double y, double[] pieces, int groups)
        {
            // 5950 mm with 2500 mm pieces: symmetry 0 puts the short 950 mm piece in the middle, 1
            // splits 3450 into two 1725 mm end pieces, and 2 puts the short piece last unless
            // MinSplitDistance lengthens it to 1200. Staggering shifts the splices in alternate
            // rows (Y 1015.5, the second row) by 300 mm and doubles the groups. Each chain of
            // three groups takes two splices, hence groups - groups / 3.
            Assert.True(Run("Splice 1;SpliceType 1;MaxLength 2500;" + attributes));
            Assert.Equal(pieces, Lengths(Bars().Where(b => b[0].Y == y)));
            Assert.Equal(new[] { groups, groups - groups / 3 }, new[] { Model.Objects.OfType<RebarGroup>().Count(), Model.Objects.OfType<RebarSplice>().Count() });
        }

        [Theory]
        [InlineData("DEPTH FRONT 0", 0, 200)]
        [InlineData("DEPTH FRONT 0", 1, 0)]
        [InlineData("DEPTH MIDDLE 0", 0, 100)]
        [InlineData("DEPTH MIDDLE 0", 1, -100)]
        [InlineData("DEPTH BEHIND 0|CONTOUR 0,0,0 0,4000,0 6000,4000,0 6000,0,0", 0, 0)]
        public void LaysTheLayerInTheSlabAtItsFace(string position, int depthLocation, double face)
        {
            // Each bar must lie 10 to 50 mm inside the slab from the chosen face: the upper face
            // for DepthLocation 0 and the lower face for 1. FRONT puts the body at 0 to 200 and
            // MIDDLE at -100 to 100. Reversing the contour's winding must not move the upper face
            // from Z 0.
            Assert.True(Run("DepthLocation " + depthLocation, Slab.Replace("DEPTH BEHIND 0", position)));
            Assert.All(Bars(), b => Assert.InRange((face - b[0].Z) * (depthLocation == 0 ? 1 : -1), 10, 50));
        }
    }
}
