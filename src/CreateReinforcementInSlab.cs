/*
 * Builds slab reinforcement in a Tekla Structures model. A temporary polygon RebarMesh is
 * configured from StructuresData (cover, depth offset, spacing, adjustment) and inserted so the
 * model generates its bar geometries. Those geometries are turned into individual SingleRebar
 * objects and the mesh is deleted. Depending on the settings, the bars are then joined across
 * holes, split into parts and collected into rebar groups. CreateSplices consumes the groups and
 * ungrouped bars that CreateRebars returns, so the caller runs it afterwards; all steps share the
 * constructor's data, father slab and point lists.
 */
using System;
using System.Collections;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Concrete;
using ConversionTool;

namespace SlabReinforcementTool
{
    internal class CreateReinforcementInSlab
    {
        /// <summary>
        /// Tolerance in radians, used both for the cover-side angle tests and for the parallel
        /// check that filters mesh geometries.
        /// </summary>
        private const double ANGLE_EPSILON = 0.0001;
        private const double OVERHANG_EPSILON = 0.010;
        private const double DISTANCE_EPSILON = 0.001;

        //--------------------Fields--------------------
        public readonly StructuresData m_Data;
        /// <summary>
        /// The slab supplies the coordinate system, profile height, contour and solid used below,
        /// and becomes the father of the mesh and of every single rebar.
        /// </summary>
        public readonly ContourPlate m_FatherSlab;
        /// <summary>
        /// Index 1 becomes the mesh start point and index 0 the end point, so the list must hold at
        /// least two points; the direction between them is the bar direction.
        /// </summary>
        private readonly ArrayList m_RebarDirectionPoints;
        /// <summary>
        /// Read only when the area to reinforce is CONTOURS_SELECTED; otherwise the slab contour is
        /// used.
        /// </summary>
        private readonly ArrayList m_PolygonPoints;
        public readonly bool m_ImperialUnits;
        private UnitConverter m_UnitConversion;
        /// <summary>
        /// Created lazily on first access, so the imperial flag set in the constructor decides the
        /// converter's units.
        /// </summary>
        public UnitConverter UnitConversion
        {
            get
            {
                if (m_UnitConversion == null)
                    m_UnitConversion = new UnitConverter(m_ImperialUnits);
                return m_UnitConversion;
            }
        }

        //-----------------Constructor------------------
        public CreateReinforcementInSlab(StructuresData Data, ContourPlate FatherSlab, ArrayList RebarDirectionPoints, 
                                         ArrayList PolygonPoints, bool ImperialUnits)
        {
            m_Data = Data;
            m_FatherSlab = FatherSlab;
            m_RebarDirectionPoints = RebarDirectionPoints;
            m_PolygonPoints = PolygonPoints;
            m_ImperialUnits = ImperialUnits;
        }

        //-------------------Methods--------------------
        public bool CreateRebars(out ArrayList RebarGroups, out ArrayList UngroupedRebars)
        {
            // The return value is whatever the group conversion reports; both output lists start
            // empty and are replaced by that conversion.
            bool CreationSuccessful = false;
            bool SplitInParts = false;
            RebarGroups = new ArrayList();
            UngroupedRebars = new ArrayList();

            //Create basic rebar mesh
            RebarMesh RebarMesh;
            // The mesh must be inserted before its bar geometries can be read, both for the
            // turning test and for the conversion below.
            SetBasicRebarMesh(out RebarMesh);
            RebarMesh.Insert();
          
            //Check if rebars should be turned
            bool TurnRebars = RebarsShouldBeTurned(RebarMesh);
            
            //Turn from plane offset according to the depth location
            if (TurnRebars)
                SwapFromPlaneOffsetToRebarMesh(RebarMesh);

            //Convert mesh to single rebars
            ArrayList SingleRebars = new ArrayList();
            // Geometries are read after any offset swap has been applied with Modify, so they
            // already sit on the corrected side of the plane.
            ConvertMeshToSingleRebars(RebarMesh, SingleRebars, TurnRebars);
            // The mesh only serves to produce geometry; deleting it leaves the single rebars,
            // which are not yet inserted, as the only result.
            RebarMesh.Delete();
            
            //Join rebars in holes if needed
            if (m_Data.CutBars == 2)
            {
                // CutBars value 2 means the mesh was cut by the slab's cuts (see
                // SetBasicRebarMesh) and the pieces are rejoined across holes. The list is
                // replaced only when the joiner reports success.
                ArrayList JoinedRebars;
                JoinRebarsInHoles JoinRebarsInHoles = new JoinRebarsInHoles(this);
                if (JoinRebarsInHoles.JoinRebarsIfNeeded(SingleRebars, out JoinedRebars))
                    SingleRebars = JoinedRebars;
            }
            
            //Split rebars if needed
            if (m_Data.Splice == 1)
            {
                // SplitInParts is later passed to the group converter, so grouping knows the bars
                // may have been split.
                SplitInParts = true;
                SplitData SplitData = GetSplitData();
                ArrayList SplitRebars;
                SplitRebarsInPart SplitRebarsInPart = new SplitRebarsInPart(SplitData, SingleRebars);
                if (SplitRebarsInPart.SplitRebarsIfNeeded(out SplitRebars))
                    SingleRebars = SplitRebars;
            }
            
            //Convert single rebars to rebar groups
            RebarGroupConversionData RebarGroupConversionData = GetRebarGroupConversionData();
            // Grouping is the last step; its success flag becomes the method result even if
            // joining or splitting changed nothing.
            SingleRebarToRebarGroupConverter SingleRebarToRebarGroupConverter = new SingleRebarToRebarGroupConverter(RebarGroupConversionData,
                                                                                                                     SingleRebars);

            CreationSuccessful = SingleRebarToRebarGroupConverter.ConvertSingleRebarToRebarGroup(SplitInParts, out RebarGroups, 
                                                                                                 out UngroupedRebars);
            return CreationSuccessful;
        }
         
