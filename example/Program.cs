// The host's part, in short: builds the model from a slab file, queues the user's picks, hands the plug-in
// the attribute values by StructuresField name, runs it and prints what it put in the model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;

namespace SlabReinforcementTool.Example
{
    public static class Program
    {
        /// <summary>
        /// Returns 2 when fewer than two arguments are given and 0 after a run; a missing file, a
        /// bad line or a bad value is not caught here, so it ends the program with an exception
        /// instead.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Example.exe SLAB_FILE ATTRIBUTES_FILE [--dialog]");
                return 2;
            }
            // ToDictionary throws on a name that appears twice, so each attribute may be given
            // once. The value is everything after the first space or tab, so it may itself hold
            // spaces.
            Dictionary<string, string> values = ReadAttributes(File.ReadAllLines(args[1]));
            // The flag is looked for among all arguments, the two file positions included.
            if (args.Contains("--dialog"))
            {
                // The plug-in's dialog shows the file's values; OK or Apply hands the user's to the run.
                foreach (KeyValuePair<string, string> value in values)
                    PluginFormBase.Values[value.Key] = value.Value;
                // The dialog's type is found by name: the Description of the plug-in's
                // PluginUserInterface attribute is read as a full type name in the plug-in's
                // assembly. If no type has that name, GetType gives null and CreateInstance
                // throws.
                string dialog = typeof(SlabReinforcementMain).GetCustomAttribute<PluginUserInterfaceAttribute>().Description;
                // Application.Run blocks until the form closes, so the values are read back only
                // after the user is done.
                Application.Run((Form)Activator.CreateInstance(typeof(SlabReinforcementMain).Assembly.GetType(dialog)));
                values = PluginFormBase.Values;
            }
            // Run clears the model before it builds the slab, so the listing below holds that slab
            // and whatever the plug-in left in the model.
            Console.WriteLine("Run: " + Run(File.ReadAllLines(args[0]), values));
            foreach (ModelObject modelObject in Model.Objects)
                Console.WriteLine(Describe(modelObject));
            return 0;
        }

        /// <summary>Lines of an attribute's name and its value; a name alone leaves the attribute unset.</summary>
        public static Dictionary<string, string> ReadAttributes(IEnumerable<string> lines) =>
            lines.Select(l => l.Split('#')[0].Trim()).Where(l => l != "").Select(l => l.Split(new[] { ' ', '\t' }, 2))
                 .ToDictionary(w => w[0], w => w.Length > 1 ? w[1].Trim() : "");

        /// <summary>Builds a new model from the slab file's lines, queues the picks and runs the plug-in.</summary>
        public static bool Run(IEnumerable<string> slabLines, IDictionary<string, string> values)
        {
            // The model's objects, the advanced options and the pick queue are static and shared,
            // so each Run empties them first; without this a second Run, as from a test, would see
            // the last slab and any picks left over. Model.LastId is not reset, so identifiers
            // keep counting from run to run.
            Model.Objects.Clear();
            Model.AdvancedOptions.Clear();
            Picker.Picks.Clear();
            ContourPlate slab = new ContourPlate();
            List<ArrayList> picks = new List<ArrayList>();
            foreach (string line in slabLines)
            {
                // A null separator array splits on any white space and drops empty words; text
                // after # is a comment, so a line that holds only a comment is skipped.
                string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                // Each later word with a comma is read as an X,Y,Z point with invariant numbers;
                // for example "PICK 0,0,0 1000,0,0" gives two points. A word with only two parts
                // throws on c[2]. Words without commas are left for the keyword cases as words[1]
                // and words[2].
                ArrayList points = new ArrayList(words.Skip(1).Where(w => w.Contains(",")).Select(w => w.Split(','))
                                                      .Select(c => new Point(Number(c[0]), Number(c[1]), Number(c[2]))).ToList());
                // A repeated CONTOUR, PROFILE or DEPTH line replaces the earlier one, while
                // OPENING and PICK lines add up in file order. An unknown keyword throws before
                // the slab is inserted.
                switch (words[0])
                {
                    // Stored where Model.GetAdvancedOption finds it.
                    case "XS_IMPERIAL": Model.AdvancedOptions[words[0]] = words[1]; break;
                    case "CONTOUR": slab.Contour.ContourPoints = points; break;
                    case "PROFILE": slab.Profile.ProfileString = words[1]; break;
                    case "OPENING": slab.Openings.Add(new Contour { ContourPoints = points }); break;
                    case "PICK": picks.Add(points); break;
                    case "DEPTH":
                        // Enum.Parse is case-sensitive here, so the word must be MIDDLE, FRONT or
                        // BEHIND exactly. A DEPTH line without its offset throws on words[2].
                        slab.Position.Depth = (Position.DepthEnum)Enum.Parse(typeof(Position.DepthEnum), words[1]);
                        slab.Position.DepthOffset = Number(words[2]);
                        break;
                    default: throw new FormatException("Unknown line: " + line);
                }
            }
            slab.Insert();
            // Picker hands out the queue in order: first the slab as the picked part, then each
            // PICK line's points in file order. Picks the plug-in does not ask for stay queued
            // until the next Run clears them.
            Picker.Picks.Enqueue(slab);
            picks.ForEach(Picker.Picks.Enqueue);

            // The plug-in gets its attributes when it is built, and DefineInput takes its picks
            // from the queue. Its input list goes straight to Run.
            SlabReinforcementMain plugin = new SlabReinforcementMain(MakeData(values));
            return plugin.Run(plugin.DefineInput());
        }

        /// <summary>Each StructuresField gets its value, or the host's unset value where none is given.</summary>
        public static StructuresData MakeData(IDictionary<string, string> values)
        {
            // Each public field of StructuresData needs a StructuresField attribute; without one,
            // GetCustomAttribute gives null and the loop throws.
            StructuresData data = new StructuresData();
            foreach (FieldInfo field in typeof(StructuresData).GetFields())
            {
                string value;
                // An empty value, from a name alone in the file, counts as unset, the same as a
                // missing name. Given values are converted with the invariant culture, so "12.5"
                // fills a double anywhere, and text that is not a number throws FormatException
                // for a numeric field.
                if (values.TryGetValue(field.GetCustomAttribute<StructuresFieldAttribute>().AttributeName, out value) && value != "")
                    field.SetValue(data, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                else
                    field.SetValue(data, field.FieldType == typeof(string) ? "" : Convert.ChangeType(int.MinValue, field.FieldType));
            }
            return data;
        }

        private static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        /// <summary>
        /// Gives one line for each object, starting with its identifier. Bar groups, single bars
        /// and splices get their details; anything else gets only its type name, so the slab prints
        /// as "#1 ContourPlate" on a first run.
        /// </summary>
        private static string Describe(ModelObject o)
        {
            string id = "#" + o.Identifier.ID + " ";
            switch (o)
            {
                case RebarGroup g:
                    // Needs at least one bar and one spacing in the group, because indexing [0] in
                    // an empty list throws.
                    return id + FormattableString.Invariant($"RebarGroup {g.Name} size {g.Size}: {g.Polygons.Count} bars at {g.Spacings[0]:0.#}, ") +
                           $"first {Bar((Polygon)g.Polygons[0])}, last {Bar((Polygon)g.Polygons[g.Polygons.Count - 1])}, hooks {g.StartHook} / {g.EndHook}";
                case SingleRebar r:
                    return id + $"SingleRebar {r.Name} size {r.Size}: {Bar(r.Polygon)}, hooks {r.StartHook} / {r.EndHook}";
                case RebarSplice s:
                    return id + FormattableString.Invariant($"RebarSplice {s.Type} lap {s.LapLength} from #{s.RebarGroup1.Identifier.ID} to #{s.RebarGroup2.Identifier.ID}");
                default:
                    return id + o.GetType().Name;
            }
        }

        /// <summary>
        /// Joins the bar's points in order with " - ", each one in Point's own text form.
        /// </summary>
        private static string Bar(Polygon bar) => string.Join(" - ", bar.Points.Cast<Point>());
    }
}
