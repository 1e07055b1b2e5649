/*
 * Sends mouse press, move and release calls through Box on a 200x100 form with both buttons
 * active. Each test checks the events written to Log and the rectangles that result. The tests
 * cover reversed drags, clipping at the edges, deselecting on press, clicks that do not move, an
 * inactive button and zero-size selections.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WelveVo.LanvoMex.Tests
{
    public class MouseSelectionTests : OnAForm
    {
        private readonly LanvoMex ants;

        public MouseSelectionTests()
        {
            ants = Watch(new LanvoMex(Box));
            ants.AntsActive = true;
            ants.Right_AntsActive = true;
        }

        [Fact]
        public void LeftDragUpAndLeftSelectsTheNormalizedRectangle()
        {
            // This drag runs up and to the left: x goes from 40 to 150 (width 110) and y from 20
            // to 80 (height 60). Click reports the press point.
            Box.Drag(MouseButtons.Left, 150, 80, 40, 20);

            Rectangle expected = new Rectangle(40, 20, 110, 60);
            Assert.Equal(new[] { "Click {X=150,Y=80}", "Select " + expected }, Log);
            Assert.Equal(expected, ants.SelectedRect);
            // The top-left and bottom-right points are the minimum and maximum corners, whatever
            // the direction of the drag.
            Assert.Equal(new Point(40, 20), ants.SelectedPointTL);
            Assert.Equal(new Point(150, 80), ants.SelectedPointBR);
            Assert.True(LanvoMex.IsReallyEmptyRectangle(ants.Right_SelectedRect));
        }

        [Fact]
        public void RightDragEndingOutsideIsKeptInsideTheControl()
        {
            // The end point (260,-30) is clipped to (200,0), giving x 150 to 200 (width 50) and y
            // 0 to 60 (height 60).
            Box.Drag(MouseButtons.Right, 150, 60, 260, -30);

            Rectangle expected = new Rectangle(150, 0, 50, 60);
            Assert.Equal(new[] { "RightClick {X=150,Y=60}", "RightSelect " + expected }, Log);
            Assert.Equal(expected, ants.Right_SelectedRect);
            Assert.True(LanvoMex.IsReallyEmptyRectangle(ants.SelectedRect));
        }

        [Fact]
        public void PressWhileASelectionStandsDeselectsItAndAClickOnOneSpotSelectsNothing()
        {
            Box.Drag(MouseButtons.Left, 10, 10, 60, 50);
            Log.Clear();

            // A press while a selection stands raises Click and then Deselect at the same point.
            // Because this drag ends where it began, no new selection follows.
            Box.Drag(MouseButtons.Left, 120, 70, 120, 70);
            // With nothing selected, this press raises only Click.
            Box.Press(MouseButtons.Left, 30, 30);
            Box.Release(MouseButtons.Left, 30, 30);

            Assert.Equal(new[] { "Click {X=120,Y=70}", "Deselect {X=120,Y=70}", "Click {X=30,Y=30}" }, Log);
            Assert.True(LanvoMex.IsReallyEmptyRectangle(ants.SelectedRect));
        }

        [Fact]
        public void InactiveButtonRaisesClickButSelectsNothing()
        {
            // An inactive button still reports clicks but never selects.
            ants.AntsActive = false;

            Box.Drag(MouseButtons.Left, 10, 10, 60, 50);

            Assert.Equal(new[] { "Click {X=10,Y=10}" }, Log);
            Assert.True(LanvoMex.IsReallyEmptyRectangle(ants.SelectedRect));
        }

        [Fact]
        public void ZeroSizeSelectionIsNotDeselected()
        {
            // The point (300,300) lies outside the 200x100 box, so the rectangle collapses to zero
            // size at the corner (200,100).
            ants.SetAntPath(new Rectangle(300, 300, 10, 10));
            Assert.Equal(new Rectangle(200, 100, 0, 0), ants.SelectedRect);

            // A zero-size selection is not treated as standing, so this press raises Click and no
            // Deselect.
            Box.Press(MouseButtons.Left, 30, 30);

            Assert.Equal(new[] { "Click {X=30,Y=30}" }, Log);
        }
    }
}