        /// <summary>
        /// Copies only the settings that the group converter needs.
        /// </summary>
        private RebarGroupConversionData GetRebarGroupConversionData()
        {
            RebarGroupConversionData RebarGroupConversionData = new RebarGroupConversionData();
            RebarGroupConversionData.FatherSlab = m_FatherSlab;
            RebarGroupConversionData.DepthLocation = m_Data.DepthLocation;
            RebarGroupConversionData.Spacing = m_Data.Spacing;
            RebarGroupConversionData.SpliceSection = m_Data.SpliceSection;
            return RebarGroupConversionData;
        }
        
        /// <summary>
        /// Mirrors the offset to the other side of the reference plane and pushes it a further half
        /// bar diameter away. For example, with a 12 mm bar an offset of -30 becomes 36 and an
        /// offset of 20 becomes -26. Modify applies the change to the inserted mesh so that
        /// regenerated geometries reflect it.
        /// </summary>
        private void SwapFromPlaneOffsetToRebarMesh(RebarMesh RebarMesh)
        {
            double NominalDiameter = GetNominalDiameter();
            
            if (RebarMesh.FromPlaneOffset < 0)
                RebarMesh.FromPlaneOffset = -RebarMesh.FromPlaneOffset +
                                            NominalDiameter / 2;
            else
                RebarMesh.FromPlaneOffset = -RebarMesh.FromPlaneOffset -
                                            NominalDiameter / 2;
            
            RebarMesh.Modify();
        }
        
        /// <summary>
        /// Takes the bars parallel to the mesh direction and builds a test figure from them. With
        /// two or more bars it uses the plane through both ends of the first bar and the start of
        /// the last bar; with one bar it uses the line through that bar's two ends. If that figure
        /// does not intersect the father solid, the bars lie outside the slab and must be flipped.
        /// With no father part or no usable bar, the result is false.
        /// </summary>
        private bool RebarsShouldBeTurned(RebarMesh RebarMesh)
        {
            bool TurnRebars = false;
            Part Father = RebarMesh.Father as Part;
            ArrayList DistributionBars = RebarMesh.GetRebarGeometries(false);
            ArrayList DistributionBarGeometries;
            Point Origin1 = null;
            Point Origin2 = null;
            Point Origin3 = null;
            ManageRebarsFromMesh(RebarMesh, DistributionBars, out DistributionBarGeometries);
            
            if (DistributionBarGeometries.Count > 1)
            {
                RebarGeometry DistributionBarGeometry1 = 
                    DistributionBarGeometries[0] as RebarGeometry;
                RebarGeometry DistributionBarGeometry2 =
                    DistributionBarGeometries[DistributionBarGeometries.Count - 1] as RebarGeometry;
                if (DistributionBarGeometry1 != null && DistributionBarGeometry2 != null)
                {
                    ArrayList Contour1 = DistributionBarGeometry1.GetPoints();
                    ArrayList Contour2 = DistributionBarGeometry2.GetPoints();
                    // ManageRebarsFromMesh keeps only two-point geometries, so indices 0 and 1
                    // exist here.
                    Origin1 = Contour1[0] as Point;
                    Origin2 = Contour1[1] as Point;
                    Origin3 = Contour2[0] as Point;
                }
            }
            else
            {
                if (DistributionBarGeometries.Count == 1)
                {
                    RebarGeometry DistributionBarGeometry =
                        DistributionBarGeometries[0] as RebarGeometry;
                    if (DistributionBarGeometry != null)
                    {
                        ArrayList Contour = DistributionBarGeometry.GetPoints();
                        Origin1 = Contour[0] as Point;
                        Origin2 = Contour[1] as Point;
                    }
                }
            }

            if (Father != null)
            {
                Solid FatherSolid = Father.GetSolid();
                if (Origin1 != null && Origin2 != null)
                {
                    ArrayList IntersectionPoints;
                    if (Origin3 != null)
                        IntersectionPoints = FatherSolid.Intersect(Origin1, Origin2, Origin3);
                    else
                        IntersectionPoints = FatherSolid.Intersect(Origin1, Origin2);
                    
                    if (IntersectionPoints.Count == 0)
                        TurnRebars = true; 
                }
            }
                
            return TurnRebars;
        }
        
