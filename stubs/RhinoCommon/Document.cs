// STAND-IN for RhinoCommon's document, commands and plug-ins (Rhino, Rhino.Commands,
// Rhino.PlugIns, Rhino.DocObjects). The host program (stubs/RhinoHost) and the tests start the
// plug-in through RhinoApp as Rhino would. See README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.Geometry;
using Rhino.PlugIns;

namespace Rhino
{
    public class RhinoDoc
    {
        static RhinoDoc active;

        RhinoDoc()
        {
            Objects = new ObjectTable(this);
            Views = new ViewTable(this);
            Layers = new LayerTable();
        }

        /// <summary>The document the host opened; one is made on first use when there is none.</summary>
        public static RhinoDoc ActiveDoc
        {
            get { return active ?? (active = new RhinoDoc()); }
        }

        public double ModelAbsoluteTolerance { get { return 0.001; } }

        public ObjectTable Objects { get; private set; }
        public ViewTable Views { get; private set; }
        public LayerTable Layers { get; private set; }

        public static event EventHandler<LayerTableEventArgs> LayerTableEvent;
    }

    /// <summary>What Rhino does for a plug-in: load it, create its commands, run them by name.</summary>
    public static class RhinoApp
    {
        static readonly List<Command> commands = new List<Command>();

        /// <summary>
        /// Creates the assembly's PlugIn class and each Command class, as Rhino does when it
        /// loads a plug-in; a second load of the same assembly does nothing.
        /// </summary>
        public static PlugIn LoadPlugIn(Assembly assembly)
        {
            if (commands.Any(c => c.GetType().Assembly == assembly))
                return PlugIn.Loaded.FirstOrDefault(p => p.GetType().Assembly == assembly);
            Type[] types = assembly.GetTypes();
            PlugIn plugIn = null;
            foreach (Type t in types.Where(t => typeof(PlugIn).IsAssignableFrom(t) && !t.IsAbstract))
                plugIn = (PlugIn)Activator.CreateInstance(t);
            foreach (Type t in types.Where(t => typeof(Command).IsAssignableFrom(t) && !t.IsAbstract))
                commands.Add((Command)Activator.CreateInstance(t));
            return plugIn;
        }

        public static IEnumerable<string> CommandNames { get { return commands.Select(c => c.EnglishName); } }

        /// <summary>Runs the command whose English name is typed; false when there is none.</summary>
        public static bool RunScript(string script, bool echo)
        {
            string name = (script ?? "").Trim().TrimStart('_', '-', '!', ' ');
            Command command = commands.FirstOrDefault(c => string.Equals(c.EnglishName, name, StringComparison.OrdinalIgnoreCase));
            if (command == null) return false;
            return command.Run(RhinoDoc.ActiveDoc, RunMode.Interactive) == Result.Success;
        }
    }
}

namespace Rhino.Commands
{
    public enum Result { Success, Cancel, Nothing, Failure }

    public enum RunMode { Interactive, Scripted }

    public abstract class Command
    {
        public abstract string EnglishName { get; }

        protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

        internal Result Run(RhinoDoc doc, RunMode mode) { return RunCommand(doc, mode); }
    }
}

namespace Rhino.PlugIns
{
    public abstract class PlugIn
    {
        internal static readonly List<PlugIn> Loaded = new List<PlugIn>();

        protected PlugIn() { Loaded.Add(this); }
    }
}

namespace Rhino.DocObjects
{
    public enum ObjectColorSource { ColorFromLayer, ColorFromObject, ColorFromMaterial, ColorFromParent }

    public class ObjectAttributes
    {
        public ObjectColorSource ColorSource { get; set; } = ObjectColorSource.ColorFromLayer;
        public Color ObjectColor { get; set; } = Color.Black;
        public int LayerIndex { get; set; }
    }

    public class Layer
    {
        public Color Color { get; set; } = Color.Black;
        public int LayerIndex { get; internal set; }
    }

    /// <summary>A geometry object held by the document.</summary>
    public class RhinoObject
    {
        internal RhinoObject(Guid id, GeometryBase geometry) { Id = id; Geometry = geometry; }
        public Guid Id { get; private set; }
        public GeometryBase Geometry { get; internal set; }
    }
}

namespace Rhino.DocObjects.Tables
{
    public enum LayerTableEventType { Added, Deleted, Undeleted, Modified, Sorted, Current }

    public class LayerTableEventArgs : EventArgs
    {
        public LayerTableEventType EventType { get; private set; }
        public Layer OldState { get; private set; }
        public Layer NewState { get; private set; }
    }

    public class LayerTable
    {
        readonly List<Layer> layers = new List<Layer> { new Layer { LayerIndex = 0 } };

        public Layer this[int index] { get { return layers[index]; } }
    }

    public class ObjectTable : IEnumerable<RhinoObject>
    {
        readonly List<RhinoObject> objects = new List<RhinoObject>();

        internal ObjectTable(RhinoDoc doc) { }

        public int Count { get { return objects.Count; } }

        public Guid Add(GeometryBase geometry)
        {
            if (geometry == null) return Guid.Empty;
            var o = new RhinoObject(Guid.NewGuid(), geometry.Duplicate());
            objects.Add(o);
            return o.Id;
        }

        /// <summary>Puts new geometry in place of the object with the id; false for an unknown id.</summary>
        public bool Replace(Guid objectId, GeometryBase geometry)
        {
            RhinoObject o = objects.FirstOrDefault(x => x.Id == objectId);
            if (o == null || geometry == null) return false;
            o.Geometry = geometry.Duplicate();
            return true;
        }

        /// <summary>Takes the object with the id out of the document; false for an unknown id.</summary>
        public bool Delete(Guid objectId, bool quiet)
        {
            return objects.RemoveAll(x => x.Id == objectId) > 0;
        }

        public IEnumerator<RhinoObject> GetEnumerator() { return objects.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return objects.GetEnumerator(); }
    }

    public class ViewTable
    {
        internal ViewTable(RhinoDoc doc)
        {
            ActiveView = new RhinoView(doc);
        }

        public RhinoView ActiveView { get; private set; }

        /// <summary>Draws the view at once.</summary>
        public void Redraw() { ActiveView.Redraw(); }
    }
}
