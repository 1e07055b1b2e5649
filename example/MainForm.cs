/*
 * Builds a window whose picture box fills the client area and attaches a LanvoMex component to it.
 * Selection is switched on for both the left and right mouse buttons, and each of the six events
 * is printed to standard output. The component is created inside the form's components container,
 * so the form's Dispose override also disposes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelveVo.LanvoMex.Example
{
    /// <summary>
    /// A form with a picture box, set up the way the designer sets up LanvoMex; each event is written to standard output.
    /// </summary>
    public class MainForm : Form
    {
        private IContainer components = new Container();
        private PictureBox pictureBox = new PictureBox();
        private LanvoMex lanvoMex;

        public MainForm()
        {
            Text = "LanvoMex example";
            ClientSize = new Size(400, 300);
            pictureBox.Dock = DockStyle.Fill;
            Controls.Add(pictureBox);

            // Creating the component inside components is what lets Dispose(bool) release it along
            // with the form.
            lanvoMex = new LanvoMex(components);
            lanvoMex.AntAttachedControl = pictureBox;
            lanvoMex.AntsActive = true;
            // The right button keeps its own activation, selection and events, separate from the
            // left button.
            lanvoMex.Right_AntsActive = true;
            lanvoMex.ClickEvent += (sender, point) => Console.WriteLine("ClickEvent " + point);
            lanvoMex.RegionSelectEvent += (sender, rect) => Console.WriteLine("RegionSelectEvent " + rect);
            lanvoMex.RegionDeselectEvent += (sender, point) => Console.WriteLine("RegionDeselectEvent " + point);
            lanvoMex.RightClickEvent += (sender, point) => Console.WriteLine("RightClickEvent " + point);
            lanvoMex.RightRegionSelectEvent += (sender, rect) => Console.WriteLine("RightRegionSelectEvent " + rect);
            lanvoMex.RightRegionDeselectEvent += (sender, point) => Console.WriteLine("RightRegionDeselectEvent " + point);
        }

        protected override void Dispose(bool disposing)
        {
            // The settings tests show that disposing the container detaches the component from the
            // picture box.
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