        /// <summary>
        /// Copies the splitting settings used by SplitRebarsInPart.
        /// </summary>
        private SplitData GetSplitData()
        {
            SplitData SplitData = new SplitData();
            SplitData.DepthLocation = m_Data.DepthLocation;
            SplitData.MaxLength = m_Data.MaxLength;
            SplitData.SpliceSection = m_Data.SpliceSection;
            SplitData.SpliceSymmetry = m_Data.SpliceSymmetry;
            SplitData.SpliceOffset = m_Data.SpliceOffset;
            SplitData.MinSplitDistance = m_Data.MinSplitDistance;
            SplitData.SpliceType = m_Data.SpliceType;
            SplitData.LappingLength = m_Data.LappingLength;
            return SplitData;
        }

        /// <summary>
        /// Splices are created only when splicing was requested (Splice == 1), the same flag that
        /// made CreateRebars split the bars. Otherwise the result is false with an empty list.
        /// </summary>
        public bool CreateSplices(ArrayList RebarGroups, ArrayList UngroupedRebars, out ArrayList Splices)
        {
            bool SplicesCreated = false;
            Splices = new ArrayList();
            if (m_Data.Splice == 1)
            {
                SpliceData SpliceData = GetSpliceData();
                SpliceRebarsInPart SpliceRebarsInPart = new SpliceRebarsInPart(SpliceData);
                SplicesCreated = SpliceRebarsInPart.SpliceRebarsIfNeeded(RebarGroups, UngroupedRebars, out Splices);
            }
            return SplicesCreated;
        }
        
        /// <summary>
        /// Lapping length and splice type come from the user data; the spliced bars are placed on
        /// top of each other.
        /// </summary>
        private SpliceData GetSpliceData()
        {
            SpliceData SpliceData = new SpliceData();
            SpliceData.SpliceType = m_Data.SpliceType;
            SpliceData.LappingLength = m_Data.LappingLength;
            SpliceData.LappingLengthFactor = Double.NaN;
            SpliceData.BarPositions = RebarSplice.RebarSpliceBarPositionsEnum.SPLICE_BAR_POSITION_ON_TOP_OF_EACH_OTHER;
            return SpliceData;
        }

        /// <summary>
        /// The order of steps matters. The polygon must be assigned before
        /// SetCoverThicknessToRebarMesh, which reads RebarMesh.Polygon, and the direction points
        /// are set before spacing, which measures the polygon across that direction.
        /// </summary>
        private void SetBasicRebarMesh(out RebarMesh RebarMesh)
        {
            Polygon Polygon;
            GetPolygonToBeReinforced(out Polygon);
            
            RebarMesh = new RebarMesh();
            RebarMesh.MeshType = RebarMesh.RebarMeshTypeEnum.POLYGON_MESH;
            RebarMesh.Polygon = Polygon;
            RebarMesh.Father = m_FatherSlab;
            RebarMesh.NumberingSeries.Prefix = m_Data.Prefix;
            RebarMesh.NumberingSeries.StartNumber = m_Data.StartNo;
            RebarMesh.CatalogName = "Undefined";
            RebarMesh.Name = m_Data.Name;
            RebarMesh.LongitudinalSize = m_Data.Size;
            RebarMesh.CrossSize = "6";
            RebarMesh.Grade = m_Data.Grade;
            RebarMesh.Class = m_Data.Class;
            RebarMesh.RadiusValues.Add(m_Data.BendingRadius);
            SetCoverThicknessToRebarMesh(RebarMesh);
            SetFromPlaneOffsetToRebarMesh(RebarMesh);
            RebarMesh.StartPoint = (Point)m_RebarDirectionPoints[1];
            RebarMesh.EndPoint = (Point)m_RebarDirectionPoints[0];
            // CutBars 0 leaves the bars uncut by the slab's cuts; any other value cuts them, and
            // value 2 additionally rejoins them later.
            if (m_Data.CutBars == 0)
                RebarMesh.CutByFatherPartCuts = false;
            else
                RebarMesh.CutByFatherPartCuts = true;
            SetSpacingAndAdjustmentToRebarMesh(RebarMesh, Polygon);
        }
        
