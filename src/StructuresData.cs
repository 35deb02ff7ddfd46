/*
 * Holds the plugin's attributes, each bound through StructuresField to a dialog attribute of the
 * same name. SlabReinforcementMain receives an instance, fills unset entries with defaults and
 * passes it on to CreateReinforcementInSlab.
 */
namespace SlabReinforcementTool
{
    using Tekla.Structures.Plugins;

    public class StructuresData
    {
        /// <summary>
        /// Constants for the Area field: WHOLE_SLAB reinforces the whole slab, while
        /// CONTOURS_SELECTED also makes DefineInput ask for a polygon.
        /// </summary>
        public static class AreasToBeReinforced
        {
            public const int WHOLE_SLAB = 0;
            public const int CONTOURS_SELECTED = 1;
        }

        #region Fields

        [StructuresField("Prefix")]
        public string Prefix;

        [StructuresField("StartNo")]
        public int StartNo;

        [StructuresField("Name")]
        public string Name;

        [StructuresField("Size")]
        public string Size;

        [StructuresField("Grade")]
        public string Grade;

        [StructuresField("BendingRadius")]
        public double BendingRadius;

        [StructuresField("Class")]
        public int Class;

        [StructuresField("Top")]
        public double Top;

        [StructuresField("Bottom")]
        public double Bottom;

        [StructuresField("Left")]
        public double Left;

        [StructuresField("Right")]
        public double Right;

        /// <summary>
        /// Integer switch; only the value 1 is tested, and it triggers the hook swap on joined
        /// bars.
        /// </summary>
        [StructuresField("DepthLocation")]
        public int DepthLocation;

        [StructuresField("DepthValue")]
        public double DepthValue;

        [StructuresField("SpacingMethod")]
        public int SpacingMethod;

        [StructuresField("NoBars")]
        public int NoBars;

        [StructuresField("Spacing")]
        public double Spacing;

        [StructuresField("Adjustment")]
        public int Adjustment;

        [StructuresField("Area")]
        public int Area;

        [StructuresField("StartHook")]
        public int StartHook;

        [StructuresField("StartAngle")]
        public double StartAngle;

        [StructuresField("StartRadius")]
        public double StartRadius;

        [StructuresField("StartLength")]
        public double StartLength;

        [StructuresField("EndHook")]
        public int EndHook;

        [StructuresField("EndAngle")]
        public double EndAngle;

        [StructuresField("EndRadius")]
        public double EndRadius;

        [StructuresField("EndLength")]
        public double EndLength;

        /// <summary>
        /// Only the value 1 makes Run create and insert splices after the rebars.
        /// </summary>
        [StructuresField("Splice")]
        public int Splice;

        [StructuresField("MaxLength")]
        public double MaxLength;

        [StructuresField("SpliceSection")]
        public int SpliceSection;

        [StructuresField("SpliceSymmetry")]
        public int SpliceSymmetry;

        [StructuresField("SpliceOffset")]
        public double SpliceOffset;

        [StructuresField("MinSplitDistance")]
        public double MinSplitDistance;

        [StructuresField("SpliceType")]
        public int SpliceType;

        [StructuresField("LappingLength")]
        public double LappingLength;

        [StructuresField("CutBars")]
        public int CutBars;

        /// <summary>
        /// MaxOpening plus twice CoverOpenings is the largest gap across which collinear bars are
        /// joined.
        /// </summary>
        [StructuresField("MaxOpening")]
        public double MaxOpening;

        [StructuresField("CoverOpenings")]
        public double CoverOpenings;

        #endregion
    }
}
