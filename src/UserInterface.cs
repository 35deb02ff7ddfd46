/*
 * Sets up the plug-in's dialog. After the designer code builds the controls, two picture boxes get
 * fixed images, and each choice list gets a handler that shows, in a picture box beside it, the
 * bitmap of the option chosen. OK and Apply both call Apply, and OK then closes the form; Cancel
 * closes it without calling Apply.
 */
namespace SlabReinforcementTool
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Tekla.Structures.Dialog;
    using SlabReinforcementTool.Properties;

    /// <summary>
    /// The plug-in's dialog: one control for each attribute of StructuresData, bound by its StructuresField name.
    /// </summary>
    public partial class UserInterface : PluginFormBase
    {
        public UserInterface()
        {
            InitializeComponent();

            coverPicture.Image = Resources.SlabCover;
            splicePicture.Image = Resources.onoff;
            // The bitmaps are picked by option index, so each list here must follow the order of
            // the combo box's items.
            ShowPicture(depthLocationComboBox, depthLocationPicture, Resources.FromTop, Resources.FromBottom);
            ShowPicture(startHookComboBox, startHookPicture,
                        Resources.HOOK_NO, Resources.HOOK_90, Resources.HOOK_135, Resources.HOOK_180, Resources.HOOK_USER);
            ShowPicture(endHookComboBox, endHookPicture,
                        Resources.HOOK_NO, Resources.HOOK_90, Resources.HOOK_135, Resources.HOOK_180, Resources.HOOK_USER);
            ShowPicture(spliceSymmetryComboBox, spliceSymmetryPicture,
                        Resources.SymDiffCenter, Resources.SymDiffSides, Resources.NotSymmetrical);
            ShowPicture(spliceTypeComboBox, spliceTypePicture, Resources.LapWhite, Resources.MuffWhite, Resources.WeldWhite);
            // The splice type list drives two picture boxes, so the type's picture and its length
            // picture change together.
            ShowPicture(spliceTypeComboBox, lappingLengthPicture, Resources.LapDistance, Resources.MuffDistance, Resources.WeldDistance);
        }

        /// <summary>
        /// Shows beside a choice list the picture of the option chosen, that of the first option (the default) while none is.
        /// </summary>
        private static void ShowPicture(ComboBox Choice, PictureBox Picture, params Bitmap[] Pictures)
        {
            // The first bitmap shows until the first selection change, since the handler runs only
            // on a change.
            Picture.Image = Pictures[0];
            // SelectedIndex is -1 while nothing is chosen, and Math.Max turns that into the first
            // picture. An index past the end of the bitmaps would throw.
            Choice.SelectedIndexChanged += (sender, e) => Picture.Image = Pictures[Math.Max(Choice.SelectedIndex, 0)];
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Apply();
            Close();
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            Apply();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