        /// <summary>
        /// Sets the offset from the slab reference plane from the depth location. For the top, with
        /// DepthValue 40 and a 12 mm bar, the offset is -40 + 6 = -34. For the bottom, with slab
        /// height 200, it is 40 - 200 + 18 = -142. Any other depth location prints an error and
        /// keeps 0.
        /// </summary>
        private void SetFromPlaneOffsetToRebarMesh(RebarMesh RebarMesh)
        {
            double NomDiameter = GetNominalDiameter();
            double ProfileHeight = GetSlabProfileHeight();
            
            RebarMesh.FromPlaneOffset = 0;
            
            if (m_Data.DepthLocation == 0)
            { //Top

                RebarMesh.FromPlaneOffset = -m_Data.DepthValue + .5 * NomDiameter;
            }
            else
            {
                if (m_Data.DepthLocation == 1)
                { //Bottom
                    RebarMesh.FromPlaneOffset = m_Data.DepthValue - ProfileHeight + 1.5 * NomDiameter;
                }
                else
                {
                    Console.WriteLine("Error");
                }
            }
            
            // For a whole-slab mesh, the offset is shifted by the slab's depth position. BEHIND
            // subtracts the depth offset, FRONT adds the offset plus the full height, and MIDDLE
            // adds the offset plus half the height.
            if (m_Data.Area == StructuresData.AreasToBeReinforced.WHOLE_SLAB && m_FatherSlab != null)
            {
                switch (m_FatherSlab.Position.Depth)
                {
                    case Position.DepthEnum.BEHIND:
                        RebarMesh.FromPlaneOffset -= m_FatherSlab.Position.DepthOffset;
                        break;
                    case Position.DepthEnum.FRONT:
                        RebarMesh.FromPlaneOffset += m_FatherSlab.Position.DepthOffset + ProfileHeight;
                        break;
                    case Position.DepthEnum.MIDDLE:
                        RebarMesh.FromPlaneOffset += m_FatherSlab.Position.DepthOffset + ProfileHeight / 2;
                        break;
                }
            }
            
            // A positive offset larger than 1.5 bar diameters is reduced by that amount. For
            // example, 50 with a 12 mm bar becomes 32; smaller offsets are left as they are.
            if (RebarMesh.FromPlaneOffset > 1.5 * NomDiameter)
            {
                RebarMesh.FromPlaneOffset -= 1.5 * NomDiameter;
                return;
            }
            
        }

        /// <summary>
        /// Reads the PROFILE.HEIGHT report property. If the property is absent the height stays 0,
        /// which removes the thickness term from the bottom, FRONT and MIDDLE offset formulas.
        /// </summary>
        private double GetSlabProfileHeight()
        {
            double ProfileHeight = 0;
            ArrayList PropertiesNames = new ArrayList();
            Hashtable PropertiesValues = new Hashtable(1);
            PropertiesNames.Add("PROFILE.HEIGHT");
            m_FatherSlab.GetDoubleReportProperties(PropertiesNames, ref PropertiesValues);
            if (PropertiesValues.ContainsKey(PropertiesNames[0]))
                ProfileHeight = (double)PropertiesValues[PropertiesNames[0]];            
            return ProfileHeight;
        }

        private double GetNominalDiameter()
        {
            double Diameter = 0;
            
            if (!m_ImperialUnits)
            {
                Diameter = Convert.ToDouble(m_Data.Size);
            }
            else
            {
                if (m_Data.Size.StartsWith("D"))
                {
                    string Value = m_Data.Size.Remove(0, 1);
                    Diameter = Convert.ToDouble(Value);
                }
                else
                {
                    if (m_Data.Size.StartsWith("#"))
                    {
                        string Value = m_Data.Size.Remove(0, 1);
                        Diameter = UnitConversion.ConvertFromCurrentUnitsToMm(Value) / 8;
                    }
                }
            }

            return Diameter;
        }
        
