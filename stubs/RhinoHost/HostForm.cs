// STAND-IN for Rhino's main window: the view, a command line and a status line. See README.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rhino;
using Rhino.Display;

namespace RhinoHost
{
    public class HostForm : Form
    {
        readonly PictureBox viewBox = new PictureBox { Dock = DockStyle.Fill, BackColor = Color.FromArgb(230, 230, 230) };
        readonly TextBox commandLine = new TextBox { Dock = DockStyle.Bottom };
        readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 22, TextAlign = ContentAlignment.MiddleLeft };
        readonly RhinoDoc doc = RhinoDoc.ActiveDoc;

        RhinoView View { get { return doc.Views.ActiveView; } }

        /// <summary>Opens the document, loads the plug-in of args[0] (or paraCraft2.dll beside the exe).</summary>
        public HostForm(string[] args)
        {
            Text = "Rhino (stand-in host)";
            ClientSize = new Size(900, 680);
            // At the screen's right, so that the plug-in's windows (at the left) leave it visible.
            StartPosition = FormStartPosition.Manual;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(Math.Max(area.Left, area.Right - Width), area.Top);
            // The Fill control goes first, so the bottom ones are docked before it.
            Controls.Add(viewBox);
            Controls.Add(commandLine);
            Controls.Add(status);
            commandLine.KeyDown += OnCommandKey;
            View.Redrawn += (s, e) => ShowPicture();
            viewBox.Resize += (s, e) => RedrawToBox();
            ActiveControl = commandLine;

            string path = args != null && args.Length > 0 ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "paraCraft2.dll");
            try
            {
                RhinoApp.LoadPlugIn(Assembly.LoadFrom(Path.GetFullPath(path)));
                status.Text = "Loaded " + Path.GetFileName(path) + "; commands: " + string.Join(", ", RhinoApp.CommandNames);
            }
            catch (Exception ex)
            {
                status.Text = "Could not load the plug-in " + path + ": " + ex.Message;
            }
            RedrawToBox();
        }

        /// <summary>Runs the typed command as Rhino's command line does, and clears the line.</summary>
        void OnCommandKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            string text = commandLine.Text.Trim();
            commandLine.Clear();
            if (text.Length > 0) RunCommand(text);
        }

        public void RunCommand(string text)
        {
            string name = text.TrimStart('_', '-', '!', ' ');
            if (!RhinoApp.CommandNames.Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)))
            {
                status.Text = "Unknown command: " + text;
                return;
            }
            status.Text = "Command: " + name;
            try
            {
                status.Text = name + (RhinoApp.RunScript(text, true) ? " done" : " did not succeed");
            }
            catch (Exception ex)
            {
                status.Text = name + " failed: " + ex.Message;
            }
        }

        void RedrawToBox()
        {
            Size size = viewBox.ClientSize;
            if (size.Width < 1 || size.Height < 1) return;
            View.Size = size;
            doc.Views.Redraw();
        }

        void ShowPicture()
        {
            Image old = viewBox.Image;
            viewBox.Image = View.CaptureToBitmap();
            old?.Dispose();
        }
    }
}
