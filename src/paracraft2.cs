/*
 * Registers the Rhino command "paracraft2", which opens a new hullModellerForm window each time it
 * runs and returns success right after showing it.
 */
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace paraCraft2
{
    public class paracraft2 : Command
    {
        public paracraft2()
        {
            Instance = this;
        }

        public static paracraft2 Instance { get; private set; }

        public override string EnglishName => "paracraft2";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            hullModellerForm t = new hullModellerForm();
            t.Show();
            return Result.Success;
        }
    }
}