        private void SetCoverThicknessToRebarMesh(RebarMesh RebarMesh)
        {
            // Needs at least three polygon points to get a plane normal; with fewer, no cover
            // offsets are set at all.
            if (RebarMesh.Polygon.Points.Count > 2)
            {
                CoordinateSystem CS = m_FatherSlab.GetCoordinateSystem();
                Vector CrossVector1 = new Vector((Point)RebarMesh.Polygon.Points[1] - (Point)RebarMesh.Polygon.Points[0]);
                Vector CrossVector2 = new Vector((Point)RebarMesh.Polygon.Points[2] - (Point)RebarMesh.Polygon.Points[1]);
                // The normal comes from the first two edges, so its sign, and with it the side
                // each perpendicular below points to, follows the winding of the polygon.
                Vector PlaneNormal = CrossVector1.Cross(CrossVector2);
                RebarMesh.EndPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_IS_LEG_LENGTH;
                RebarMesh.StartPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_IS_LEG_LENGTH;
                for (int i = 0; i < RebarMesh.Polygon.Points.Count; i++)
                {
                    Vector RebarVector;
                    if (i == RebarMesh.Polygon.Points.Count - 1)
                        RebarVector = new Vector((Point)RebarMesh.Polygon.Points[0] - (Point)RebarMesh.Polygon.Points[i]);
                    else
                        RebarVector = new Vector((Point)RebarMesh.Polygon.Points[i + 1] - (Point)RebarMesh.Polygon.Points[i]); 
                    // This vector is perpendicular to the edge within the polygon plane; its
                    // direction relative to the slab axes decides which cover applies to the edge.
                    // For example, with normal +Z an edge running along +X gives +Y, which is 90°
                    // from X and 0° from Y, so the Top cover is used.
                    Vector CrossVector = PlaneNormal.Cross(RebarVector);
                    double AngleXRight = CS.AxisX.GetAngleBetween(CrossVector);
                    // Within 45° of the slab X axis, the edge takes the Right cover.
                    if (AngleXRight > -ANGLE_EPSILON && AngleXRight <= Math.PI/4)
                    {
                        RebarMesh.OnPlaneOffsets.Add(m_Data.Right);
                        continue;
                    }
                    // Between 45° and 135° from X, the Y axis decides. Within 45° of Y the edge
                    // takes the Top cover, and around 180° from Y it takes Bottom.
                    if (AngleXRight > Math.PI/4 && AngleXRight <= 3*Math.PI/4)
                    {
                        double AngleYTop = CS.AxisY.GetAngleBetween(CrossVector);
                        if (AngleYTop > -ANGLE_EPSILON && AngleYTop <= Math.PI/4)
                        {
                            RebarMesh.OnPlaneOffsets.Add(m_Data.Top);
                            continue;
                        }
                        if (AngleYTop > 3*Math.PI/4 && AngleYTop <= 5*Math.PI/4)
                        {
                            RebarMesh.OnPlaneOffsets.Add(m_Data.Bottom);
                            continue;
                        }
                    }
                    // GetAngleBetween returns at most π, so this range covers 135° to 180° from X,
                    // which takes the Left cover. An edge that matches no range adds no offset for
                    // itself.
                    if (AngleXRight > 3*Math.PI/4 && AngleXRight <= 5*Math.PI/4)
                    {
                        RebarMesh.OnPlaneOffsets.Add(m_Data.Left);
                        continue;
                    }
                }
                // The cover for openings is appended after one offset per matched polygon edge.
                RebarMesh.OnPlaneOffsets.Add(m_Data.CoverOpenings);
            } 
        }
        
        /// <summary>
        /// Fills in bar spacing and the first-bar overhang. The first bar always starts at half a
        /// diameter, and the adjustment modes may replace that value.
        /// </summary>
        private void SetSpacingAndAdjustmentToRebarMesh(RebarMesh RebarMesh, Polygon Polygon)
        {
            double NomDiameter = GetNominalDiameter();
            
            //Bar diameter half overhang in first rebar
            RebarMesh.LeftOverhangCross = NomDiameter / 2;
      
            if (m_Data.SpacingMethod == 0)
            { //Spacing
                // Without adjustment, the spacing is recomputed so the bars fill the clear width
                // exactly. For example, a clear width of 1012 minus a 12 mm bar gives 1000. With a
                // spacing of 150 this is ceil(6.67) = 7 spaces, so 1000 / 7 = 142.86.
                if (m_Data.Adjustment == 0)
                {   //No adjustment
                    double CrossTotalLengthWithoutCoverThinkness;
                    if (GetCrossTotalLengthWithoutCoverThinkness(Polygon, out CrossTotalLengthWithoutCoverThinkness))
                    {
                        double RealTotalLength = CrossTotalLengthWithoutCoverThinkness - NomDiameter;
                        int RealBarSpacesBetweenRebars = (int)Math.Ceiling(RealTotalLength / m_Data.Spacing);
                        double RealSpacing = RealTotalLength / RealBarSpacesBetweenRebars;
                        RebarMesh.LongitudinalDistances.Add(RealSpacing);
                    }
                }
                else
                {   //Adjustment
                    // With adjustment, the requested spacing is kept and only the leftover cross
                    // length is placed. Left keeps the half-diameter overhang, Right pushes the
                    // whole remainder to the left side, and Center or any unknown value splits it.
                    RebarMesh.LongitudinalDistances.Add(m_Data.Spacing);
                    switch (m_Data.Adjustment)
                    {
                        case 1:     //Left
                            RebarMesh.LeftOverhangCross = NomDiameter / 2;
                            break;
                        case 2:     //Right
                            double RemainingCross;
                            if (GetTotalOverhangCross(Polygon, out RemainingCross))
                                RebarMesh.LeftOverhangCross = RemainingCross - NomDiameter / 2;
                            break;
                        case 3:     //Center
                            SetRebarMeshToCenterPlace(RebarMesh, Polygon);
                            break;
                        default:    //Center
                            SetRebarMeshToCenterPlace(RebarMesh, Polygon);
                            break;
                    }
                }
            }
            else
            {   //Number of bars
                // Number of bars spreads them over the clear width minus one diameter. For
                // example, 1000 / (5 - 1) = 250, and one bar gives a spacing of half the width. A
                // count of zero or less throws, and any other spacing method adds no distance.
                if (m_Data.SpacingMethod == 1)
                {
                    double Spacing = 0;
                    double CrossTotalLengthWithoutCoverThinkness;
                    if (GetCrossTotalLengthWithoutCoverThinkness(Polygon, out CrossTotalLengthWithoutCoverThinkness))
                    {
                        double RealTotalLength = CrossTotalLengthWithoutCoverThinkness - NomDiameter;
                        if (m_Data.NoBars > 1)
                            Spacing = RealTotalLength / (m_Data.NoBars - 1);
                        else
                            if (m_Data.NoBars == 1)
                                Spacing = RealTotalLength/2;
                            else
                                throw new Exception("Please input a number of bars greater than 0.");
                        RebarMesh.LongitudinalDistances.Add(Spacing);
                    }
                }
            }

            // Longitudinal bars use one repeated distance, with the cross bars placed above them
            // and a single cross distance of 100000.
            RebarMesh.LongitudinalSpacingMethod = RebarMesh.RebarMeshSpacingMethodEnum.SPACING_TYPE_SAME_DISTANCE;
            RebarMesh.CrossBarLocation = RebarMesh.RebarMeshCrossBarLocationEnum.LOCATION_TYPE_ABOVE;
            RebarMesh.CrossDistances.Add(100000.0);
        }
        
