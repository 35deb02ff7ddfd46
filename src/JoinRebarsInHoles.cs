using System;
using System.Collections;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

using Tekla.Structures.Concrete;

namespace SlabReinforcementTool
{
    /// <summary>
    /// Merges single rebars that lie on one line and are split only by gaps narrower than
    /// MaxOpening plus twice CoverOpenings into one rebar spanning the gap.
    /// </summary>
    class JoinRebarsInHoles
    {
        #region Fields

        /// <summary>
        /// Angle tolerance passed to Parallel.LineToLine when testing whether two rebars run the
        /// same way.
        /// </summary>
        private const double ANGLE_EPSILON    = 0.01;
        /// <summary>
        /// Length tolerance for the collinearity test. It is also subtracted from the gap limit, so
        /// gaps at or just under the limit are not joined.
        /// </summary>
        private const double DISTANCE_EPSILON = 0.1;

        private readonly CreateReinforcementInSlab m_CreateReinforcement;

        #endregion

        #region Constructors

        public JoinRebarsInHoles(CreateReinforcementInSlab CreateReinforcement)
        {
            m_CreateReinforcement = CreateReinforcement;
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// If the opening of the max opening diameter is selected whether the rebars must be joined or not
        /// this functions iterate at line rebars to find the lines that past through holes.
        /// </summary>
        /// <param name="SingleRebars">The single rebars.</param>
        /// <param name="JoinedRebars">The joined rebars.</param>
        public bool JoinRebarsIfNeeded(ArrayList SingleRebars, out ArrayList JoinedRebars)
        {
            // Returns false and leaves JoinedRebars empty, not a copy of the input, when fewer
            // than two rebars are given.
            bool success = false;
            JoinedRebars = new ArrayList();
            // Indexes already placed in a line group. FindRebarsInSameLine records both the
            // primary and every match, so each rebar is emitted once.
            ArrayList jointRebarIndex = new ArrayList();

            if (SingleRebars.Count > 1) // at least two single rebars required.
            {
                for (int reinforcementIndex = 0; reinforcementIndex < SingleRebars.Count; reinforcementIndex++)
                {
                    // If the actual rebar has been previously joined with others continue the iteration.
                    if (jointRebarIndex.Contains(reinforcementIndex))
                        continue;

                    ArrayList inLineRebars;
                    // True only if at least one later rebar shares the line. Earlier rebars need
                    // no scan, because an earlier rebar on this line would already have claimed
                    // this one. Otherwise the rebar passes through unchanged.
                    if (FindRebarsInSameLine(SingleRebars, SingleRebars[reinforcementIndex] as SingleRebar,
                                             reinforcementIndex, ref jointRebarIndex, out inLineRebars))
                    {
                        // The line rebars could be discontinuous due to the holes.
                        // Check when rebars must be joined.
                        ArrayList joinedLineRebars;
                        // Line groups here always hold two or more rebars, so the result list is
                        // always filled.
                        JoinLineRebarsAcrossHoles(inLineRebars, out joinedLineRebars);

                        foreach (SingleRebar joinedRebar in joinedLineRebars)
                            JoinedRebars.Add(joinedRebar);
                    }
                    else
                        JoinedRebars.Add(SingleRebars[reinforcementIndex]);
                }

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Joins the line rebars across holes if needed.
        /// </summary>
        /// <param name="InLineRebars">The in line rebars.</param>
        /// <param name="JoinedLineRebars">The joined line rebars.</param>
        private bool JoinLineRebarsAcrossHoles(ArrayList InLineRebars, out ArrayList JoinedLineRebars)
        {
            bool success = false;
            JoinedLineRebars = new ArrayList();

            // Lists with fewer than two rebars give false and an empty output.
            if (InLineRebars.Count > 1)
            {
                int firstRebarIndex = 0;
                int lastRebarIndex = -1;

                ArrayList separationPoints;
                // Points come out as start and end pairs in list order: rebar k gives entries 2k
                // and 2k+1.
                GetSeparationPoints(InLineRebars, out separationPoints);

                ArrayList rebarsToJoin;
                // An entry i means rebar i is bridged to rebar i+1.
                GetRebarsToJoin(separationPoints, out rebarsToJoin);

                for (firstRebarIndex = 0; firstRebarIndex < InLineRebars.Count; firstRebarIndex++)
                {
                    // Continue the iteration with the next rebar
                    // because the current one has been previously joint to another.
                    if (firstRebarIndex <= lastRebarIndex)
                        continue;

                    // If JoinTwoLineRebars fails, no rebar of that run reaches the output.
                    if (rebarsToJoin.Contains(firstRebarIndex))
                    {
                        SingleRebar joinedRebar;
                        // Extends the run while each next rebar is also bridged to its follower.
                        // For example, with entries {0, 1} and three rebars, first is 0 and last
                        // is 2, and one rebar replaces all three. The largest entry is Count - 2,
                        // so lastRebarIndex never passes the last rebar.
                        lastRebarIndex = firstRebarIndex + 1;

                        // Continue the loop while the next surface point belongs to the same rebar group.
                        while (rebarsToJoin.Contains(lastRebarIndex))
                            lastRebarIndex++;

                        // Join rebars.
                        if (JoinTwoLineRebars(InLineRebars[firstRebarIndex] as SingleRebar,
                                              InLineRebars[lastRebarIndex] as SingleRebar, out joinedRebar))
                            JoinedLineRebars.Add(joinedRebar);
                    }
                    else
                        JoinedLineRebars.Add(InLineRebars[firstRebarIndex]);
                }

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Creates one rebar from the start of the first rebar to the end of the last rebar.
        /// </summary>
        /// <param name="FirstRebar">The first rebar.</param>
        /// <param name="LastRebar">The last rebar.</param>
        /// <param name="JoinedRebar">The joined rebar.</param>
        private bool JoinTwoLineRebars(SingleRebar FirstRebar, SingleRebar LastRebar, out SingleRebar JoinedRebar)
        {
            bool success = false;

            ArrayList NewPointList = new ArrayList();
            // Assumes two-point polygons running the same way, so the new bar runs from the first
            // rebar's start to the last rebar's end.
            NewPointList.Add(FirstRebar.Polygon.Points[0]);
            NewPointList.Add(LastRebar.Polygon.Points[1]);

            CreateSingleRebar newRebar = new CreateSingleRebar(FirstRebar); // Use the first reinforcement as base

            // Create the new single rebar.
            JoinedRebar = newRebar.GetSingleRebar(NewPointList);
            // When creation fails, JoinedRebar stays null and the method returns false.
            if (JoinedRebar != null) // checks the reinforcement creation
            {
                // Change the start normal direction with the end normal direction
                // if the hook direction is under the reinforcement.
                if (m_CreateReinforcement.m_Data.DepthLocation == 1)
                    SingleRebarToRebarGroupConverter.SwapStartHookWithEndHook(ref JoinedRebar);

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Return true if have to join the line rebars at the interesection index.
        /// </summary>
        /// <param name="SeparationPoints">Separation points in a one direction only path.</param>
        /// <param name="RebarsToJoin">Indexes of the rebars to join.</param>
        private bool GetRebarsToJoin(ArrayList SeparationPoints, out ArrayList RebarsToJoin)
        {
            bool success = false;
            // With the metric fallbacks this is 200 + 2 * 25 = 250, so gaps under 249.9 are
            // joined.
            double DistanceToPierce =
                  m_CreateReinforcement.m_Data.MaxOpening + (2 * m_CreateReinforcement.m_Data.CoverOpenings);

            RebarsToJoin = new ArrayList();

            // Get the rebar indexes that must be joined when pierce a hole.
            for (int i = 0; i < ((SeparationPoints.Count / 2) - 1); i++)
            {
                // Compares the end of rebar i (point 2i+1) with the start of rebar i+1 (point
                // 2i+2). This covers Count/2 - 1 consecutive pairs in list order, so the result
                // depends on that order.
                if (Distance.PointToPoint(SeparationPoints[(i * 2) + 1] as Point,
                                          SeparationPoints[(i * 2) + 2] as Point) < DistanceToPierce - DISTANCE_EPSILON)
                    RebarsToJoin.Add(i);
            }

            success = true;
            return success;
        }

        /// <summary>
        /// Return a list of points where the line rebars are separated.
        /// </summary>
        /// <param name="InLineRebars">Rebars which are in the same line.</param>
        /// <param name="SeparationPoints">Separation points in a one direction only path.</param>
        private bool GetSeparationPoints(ArrayList InLineRebars, out ArrayList SeparationPoints)
        {
            bool success = false;
            SeparationPoints = new ArrayList();

            foreach (SingleRebar inLineRebar in InLineRebars)
            {
                SeparationPoints.Add(inLineRebar.Polygon.Points[0]);
                SeparationPoints.Add(inLineRebar.Polygon.Points[1]);
            }

            success = true;
            return success;
        }

        /// <summary>
        /// Find the rebars which are over the same line that PrimaryRebar.
        /// </summary>
        /// <param name="SingleRebars">The single rebars.</param>
        /// <param name="InLineRebars">The positions.</param>
        private bool FindRebarsInSameLine(ArrayList SingleRebars, SingleRebar PrimaryRebar, int PrimaryRebarIndex,
                                          ref ArrayList JoinedRebarsIndex, out ArrayList InLineRebars)
        {
            bool success = false;
            InLineRebars = new ArrayList();

            // The direction of this line does not matter, because only parallelism and distance
            // are tested.
            Line reinforcement = new Line(PrimaryRebar.Polygon.Points[1] as Point, PrimaryRebar.Polygon.Points[0] as Point);
            InLineRebars.Add(PrimaryRebar); // Add first to be tested because the iteration start at next reinforcement.
            // The primary's index is recorded even when nothing matches.
            JoinedRebarsIndex.Add(PrimaryRebarIndex);

            for (int reinforcementIndex = PrimaryRebarIndex + 1; reinforcementIndex < SingleRebars.Count; reinforcementIndex++)
            {
                SingleRebar singleRebar = SingleRebars[reinforcementIndex] as SingleRebar;
                if (singleRebar != null)
                {
                    Line comparingReinforcement = new Line(singleRebar.Polygon.Points[1] as Point,
                                                           singleRebar.Polygon.Points[0] as Point);

                    // Same line means parallel within ANGLE_EPSILON, with the primary's start
                    // within DISTANCE_EPSILON of the other line. Collinear rebars far away or
                    // overlapping match too.
                    if (Parallel.LineToLine(reinforcement, comparingReinforcement, ANGLE_EPSILON)
                        && Distance.PointToLine(PrimaryRebar.Polygon.Points[0] as Point, comparingReinforcement) < DISTANCE_EPSILON)
                    {
                        InLineRebars.Add(singleRebar);
                        JoinedRebarsIndex.Add(reinforcementIndex);
                        // success becomes true only once a second rebar joins the primary.
                        success = true;
                    }
                }
            }

            if (InLineRebars.Count > 1)
            {
                SingleRebar firstRebar = InLineRebars[0] as SingleRebar;
                SingleRebar secondRebar = InLineRebars[1] as SingleRebar;

                // Only the first two rebars are compared. If the second starts nearer the first's
                // start than its end, the whole list is reversed. Nothing else is sorted.
                if (firstRebar != null && secondRebar != null &&
                    Distance.PointToPoint(firstRebar.Polygon.Points[0] as Point, secondRebar.Polygon.Points[0] as Point) <
                    Distance.PointToPoint(firstRebar.Polygon.Points[1] as Point, secondRebar.Polygon.Points[0] as Point))
                {
                    InLineRebars.Reverse();
                }
            }

            return success;
        }

        #endregion
    }
}
