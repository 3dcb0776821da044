using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rhino;
using Rhino.Geometry;
using Xunit;

// The tests share the one document, the view and the open windows, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace paraCraft2.Tests
{
    /// <summary>
    /// Drives the modeller as a user does: the host loads the plug-in and runs its command, and
    /// the tests type into boxes, move sliders and click. Message boxes are answered and their
    /// texts collected.
    /// </summary>
    static class Modeller
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Texts of the message boxes shown so far, cleared by Open.</summary>
        public static readonly List<string> Messages = new List<string>();

        static Timer answerer;

        /// <summary>Loads the plug-in as the host does, runs paracraft2 and returns its window.</summary>
        public static hullModellerForm Open()
        {
            StartAnswering();
            Messages.Clear();
            RhinoApp.LoadPlugIn(typeof(paraCraft2Plugin).Assembly);
            var before = Application.OpenForms.OfType<hullModellerForm>().ToList();
            Assert.True(RhinoApp.RunScript("paracraft2", false));
            hullModellerForm form = Application.OpenForms.OfType<hullModellerForm>().Except(before).Single();
            Assert.Empty(Messages);
            return form;
        }

        /// <summary>Closes every window the test opened.</summary>
        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
        }

        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Types into the box and leaves it, as the user does.</summary>
        public static void Type(Control root, string name, string text)
        {
            TextBox box = Get<TextBox>(root, name);
            box.Text = text;
            typeof(Control).GetMethod("OnLeave", Private).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>Moves the slider to the value and lets it raise Scroll.</summary>
        public static void Slide(Control root, string name, int value)
        {
            TrackBar bar = Get<TrackBar>(root, name);
            bar.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", Private).Invoke(bar, new object[] { EventArgs.Empty });
        }

        public static void Check(Control root, string name, bool value)
        {
            Get<CheckBox>(root, name).Checked = value;
        }

        public static void Click(Control root, string name)
        {
            typeof(Control).GetMethod("OnClick", Private).Invoke(Get<Button>(root, name), new object[] { EventArgs.Empty });
        }

        /// <summary>A private field of the window, such as one of its preview conduits.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>The geometry a preview conduit of the window holds, with its attributes.</summary>
        public static IDictionary<GeometryBase, PreviewAttributes> Previews(hullModellerForm form, string conduit)
        {
            return Field<IDictionary<GeometryBase, PreviewAttributes>>(Field<PreviewDisplayConduit>(form, conduit), "_dict");
        }

        /// <summary>
        /// A timer on this thread answers any message box: it keeps the text and closes the box,
        /// so a modal message does not stop the test.
        /// </summary>
        static void StartAnswering()
        {
            if (answerer != null) return;
            answerer = new Timer { Interval = 50 };
            answerer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(IsMessageBox).ToList())
                {
                    Messages.Add(MessageText(f));
                    f.Close();
                }
            };
            answerer.Start();
        }

        static bool IsMessageBox(Form f)
        {
            return f.GetType().DeclaringType == typeof(MessageBox);
        }

        static string MessageText(Form box)
        {
            return string.Join("\n", box.GetType().GetFields(Private).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(box)));
        }
    }
}