        /// <summary>
        /// Halves the leftover after whole spacings, corrected by the difference between the two
        /// side covers. For example, a leftover of 80 with covers 40 and 30 gives (80 - 10) / 2 =
        /// 35. If the result is below half a bar diameter, one spacing is added so that the first
        /// bar stays inside the slab.
        /// </summary>
        private void SetRebarMeshToCenterPlace(RebarMesh RebarMesh, Polygon Polygon)
        {
            double TotalOverhang;
            if (GetTotalOverhangCross(Polygon, out TotalOverhang))
            {
                double LeftCover;
                double RightCover;
                GetSideCoverThinknesses(out LeftCover, out RightCover);
                double Overhang = (TotalOverhang - (LeftCover - RightCover))/2;
                if (Overhang < (GetNominalDiameter()/2))
                {
                    Overhang += m_Data.Spacing;
                }
                RebarMesh.LeftOverhangCross = Overhang;
            }   
        }
        
        /// <summary>
        /// The direction runs from point 0 to point 1. A direction parallel to the slab X axis has
        /// its sides along Y, so the Top and Bottom covers apply, in an order that depends on the
        /// sign. Any other direction, oblique ones included, uses Left and Right according to the
        /// sign of its dot product with Y.
        /// </summary>
        private void GetSideCoverThinknesses(out double LeftCover, out double RightCover)
        {
            Vector Vector = new Vector((Point)m_RebarDirectionPoints[1] - (Point)m_RebarDirectionPoints[0]);
            CoordinateSystem CS = m_FatherSlab.GetCoordinateSystem(); 
            if (Parallel.VectorToVector(CS.AxisX, Vector))
            {
                if (Vector.Dot(CS.AxisX) > 0) 
                {
                    LeftCover = m_Data.Top;
                    RightCover = m_Data.Bottom;
                }
                else
                {
                    LeftCover = m_Data.Bottom;
                    RightCover = m_Data.Top;
                }
            }
            else
            {
                if (Vector.Dot(CS.AxisY) > 0)
                {
                    LeftCover = m_Data.Left;
                    RightCover = m_Data.Right;
                }
                else
                {
                    LeftCover = m_Data.Right;
                    RightCover = m_Data.Left;
                }
            }
        }
        
        /// <summary>
        /// Returns the length left over after as many whole spacings as fit. For example, a clear
        /// width of 1000 with a spacing of 150 gives floor(6.67) = 6, and 1000 - 900 = 100.
        /// </summary>
        private bool GetTotalOverhangCross(Polygon Polygon, out double TotalOverhang)
        {
            bool Success = false;
            TotalOverhang = 0;
            double CrossTotalLengthWithoutCoverThinkness;
            if (GetCrossTotalLengthWithoutCoverThinkness(Polygon, out CrossTotalLengthWithoutCoverThinkness))
            {
                int NoTotalBars =(int)Math.Floor(CrossTotalLengthWithoutCoverThinkness/m_Data.Spacing);
                TotalOverhang =CrossTotalLengthWithoutCoverThinkness-NoTotalBars*m_Data.Spacing;
                Success = true;
            }
            return Success;
        }
        
