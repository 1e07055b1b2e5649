using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelveVo.LanvoMex;
using Xunit;

// Windows Forms wants one thread: no parallel runs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelveVo.LanvoMex.Tests
{
    /// <summary>A PictureBox whose own OnMouseDown/Move/Up raise the events the component subscribes to.</summary>
    public class Box : PictureBox
    {
        public void Press(MouseButtons button, int x, int y) { OnMouseDown(new MouseEventArgs(button, 1, x, y, 0)); }

        public void Release(MouseButtons button, int x, int y) { OnMouseUp(new MouseEventArgs(button, 1, x, y, 0)); }

        public void Drag(MouseButtons button, int x1, int y1, int x2, int y2)
        {
            Press(button, x1, y1);
            OnMouseMove(new MouseEventArgs(button, 0, (x1 + x2) / 2, (y1 + y2) / 2, 0));
            OnMouseMove(new MouseEventArgs(button, 0, x2, y2, 0));
            Release(button, x2, y2);
            Application.DoEvents();
        }
    }

    /// <summary>
    /// A shown 200x100 form filled by a Box; Log records the events of the components given to Watch,
    /// which are disposed with the form unless already in a container.
    /// </summary>
    public abstract class OnAForm : IDisposable
    {
        protected readonly Form Form = new Form { ClientSize = new Size(200, 100), StartPosition = FormStartPosition.Manual };
        protected readonly Box Box = new Box { Dock = DockStyle.Fill };
        protected readonly List<string> Log = new List<string>();
        protected readonly Container Components = new Container();

        protected OnAForm()
        {
            Form.Controls.Add(Box);
            Form.Show();
            Application.DoEvents();
        }

        protected LanvoMex Watch(LanvoMex ants)
        {
            if (ants.Site == null) { Components.Add(ants); } // one made in another container stays there
            ants.ClickEvent += (s, p) => Log.Add("Click " + p);
            ants.RegionSelectEvent += (s, r) => Log.Add("Select " + r);
            ants.RegionDeselectEvent += (s, p) => Log.Add("Deselect " + p);
            ants.RightClickEvent += (s, p) => Log.Add("RightClick " + p);
            ants.RightRegionSelectEvent += (s, r) => Log.Add("RightSelect " + r);
            ants.RightRegionDeselectEvent += (s, p) => Log.Add("RightDeselect " + p);
            return ants;
        }

        public void Dispose()
        {
            Components.Dispose();
            Form.Dispose();
            Application.DoEvents();
        }
    }
}
