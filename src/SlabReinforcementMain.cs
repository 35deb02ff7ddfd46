/*
 * Builds slab reinforcement as a Tekla plugin in two stages that must run in order. DefineInput
 * asks the user for a slab, two points giving the bar direction and, only when the area setting is
 * CONTOURS_SELECTED, a polygon, and stores them in that fixed order. Run reads them back by the
 * same positions and fills unset attributes with unit-dependent defaults. It then hands everything
 * to CreateReinforcementInSlab, inserts the resulting rebar groups and single rebars, and
 * optionally adds splices. The attribute object m_Data is shared by both stages and is changed in
 * place by the defaulting step.
 */
namespace SlabReinforcementTool
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Collections;

    using Tekla.Structures.Plugins;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;
    using Tekla.Structures.Model.UI;
    using Tekla.Structures.Concrete;
    using TSMath = Tekla.Structures.Geometry3d;

    /// <summary>
    /// Registers the plugin name, binds it to its dialog class and marks it as depending on the
    /// geometry of its input objects.
    /// </summary>
    [Plugin("SlabReinforcementTool")]
    [PluginUserInterface("SlabReinforcementTool.UserInterface")]
    [InputObjectDependency(PluginBase.InputObjectDependency.GEOMETRICALLY_DEPENDENT)]
    public class SlabReinforcementMain : PluginBase
    {
        /// <summary>
        /// Attribute values received through the constructor; ManageDataDefaultValues overwrites
        /// unset entries, so later code sees the filled values.
        /// </summary>
        private StructuresData m_Data = null;
        /// <summary>
        /// Static, so one Model connection is created lazily by the first Run and reused by every
        /// later instance.
        /// </summary>
        private static Model m_Model = null;
        /// <summary>
        /// Recomputed at the start of each Run from the XS_IMPERIAL advanced option and used to
        /// choose the default set.
        /// </summary>
        private bool m_ImperialUnits = false;

        public SlabReinforcementMain(StructuresData Data)
        {
            m_Data = Data;
        }

        public override List<InputDefinition> DefineInput()
        {
            Picker picker = new Picker();
            List<InputDefinition> definition = new List<InputDefinition>();

            ModelObject structure =
               picker.PickObject(Picker.PickObjectEnum.PICK_ONE_PART, "Choose slab to reinforce");
            
            // Create an InputDefinition for the contourPlate.
            InputDefinition slab = new InputDefinition(structure.Identifier);

            // Add the selected object's id to the definition.
            definition.Add(slab);

            Picker localAxisPicker = new Picker();
            // The two points are stored as the second input; Run reads them as the reinforcement
            // path and passes them to CreateReinforcementInSlab.
            ArrayList localAxisPositions = localAxisPicker.PickPoints(Picker.PickPointEnum.PICK_TWO_POINTS,
                                                                      "Pick two points to indicate the longitudinal direction");

            InputDefinition localAxisPoints = new InputDefinition(localAxisPositions);
            definition.Add(localAxisPoints);

            // The polygon input exists only in contour mode, so the input list has either two or
            // three entries.
            if (m_Data.Area == StructuresData.AreasToBeReinforced.CONTOURS_SELECTED)
            {
                Picker reinforcementsPositions = new Picker();
                ArrayList polyPositions = reinforcementsPositions.PickPoints(Picker.PickPointEnum.PICK_POLYGON,
                                                                           "Pick polygon to be reinforced");

                InputDefinition definitionPoints = new InputDefinition(polyPositions);
                definition.Add(definitionPoints);
            }

            return definition;
        }

        /// <summary>
        /// Returns true only if rebar creation succeeded and every insert reported success. Any
        /// exception is caught and logged, leaving the result false.
        /// </summary>
        public override bool Run(List<InputDefinition> input)
        {
            ArrayList FreeLineSplices = null;
            bool success = false;

            try
            {
                if (m_Model == null)
                    m_Model = new Model();

                string value = "";
                // Only the exact string "1" switches to imperial; an empty or any other value
                // keeps metric defaults.
                m_Model.GetAdvancedOption("XS_IMPERIAL", ref value);
                m_ImperialUnits = false;

                if (value.Equals("1"))
                    m_ImperialUnits = true;

                ContourPlate slab = new ContourPlate();

                ArrayList reinforcementPath = new ArrayList();
                ArrayList areaPath = new ArrayList();

                // Get picked contourPlate.
                Tekla.Structures.Identifier CPId = input[0].GetInput() as Tekla.Structures.Identifier;
                // The cast gives null if the picked part is not a ContourPlate; that value is
                // passed on unchanged.
                slab = m_Model.SelectModelObject(CPId) as ContourPlate;

                // Get picked point list.
                reinforcementPath = input[1].GetInput() as ArrayList;

                // Checking the count as well as the mode avoids indexing a third input that was
                // never picked; otherwise areaPath stays an empty list.
                if (m_Data.Area == StructuresData.AreasToBeReinforced.CONTOURS_SELECTED && input.Count == 3)
                {
                    areaPath = input[2].GetInput() as ArrayList;
                }

                // Manage the main data default values.
                ManageDataDefaultValues();
                
                // Create reinforcement object.
                CreateReinforcementInSlab Reinforcement =
                    new CreateReinforcementInSlab(m_Data, slab, reinforcementPath, areaPath, m_ImperialUnits);

                // Create rebars.
                ArrayList RebarsGroups = null;
                ArrayList UngroupedRebars = null;
                // If creation fails, nothing is inserted and Run returns false.
                if (Reinforcement.CreateRebars(out RebarsGroups, out UngroupedRebars))
                {
                    // Insert rebars.
                    success = InsertRebars(RebarsGroups, UngroupedRebars);

                    // Create couplers if the function was activated.
                    // Must be created right after the rebars.
                    if (m_Data.Splice == 1 && Reinforcement.CreateSplices(RebarsGroups, UngroupedRebars, out FreeLineSplices))
                    {
                        // Each coupler result is AND-ed in, so one failed splice makes Run return
                        // false even though the rebars and the other splices were inserted. When
                        // CreateSplices returns false, the result from InsertRebars stands.
                        foreach (RebarSplice coupler in FreeLineSplices)
                            success &= coupler.Insert();
                    }
                }
            }

            catch (Exception error)
            {
                // The error goes only to debug output; the caller sees just the false result.
                Debug.WriteLine("Exception: " + error);
            }

            return success;
        }

        /// <summary>
        /// Tries every insert even after a failure and AND-s the results, so empty lists yield true
        /// and a single failure yields false.
        /// </summary>
        private bool InsertRebars(ArrayList RebarsGroups, ArrayList UngroupedRebars)
        {
            bool success = true;

            // Insert the grouped rebar.
            foreach (RebarGroup rebarGroup in RebarsGroups)
                success &= rebarGroup.Insert();

            // Insert the ungrouped rebar.
            foreach (SingleRebar singleRebar in UngroupedRebars)
                success &= singleRebar.Insert();

            return success;
        }

        /// <summary>
        /// Replaces only the attributes that IsDefaultValue reports as unset and keeps any
        /// user-entered value. For example, a Spacing left unset becomes 1000.0 in metric mode or
        /// 914.4 in imperial mode.
        /// </summary>
        private void ManageDataDefaultValues()
        {
            if (!m_ImperialUnits) // Metric units.
            {
                if (IsDefaultValue(m_Data.Prefix))
                    m_Data.Prefix = "";

                if (IsDefaultValue(m_Data.StartNo))
                    m_Data.StartNo = 1;

                if (IsDefaultValue(m_Data.Name))
                    m_Data.Name = "REBAR";

                if (IsDefaultValue(m_Data.Size))
                    m_Data.Size = "12";

                if (IsDefaultValue(m_Data.Grade))
                    m_Data.Grade = "Undefined";

                if (IsDefaultValue(m_Data.BendingRadius))
                    m_Data.BendingRadius = 144;

                if (IsDefaultValue(m_Data.Class))
                    m_Data.Class = 3;

                if (IsDefaultValue(m_Data.Top))
                    m_Data.Top = 25;

                if (IsDefaultValue(m_Data.Bottom))
                    m_Data.Bottom = 25;

                if (IsDefaultValue(m_Data.Right))
                    m_Data.Right = 25;

                if (IsDefaultValue(m_Data.Left))
                    m_Data.Left = 25;

                // DepthLocation 1 makes JoinTwoLineRebars swap start and end hooks; 0 leaves them
                // as created.
                if (IsDefaultValue(m_Data.DepthLocation))
                    m_Data.DepthLocation = 0;

                if (IsDefaultValue(m_Data.DepthValue))
                    m_Data.DepthValue = 25;

                if (IsDefaultValue(m_Data.SpacingMethod))
                    m_Data.SpacingMethod = 0;

                if (IsDefaultValue(m_Data.NoBars))
                    m_Data.NoBars = 10;

                if (IsDefaultValue(m_Data.Spacing))
                    m_Data.Spacing = 1000.0;

                if (IsDefaultValue(m_Data.Adjustment))
                    m_Data.Adjustment = 0;

                if (IsDefaultValue(m_Data.Area))
                    m_Data.Area = StructuresData.AreasToBeReinforced.WHOLE_SLAB;

                if (IsDefaultValue(m_Data.StartHook))
                    m_Data.StartHook = 0;

                if (IsDefaultValue(m_Data.StartAngle))
                    m_Data.StartAngle = 90;

                if (IsDefaultValue(m_Data.StartRadius))
                    m_Data.StartRadius = 30.0;

                if (IsDefaultValue(m_Data.StartLength))
                    m_Data.StartLength = 50.0;

                if (IsDefaultValue(m_Data.EndHook))
                    m_Data.EndHook = 0;

                if (IsDefaultValue(m_Data.EndAngle))
                    m_Data.EndAngle = 90;

                if (IsDefaultValue(m_Data.EndRadius))
                    m_Data.EndRadius = 30.0;

                if (IsDefaultValue(m_Data.EndLength))
                    m_Data.EndLength = 50.0;

                if (IsDefaultValue(m_Data.Splice))
                    m_Data.Splice = 0;

                if (IsDefaultValue(m_Data.MaxLength))
                    m_Data.MaxLength = 10000.0;

                if (IsDefaultValue(m_Data.SpliceSection))
                    m_Data.SpliceSection = 0;

                if (IsDefaultValue(m_Data.SpliceSymmetry))
                    m_Data.SpliceSymmetry = 0;

                if (IsDefaultValue(m_Data.SpliceOffset))
                    m_Data.SpliceOffset = 0.0;

                if (IsDefaultValue(m_Data.SpliceType))
                    m_Data.SpliceType = 0;

                if (IsDefaultValue(m_Data.LappingLength))
                    m_Data.LappingLength = 200.0;

                if (IsDefaultValue(m_Data.CutBars))
                    m_Data.CutBars = 0;

                // Together with CoverOpenings this sets the gap limit for joining bars across
                // holes: 200 + 2 × 25 = 250, so collinear bars whose gap is under 249.9 are merged
                // into one bar.
                if (IsDefaultValue(m_Data.MaxOpening))
                    m_Data.MaxOpening = 200.0;

                if (IsDefaultValue(m_Data.CoverOpenings))
                    m_Data.CoverOpenings = 25.0;
            }

            else // Imperial inch-based units.
            {
                // Imperial mode differs from metric in prefix, size, grade, class and all lengths;
                // the numbering, angle and switch defaults are the same.
                if (IsDefaultValue(m_Data.Prefix))
                    m_Data.Prefix = "R";

                if (IsDefaultValue(m_Data.StartNo))
                    m_Data.StartNo = 1;

                if (IsDefaultValue(m_Data.Name))
                    m_Data.Name = "REBAR";

                if (IsDefaultValue(m_Data.Size))
                    m_Data.Size = "#4";

                if (IsDefaultValue(m_Data.Grade))
                    m_Data.Grade = "A615-60";

                if (IsDefaultValue(m_Data.BendingRadius))
                    m_Data.BendingRadius = 38.1;

                if (IsDefaultValue(m_Data.Class))
                    m_Data.Class = 201;

                if (IsDefaultValue(m_Data.Top))
                    m_Data.Top = 25.4;

                if (IsDefaultValue(m_Data.Bottom))
                    m_Data.Bottom = 25.4;

                if (IsDefaultValue(m_Data.Right))
                    m_Data.Right = 25.4;

                if (IsDefaultValue(m_Data.Left))
                    m_Data.Left = 25.4;

                if (IsDefaultValue(m_Data.DepthLocation))
                    m_Data.DepthLocation = 0;

                if (IsDefaultValue(m_Data.DepthValue))
                    m_Data.DepthValue = 25.4;

                if (IsDefaultValue(m_Data.SpacingMethod))
                    m_Data.SpacingMethod = 0;

                if (IsDefaultValue(m_Data.NoBars))
                    m_Data.NoBars = 10;

                if (IsDefaultValue(m_Data.Spacing))
                    m_Data.Spacing = 914.4;

                if (IsDefaultValue(m_Data.Adjustment))
                    m_Data.Adjustment = 0;

                if (IsDefaultValue(m_Data.Area))
                    m_Data.Area = StructuresData.AreasToBeReinforced.WHOLE_SLAB;

                if (IsDefaultValue(m_Data.StartHook))
                    m_Data.StartHook = 0;

                if (IsDefaultValue(m_Data.StartAngle))
                    m_Data.StartAngle = 90;

                if (IsDefaultValue(m_Data.StartRadius))
                    m_Data.StartRadius = 38.1;

                if (IsDefaultValue(m_Data.StartLength))
                    m_Data.StartLength = 76.2;

                if (IsDefaultValue(m_Data.EndHook))
                    m_Data.EndHook = 0;

                if (IsDefaultValue(m_Data.EndAngle))
                    m_Data.EndAngle = 90;

                if (IsDefaultValue(m_Data.EndRadius))
                    m_Data.EndRadius = 38.1;

                if (IsDefaultValue(m_Data.EndLength))
                    m_Data.EndLength = 76.2;

                if (IsDefaultValue(m_Data.Splice))
                    m_Data.Splice = 0;

                if (IsDefaultValue(m_Data.MaxLength))
                    m_Data.MaxLength = 9144.0;

                if (IsDefaultValue(m_Data.SpliceSection))
                    m_Data.SpliceSection = 0;

                if (IsDefaultValue(m_Data.SpliceSymmetry))
                    m_Data.SpliceSymmetry = 0;

                if (IsDefaultValue(m_Data.SpliceOffset))
                    m_Data.SpliceOffset = 0.0;

                if (IsDefaultValue(m_Data.SpliceType))
                    m_Data.SpliceType = 0;

                if (IsDefaultValue(m_Data.LappingLength))
                    m_Data.LappingLength = 203.2;

                if (IsDefaultValue(m_Data.CutBars))
                    m_Data.CutBars = 0;

                if (IsDefaultValue(m_Data.MaxOpening))
                    m_Data.MaxOpening = 203.2;

                if (IsDefaultValue(m_Data.CoverOpenings))
                    m_Data.CoverOpenings = 25.4;
            }
        }
    }
}