        /// <summary>
        /// Measures the polygon's width across the bar direction, minus the side covers. The
        /// direction line is projected into the polygon plane, and the perpendicular distance from
        /// each vertex to that line is compared.
        /// </summary>
        private bool GetCrossTotalLengthWithoutCoverThinkness(Polygon Polygon, out double TotalLength)
        {
            bool Success = false;
            double Cross1 = 0;
            double Cross2 = double.MaxValue;
            double LeftCover, RightCover;
            Vector Vector = null;
            bool FirstCrossDetermined = false;
            TotalLength = 0;
            
            if (Polygon.Points.Count > 2)
            {
                GeometricPlane PolygonPlane = new GeometricPlane((Point)Polygon.Points[0], 
                                                                 new Vector((Point)Polygon.Points[1] - (Point)Polygon.Points[0]),
                                                                 new Vector((Point)Polygon.Points[2] - (Point)Polygon.Points[0]));
                Line Line = new Line((Point)m_RebarDirectionPoints[1], (Point)m_RebarDirectionPoints[0]);
                Line ProjectedLine = Projection.LineToPlane(Line, PolygonPlane);
                
                foreach (Point EndPoint in Polygon.Points)
                {
                    Point CrossPoint = Projection.PointToLine(EndPoint, ProjectedLine);
                    Vector CrossingVector = new Vector(EndPoint - CrossPoint);
                    double Distance = Tekla.Structures.Geometry3d.Distance.PointToPoint(EndPoint, CrossPoint);

                    // Cross1 tracks the farthest vertex on the side fixed by the first vertex that
                    // lies off the line.
                    if (Distance > Cross1 && ((Vector == null) || Vector.Dot(CrossingVector) > 0))
                    {
                        Cross1 = Distance;
                        Vector = CrossingVector;
                    }

                    // Until a vertex is found on the opposite side, Cross2 holds the smallest
                    // distance on the first side; vertices on the line count as that side. Once an
                    // opposite vertex appears, Cross2 switches to the farthest distance on the
                    // opposite side.
                    if ((!FirstCrossDetermined && (Distance < Cross2) && (Vector == null || Vector.Dot(CrossingVector) >= 0)) ||
                        (Vector != null && (!FirstCrossDetermined || (Distance > Cross2)) && Vector.Dot(CrossingVector) < 0))
                    {
                        Cross2 = Distance;
                        if (Vector != null && Vector.Dot(CrossingVector) < 0) 
                            FirstCrossDetermined = true;
                    }
                }
            
                // A polygon that straddles the line spans both distances added together, for
                // example 500 + 500 = 1000. Otherwise it spans from the nearest to the farthest
                // vertex, for example 1000 - 0.
                if (FirstCrossDetermined)
                    TotalLength = Cross1 + Cross2;
                else
                    TotalLength = Cross1 - Cross2;
              
                GetSideCoverThinknesses(out LeftCover, out RightCover);
                TotalLength = TotalLength - LeftCover - RightCover;
                Success = true;
            }
            return Success;
        }
        
        /// <summary>
        /// Turns each mesh bar parallel to the mesh direction into a single rebar built from a
        /// common template.
        /// </summary>
        private void ConvertMeshToSingleRebars(RebarMesh RebarMesh, ArrayList SingleRebars, bool TurnRebars)
        {
            ArrayList DistributionBars = RebarMesh.GetRebarGeometries(false);
            ArrayList DistributionBarGeometries = null;
            ManageRebarsFromMesh(RebarMesh, DistributionBars, out DistributionBarGeometries);
            
            SingleRebar OriginalRebar = GetOriginalRebar();
            
            //Convert rebar geometries to single rebars
            CreateSingleRebar CreateSingleRebar = new CreateSingleRebar(OriginalRebar);
            foreach (RebarGeometry Distribution in DistributionBarGeometries)
            {
                ArrayList Contour = Distribution.GetPoints();
                // Because == binds tighter than ^, the contour is reversed exactly when one, but
                // not both, of "bottom layer" and "turned" holds.
                if (m_Data.DepthLocation == 1 ^ TurnRebars)
                    Contour.Reverse();  //Bottom xor turned: reverse contour order
                 
                SingleRebar SingleRebar = CreateSingleRebar.GetSingleRebar(Contour);

                if (SingleRebar != null)
                {
                    // Hooks are swapped exactly when one of "top layer" and "turned" holds. So for
                    // top or bottom depths, each bar gets either a reversed contour or swapped
                    // hooks, never both.
                    if (m_Data.DepthLocation == 0 ^ TurnRebars)
                    {
                        //Prepare rebar to be added in the SingleRebars arraylist
                        SingleRebarToRebarGroupConverter.SwapStartHookWithEndHook(ref SingleRebar);
                    }
                    SingleRebars.Add(SingleRebar);
                }
            }
        }

