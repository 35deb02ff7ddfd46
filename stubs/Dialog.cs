// Stand-in for Tekla Structures' Tekla.Structures.Dialog, which can't be had here: the base of a plug-in's
// dialog. A control whose Tag names a StructuresField shows and edits that attribute: a choice list by the
// option's index, any other control by its text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog
{
    public class PluginFormBase : Form
    {
        /// <summary>The attribute values, by StructuresField name, that the host hands to the plug-in's next run.</summary>
        public static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        private IEnumerable<Control> BoundControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => BoundControls(c).Prepend(c)).Where(c => c.Tag is string);

        protected override void OnLoad(EventArgs e)
        {
            string value;
            foreach (Control control in BoundControls(this))
                if (Values.TryGetValue((string)control.Tag, out value))
                {
                    if (control is ComboBox choice)
                        choice.SelectedIndex = value == "" ? -1 : int.Parse(value, CultureInfo.InvariantCulture);
                    else
                        control.Text = value;
                }
            base.OnLoad(e);
        }

        /// <summary>Hands the values to the host; an empty control leaves its attribute unset.</summary>
        protected void Apply()
        {
            foreach (Control control in BoundControls(this))
            {
                string value = control is ComboBox choice
                    ? (choice.SelectedIndex < 0 ? "" : choice.SelectedIndex.ToString(CultureInfo.InvariantCulture))
                    : control.Text.Trim();
                if (value == "")
                    Values.Remove((string)control.Tag);
                else
                    Values[(string)control.Tag] = value;
            }
        }
    }
}
