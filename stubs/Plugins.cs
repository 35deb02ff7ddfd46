// Stand-in for Tekla Structures' Tekla.Structures.Plugins and Tekla.Structures.Model.UI, which can't be had
// here: the plug-in base with the host's unset values, its attributes, and a picker that hands out what the
// host (the example, or a test) queued for it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Plugins
{
    public abstract class PluginBase
    {
        public enum InputObjectDependency { GEOMETRICALLY_DEPENDENT }

        public abstract List<InputDefinition> DefineInput();

        public abstract bool Run(List<InputDefinition> input);

        /// <summary>The host leaves an attribute the user gave no value as int.MinValue, or "" for a string.</summary>
        public static bool IsDefaultValue(int value) => value == int.MinValue;

        public static bool IsDefaultValue(double value) => value == int.MinValue;

        public static bool IsDefaultValue(string value) => value == "";
    }

    public class InputDefinition
    {
        private readonly object m_Input;

        public InputDefinition(Identifier id)
        {
            m_Input = id;
        }

        public InputDefinition(ArrayList points)
        {
            m_Input = points;
        }

        public object GetInput() => m_Input;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        public readonly string Name;

        public PluginAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>Names the type of the plug-in's dialog.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginUserInterfaceAttribute : Attribute
    {
        public readonly string Description;

        public PluginUserInterfaceAttribute(string description)
        {
            Description = description;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class InputObjectDependencyAttribute : Attribute
    {
        public readonly PluginBase.InputObjectDependency Type;

        public InputObjectDependencyAttribute(PluginBase.InputObjectDependency type)
        {
            Type = type;
        }
    }

    /// <summary>Names the attribute whose value the host puts in the field.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StructuresFieldAttribute : Attribute
    {
        public readonly string AttributeName;

        public StructuresFieldAttribute(string attributeName)
        {
            AttributeName = attributeName;
        }
    }
}

namespace Tekla.Structures.Model.UI
{
    public class Picker
    {
        public enum PickObjectEnum { PICK_ONE_PART }
        public enum PickPointEnum { PICK_TWO_POINTS, PICK_POLYGON }

        /// <summary>What the user will pick, in order: model objects and lists of points.</summary>
        public static readonly Queue<object> Picks = new Queue<object>();

        public ModelObject PickObject(PickObjectEnum type, string prompt) => (ModelObject)Picks.Dequeue();

        public ArrayList PickPoints(PickPointEnum type, string prompt) => (ArrayList)Picks.Dequeue();
    }
}