        /// <summary>
        /// Builds the template that every converted bar copies its properties from. Hook values 0
        /// to 4 select the hook shape, only the custom hook takes its angle, radius and length from
        /// the data, and unknown values give no hook.
        /// </summary>
        private SingleRebar GetOriginalRebar()
        {
            SingleRebar SingleRebar = new SingleRebar();
            SingleRebar.Father = m_FatherSlab;
            SingleRebar.NumberingSeries.Prefix = m_Data.Prefix;
            SingleRebar.NumberingSeries.StartNumber = m_Data.StartNo;
            SingleRebar.Name = m_Data.Name;
            SingleRebar.Size = m_Data.Size;
            SingleRebar.Grade = m_Data.Grade;
            SingleRebar.Class = m_Data.Class;
            SingleRebar.RadiusValues.Add(m_Data.BendingRadius);
            switch (m_Data.StartHook)
            {
                case 0:
                    SingleRebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                    break;
                case 1:
                    SingleRebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.HOOK_90_DEGREES;
                    break;
                case 2:
                    SingleRebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.HOOK_135_DEGREES;
                    break;
                case 3:
                    SingleRebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.HOOK_180_DEGREES;
                    break;
                case 4:
                    SingleRebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.CUSTOM_HOOK;
                    SingleRebar.StartHook.Angle = m_Data.StartAngle;
                    SingleRebar.StartHook.Radius = m_Data.StartRadius;
                    SingleRebar.StartHook.Length = m_Data.StartLength;
                    break;
                default:
                    SingleRebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                    break;
            }
            
            switch (m_Data.EndHook)
            {
                case 0:
                    SingleRebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                    break;
                case 1:
                    SingleRebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.HOOK_90_DEGREES;
                    break;
                case 2:
                    SingleRebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.HOOK_135_DEGREES;
                    break;
                case 3:
                    SingleRebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.HOOK_180_DEGREES;
                    break;
                case 4:
                    SingleRebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.CUSTOM_HOOK;
                    SingleRebar.EndHook.Angle = m_Data.EndAngle;
                    SingleRebar.EndHook.Radius = m_Data.EndRadius;
                    SingleRebar.EndHook.Length = m_Data.EndLength;
                    break;
                default:
                    SingleRebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                    break;   
            }
            
            return SingleRebar;
        }



        /// <summary>
        /// Keeps only straight two-point geometries parallel to the mesh start-to-end direction, so
        /// cross bars and bent bars are dropped. A null input gives an empty list.
        /// </summary>
        private void ManageRebarsFromMesh(RebarMesh RebarMesh, ArrayList Geometries, out ArrayList ManagedGeometries)
        {
            ManagedGeometries = new ArrayList();
            LineSegment RebarMeshVector = new LineSegment(RebarMesh.EndPoint, RebarMesh.StartPoint);
            
            if (Geometries != null)
            {
                foreach (RebarGeometry Geometry in Geometries)
                {
                    ArrayList GeometryPoints = Geometry.GetPoints();
                    LineSegment GeometryVector = new LineSegment((Point)GeometryPoints[1], (Point)GeometryPoints[0]);
                    
                    if (GeometryPoints.Count == 2 && 
                        Parallel.LineSegmentToLineSegment(RebarMeshVector, GeometryVector,
                                                          ANGLE_EPSILON))
                    {
                        ManagedGeometries.Add(Geometry);       
                    }
                }

                // When one bar is requested but three remain, the middle one is kept. Removing
                // index 0 turns [a, b, c] into [b, c], and removing index 1 then leaves [b].
                if (m_Data.NoBars == 1 && ManagedGeometries.Count == 3)
                {
                    ManagedGeometries.RemoveAt(0);
                    ManagedGeometries.RemoveAt(1);
                }
            }
        }
        
        /// <summary>
        /// A whole-slab area copies the slab contour points, and selected contours copy the picked
        /// points. Any other case, including a whole slab with no father slab, yields an empty
        /// polygon.
        /// </summary>
        private void GetPolygonToBeReinforced(out Polygon RebarPolygon)
        {
            RebarPolygon = new Polygon();
            
            if (m_Data.Area == StructuresData.AreasToBeReinforced.WHOLE_SLAB && m_FatherSlab != null)
            {
                for (int i = 0; i < m_FatherSlab.Contour.ContourPoints.Count; i++)
                    RebarPolygon.Points.Add(m_FatherSlab.Contour.ContourPoints[i]);
            }
            else
                if (m_Data.Area == StructuresData.AreasToBeReinforced.CONTOURS_SELECTED)
                {
                    foreach (Point RebarDefPoint in m_PolygonPoints)
                        RebarPolygon.Points.Add(RebarDefPoint);
                }
        }
    } 
}
