/*
 * Tests the component's selection API on a 200x100 box where only the left selection is active.
 * The tests cover setting, clipping, erasing and forgetting a selection, plus the "really empty"
 * sentinel values. xUnit creates a new instance for each test, so every test gets a fresh form and
 * component from OnAForm.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WelveVo.LanvoMex.Tests
{
    public class AntPathTests : OnAForm
    {
        private readonly LanvoMex ants;

        public AntPathTests()
        {
            ants = Watch(new LanvoMex(Box));
            ants.AntsActive = true;
        }

        [Fact]
        public void SetAntPathReportsTheRectangleClippedToTheControl()
        {
            // With nothing selected, both rectangles hold the sentinel value rather than
            // Rectangle.Empty.
            Assert.Equal(LanvoMex.ReallyEmptyRectangle(), ants.SelectedRect);
            Assert.Equal(LanvoMex.ReallyEmptyRectangle(), ants.Right_SelectedRect);

            ants.SetAntPath(new Rectangle(20, 10, 50, 30));
            // The right rectangle is stored even though Right_AntsActive is never set here.
            ants.Right_SetAntPath(new Rectangle(-5, -5, 500, 500));

            Assert.Equal(new Rectangle(20, 10, 50, 30), ants.SelectedRect);
            // The rectangle (-5,-5,500,500) is clipped to the 200x100 box, giving (0,0,200,100).
            Assert.Equal(new Rectangle(0, 0, 200, 100), ants.Right_SelectedRect);

            ants.Right_ForgetAntPath();
            Assert.Equal(LanvoMex.ReallyEmptyRectangle(), ants.Right_SelectedRect);
            // Forgetting the right selection leaves the left one unchanged.
            Assert.Equal(new Rectangle(20, 10, 50, 30), ants.SelectedRect);
        }

        [Fact]
        public void EraseKeepsTheSelectionForgetDropsItExterminateHidesTheAnts()
        {
            Box.Drag(MouseButtons.Left, 10, 10, 60, 50);

            // Erasing removes only the drawing: the drag from (10,10) to (60,50) still gives
            // (10,10,50,40).
            ants.EraseAntPath();
            Assert.Equal(new Rectangle(10, 10, 50, 40), ants.SelectedRect);

            ants.ForgetAntPath();
            Assert.Equal(LanvoMex.ReallyEmptyRectangle(), ants.SelectedRect);

            ants.ExterminateAnts();
            // When the foreground equals the background, the ants are drawn invisibly.
            Assert.Equal(ants.AntBackColor, ants.AntForeColor);
        }

        [Fact]
        public void ReallyEmptyHelpers()
        {
            Assert.True(LanvoMex.IsReallyEmptyPoint(LanvoMex.ReallyEmptyPoint()));
            // Neither zero nor a single negative coordinate counts as the sentinel.
            Assert.False(LanvoMex.IsReallyEmptyPoint(Point.Empty));
            Assert.False(LanvoMex.IsReallyEmptyPoint(new Point(-1, 5)));
            Assert.True(LanvoMex.IsReallyEmptyRectangle(LanvoMex.ReallyEmptyRectangle()));
            Assert.False(LanvoMex.IsReallyEmptyRectangle(Rectangle.Empty));
            Assert.False(LanvoMex.IsReallyEmptyRectangle(new Rectangle(-1, -1, 5, 5)));
        }
    }
}
