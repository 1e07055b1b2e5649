/*
 * Tests the component's settings: the cursor shown while active, how the colours are paired, the
 * Enabled switch, moving to another control and release when the container is disposed. Each test
 * builds its own component and passes it to Watch.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WelveVo.LanvoMex.Tests
{
    public class SettingsTests : OnAForm
    {
        [Fact]
        public void ActiveControlShowsTheSelectToolCursor()
        {
            LanvoMex ants = Watch(new LanvoMex(Box));
            Assert.Equal(Cursors.Default, Box.Cursor);

            ants.AntsActive = true;

            // While active, the component replaces the default cursor with a 32x32 one.
            Assert.NotEqual(Cursors.Default, Box.Cursor);
            Assert.Equal(new Size(32, 32), Box.Cursor.Size);
        }

        [Fact]
        public void BackColorSetsAContrastingForeColorThatCanBeOverridden()
        {
            // With these arguments the right foreground turns out Blue, a colour neither argument
            // names.
            LanvoMex ants = Watch(new LanvoMex(Box, Color.Green, Color.Yellow));
            Assert.Equal(Color.Green, ants.AntForeColor);
            Assert.Equal(Color.Blue, ants.Right_AntForeColor);

            // A light background gives a black foreground and a dark one gives white.
            ants.AntBackColor = Color.LightYellow;
            Assert.Equal(Color.Black, ants.AntForeColor);
            ants.Right_AntBackColor = Color.Navy;
            Assert.Equal(Color.White, ants.Right_AntForeColor);

            // Setting the foreground directly overrides the derived colour and leaves the
            // background unchanged.
            ants.AntForeColor = Color.Orange;
            Assert.Equal(Color.Orange, ants.AntForeColor);
            Assert.Equal(Color.LightYellow, ants.AntBackColor);
        }

        [Fact]
        public void DisabledComponentRaisesNothingAndSelectsNothing()
        {
            LanvoMex ants = Watch(new LanvoMex(Box));
            ants.AntsActive = true;
            // Enabled = false outweighs AntsActive: no events, no selection and the default
            // cursor.
            ants.Enabled = false;

            Box.Drag(MouseButtons.Left, 10, 10, 60, 50);

            Assert.Empty(Log);
            Assert.True(LanvoMex.IsReallyEmptyRectangle(ants.SelectedRect));
            Assert.Equal(Cursors.Default, Box.Cursor);
        }

        [Fact]
        public void AttachingMovesTheComponentToAnotherControl()
        {
            Box second = new Box { Dock = DockStyle.Right, Width = 80 };
            Form.Controls.Add(second);
            LanvoMex ants = Watch(new LanvoMex(Box));

            // Attaching to second detaches the component from Box, so the drag on Box logs
            // nothing.
            ants.AntAttachedControl = second;
            ants.AntsActive = true;
            Box.Drag(MouseButtons.Left, 10, 10, 60, 50);
            Assert.Empty(Log);
            second.Drag(MouseButtons.Left, 10, 10, 60, 50);
            Assert.Equal(new[] { "Click {X=10,Y=10}", "Select {X=10,Y=10,Width=50,Height=40}" }, Log);

            Log.Clear();
            // Attaching null detaches the component from every control.
            ants.AntAttachedControl = null;
            second.Drag(MouseButtons.Left, 10, 10, 60, 50);
            Assert.Empty(Log);
        }

        [Fact]
        public void DisposingTheContainerReleasesTheControl()
        {
            Container components = new Container();
            // This component is already sited in its own container, so Watch leaves it there.
            LanvoMex ants = Watch(new LanvoMex(components));
            ants.AntAttachedControl = Box;
            ants.AntsActive = true;
            Assert.NotEqual(Cursors.Default, Box.Cursor);

            // Disposing the container detaches the component and restores the default cursor.
            components.Dispose();

            Box.Drag(MouseButtons.Left, 10, 10, 60, 50);
            Assert.Empty(Log);
            Assert.Equal(Cursors.Default, Box.Cursor);
        }
    }
}
