using System;
using System.Windows.Forms;
using System.Drawing;
//
// For the 'Designer' piece of the .NET component/control development we need the following two references:
using System.Diagnostics;     // for Debugger; see http://msdn.microsoft.com/en-us/library/system.diagnostics.debugger.isattached.aspx
using System.ComponentModel;  // for IContainer; see http://msdn.microsoft.com/en-us/library/system.componentmodel.icontainer.aspx

namespace WelveVo.LanvoMex
{
    /// <summary>
    /// A .NET designer-surface (a.k.a. "tray" or "glass pane") component that draws "rubber bands" on its parent/attached .NET control.
    /// The rubber-bands are manifested as encompassing rectangles with animated 'marching ants' borders (hence the namespace name "... MarchingAnts.
    /// The LanvoMex component can be used to select regions on the surfaces of .NET picture boxes, device contexts, or virtually any other WinForm
    /// or WinForm Control.  The app developer/user can select the "ant" (left or right button) colors.   (Note that only *one* of these marching-ants
    /// selection "ant" colors is animated at one time, but bothsets of "ant" colors may be present simultaneously.)
    /// The mouse left button signals events in which the LeftButtonAnts properties are used, including the .ClickEvent, .SelectEvent, and .DeselectEvent.
    /// The mouse left button signals events in which the RightButtonAnts properties are used, including the .RightClickEvent,
    ///                                                                                          .RightRegionSelectEvent, and .RightRegionDeselectEvent.
    /// There are also AntFoo and RightFoo properties as appropriate.
    /// </summary>
    [ToolboxBitmap(typeof(LanvoMex), "LanvoMex.bmp"),
    DefaultEvent("RegionSelectEvent"), 
    ToolboxItem(true),
    Description("LanvoMex -- A component to draw, based on user mouse activity, a 'rubber-band' rectangle (with 'marching ants') on the surface of a control and then raise an event with the rectangle as argument.")]
    public class LanvoMex : System.ComponentModel.Component
    {
        #region Private variables and method
        //  Most of the other private stuff is in the LanvoMex_NativeWindow class.
        private bool gblRunModeIs_DebugMode = false;   // used to let us know if we are in debugmode or design mode so that we can handle things in the right way for each environment ...
        private bool gblRunModeIs_DesignMode = false;  // ... see the constructors (both of them) for this form

        /// <summary>
        /// Placeholder host for the native window whenever no real control is attached. It is
        /// created once per component and reused on every fallback.
        /// </summary>
        private Control _dummyControl = new Control();
        private Control _parentControl = null;
        /// <summary>
        /// Every forwarding method and property below dereferences this field. It is set by every
        /// constructor and by the AntAttachedControl setter, and it is null only after
        /// _CommonDispose.
        /// </summary>
        private LanvoMex_NativeWindow _nativeWindow = null;
        private Control _AttachedControl = null;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// INTERNALLY CALLED METHOD -- the MEETS THE NEEDS OF THE .NET 'DESIGNER' (host/designer objects) ... It is definitely *NOT* recommended to call this method directly from your code!
        /// Creates a LanvoMex_NativeWindow that will attach to a dummy control (empty) when used on .NET designer surfaces or in other modes (e.g., DesignMode)
        /// except as described below.)  Use the .AntAttachedControl property to attach the LanvoMex_NativeWindow just created to your parent. [If the developer uses
        /// this constructor and then the other constructor, the code is OK... the very first control attached "cannot be removed" (via LanvoMex_NativeWindow.ReleaseHandle()
        /// without major GDI garbage results -- but other 'wranglings' are supported.]
        /// Sets up initial or default (or system) values.
        /// </summary>
        /// <param name="container">The container that contains this component.  It accepts nulls.  You should never call this constructor directly.</param>
        public LanvoMex(System.ComponentModel.IContainer container)
        {
            // Registering with the container lets the form's generated dispose code dispose this
            // component together with the form.
            if (container != null) container.Add(this);
            _LanvoMex_RunMode(ref gblRunModeIs_DebugMode, ref gblRunModeIs_DesignMode);
            // Built on the empty dummy control, so the component works before AntAttachedControl
            // is set.
            _Initialize_nativeWindow(_dummyControl, LanvoMex_NativeWindow._defaultLeftForeColor, LanvoMex_NativeWindow._defaultLeftBackColor);
        }
        /// <summary>
        /// Creates a LanvoMex_NativeWindow that will attach to a dummy control (empty) when used on .NET designer surfaces or in other modes (e.g., DesignMode)
        /// except as described below.  Use the .AntAttachedControl property to attach the LanvoMex_NativeWindow just created to your parent. [If the developer uses
        /// this constructor and then the other constructor, the code is OK... the very first control attached "cannot be removed" (via LanvoMex_NativeWindow.ReleaseHandle()
        /// without major GDI garbage results -- but other 'wranglings' are supported.]
        /// </summary>
        /// <remarks>Sets up initial or default (or system) values. </remarks>
        public LanvoMex()
        {
            _LanvoMex_RunMode(ref gblRunModeIs_DebugMode, ref gblRunModeIs_DesignMode);
            _Initialize_nativeWindow(_dummyControl, LanvoMex_NativeWindow._defaultLeftForeColor, LanvoMex_NativeWindow._defaultLeftBackColor);
        }
        /// <summary>
        /// Constructor -- creates a LanvoMex_NativeWindow that will attach to the designated control at runtime with default "ant" colors; however,
        /// if the constructor detects a design-mode (DesignMode) condition, the constructor will mainatin the control reference but pass am empty dummy to
        /// LanvoMex_NativeWindow instead.)  Use the .AntAttachedControl property to attach or re-attach the LanvoMex component to a different control.
        /// </summary>
        /// <remarks>Sets up initial or default (or system) values.</remarks>
        /// <param name="parentControl">The control to which the LanvoMex component is to be attached.</param>
        public LanvoMex(PictureBox parentControl)
        {
            _LanvoMex_RunMode(ref gblRunModeIs_DebugMode, ref gblRunModeIs_DesignMode);
            // The given picture box is remembered as the attached control; in design mode the
            // native window gets the dummy instead.
            _AttachedControl = parentControl;
            _Initialize_nativeWindow(gblRunModeIs_DesignMode ? _dummyControl : parentControl, LanvoMex_NativeWindow._defaultLeftForeColor, LanvoMex_NativeWindow._defaultLeftBackColor);
        }
        /// <summary>
        /// Constructor -- creates a LanvoMex_NativeWindow that will attach to the designated control with the given "ant" colors. 
        /// Use the .AntAttachedControl property to attach the LanvoMex component to a different control.  Right button colors
        /// are set to default.
        /// </summary>
        /// <remarks>Sets up initial or default (or system) values.</remarks>
        /// <param name="parentControl">The control to which the LanvoMex component is *initially* to be attached.</param>
        /// <param name="antForeColor">The foreground ('mark') color of the 'marching ants'.</param>
        /// <param name="antBackColor">The background/spacer color of the 'marching ants'.</param>
        public LanvoMex(PictureBox parentControl, Color antForeColor, Color antBackColor)
        {
            _LanvoMex_RunMode(ref gblRunModeIs_DebugMode, ref gblRunModeIs_DesignMode);
            _AttachedControl = parentControl;
            _Initialize_nativeWindow(gblRunModeIs_DesignMode ? _dummyControl : parentControl, antForeColor, antBackColor);
        }

        // Abstracting away this subroutine allows that same code to run in all of the constructors above.
        private void _Initialize_nativeWindow(Control parentControl, Color antForeColor, Color antBackColor)
        {
            // This is the reference that _CommonDispose clears. Each constructor and each rebuild
            // in the AntAttachedControl setter replaces it.
            _parentControl = parentControl;
            _nativeWindow = new LanvoMex_NativeWindow(_parentControl, antForeColor, antBackColor);
            // The right-button colours are always reset to their defaults here, after the window
            // is created. The colour arguments of the constructors therefore affect only the
            // left-button ants.
            _nativeWindow.Right_AntBackColor = LanvoMex_NativeWindow._defaultRightBackColor;   // Hmmm... couldn't get this in the constructor, oddly...
            _nativeWindow.Right_AntForeColor = LanvoMex_NativeWindow._defaultRightForeColor;   // Hmmm... couldn't get this in the constructor, oddly...
            // Set up subscriptions:
            _nativeWindow.ClickEvent += new ClickEventHandler(_nativeWindow_ClickEvent);
            // Each native-window event is relayed through a private handler so the host sees this
            // component as sender, not the internal native window.
            _nativeWindow.RegionDeselectEvent += new RegionDeselectEventHandler(_nativeWindow_RegionDeselectEvent);
            _nativeWindow.RegionSelectEvent += new RegionSelectEventHandler(_nativeWindow_RegionSelectEvent);
            _nativeWindow.RightClickEvent += new RightClickEventHandler(_nativeWindow_RightClickEvent);
            _nativeWindow.RightRegionDeselectEvent += new RightRegionDeselectEventHandler(_nativeWindow_RightRegionDeselectEvent);
            _nativeWindow.RightRegionSelectEvent += new RightRegionSelectEventHandler(_nativeWindow_RightRegionSelectEvent);
        }
        /// <summary>
        /// Both flags are passed by ref so each constructor fills the instance fields before the
        /// native window is created. The debug flag is recorded from whether a debugger is attached
        /// when the component is built.
        /// </summary>
        internal static void _LanvoMex_RunMode(ref bool _RunModeIs_DebugMode, ref bool _RunModeIs_DesignMode)
        {
            _RunModeIs_DebugMode = Debugger.IsAttached;
            _RunModeIs_DesignMode = false;
            // Design mode is inferred only from the host process name, compared in lower case, so
            // "DEVENV" and "devenv" both match. Any other designer host or process name leaves the
            // flag false.
            if (Process.GetCurrentProcess().ProcessName.ToLower() == "devenv") _RunModeIs_DesignMode = true;
        }
        #endregion

        #region DISPOSAL
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path unhooks and releases the native window here. The base class
            // then detaches the component from its container.
            if (disposing) _CommonDispose();
            base.Dispose(disposing);
        }
        ~LanvoMex()
        {
            // The finalizer runs on its own thread, so it leaves the native window and its
            // control alone.
            _CommonDispose(false);
        }
        private void _CommonDispose(bool disposing = true)
        {
            if (disposing && _nativeWindow != null)
            {
                // A new delegate with the same target and method compares equal to the one added
                // in _Initialize_nativeWindow, so this removes that exact subscription.
                _nativeWindow.ClickEvent -= new ClickEventHandler(_nativeWindow_ClickEvent);
                _nativeWindow.RegionDeselectEvent -= new RegionDeselectEventHandler(_nativeWindow_RegionDeselectEvent);
                _nativeWindow.RegionSelectEvent -= new RegionSelectEventHandler(_nativeWindow_RegionSelectEvent);
                _nativeWindow.RightClickEvent -= new RightClickEventHandler(_nativeWindow_RightClickEvent);
                _nativeWindow.RightRegionDeselectEvent -= new RightRegionDeselectEventHandler(_nativeWindow_RightRegionDeselectEvent);
                _nativeWindow.RightRegionSelectEvent -= new RightRegionSelectEventHandler(_nativeWindow_RightRegionSelectEvent);
                // Disposing the native window lets go of the control it was attached to.
                _nativeWindow.Dispose();  // See http://msdn.microsoft.com/en-us/library/system.windows.forms.nativewindow.releasehandle.aspx);
                // Cleared so that a second call, from a second Dispose, skips this block.
                _nativeWindow = null;
            }
            // The control reference is dropped so this component does not keep the old control
            // alive after a reattach or disposal.
            if (_parentControl != null) _parentControl = null;
        }
        #endregion

        #region EVENT NOTIFICATION/MANAGEMENT
        private void _nativeWindow_ClickEvent(object sender, Point ClickedPoint)
        {
            // The event is raised only if the host subscribed. The point passed on is the one the
            // native window reported, unchanged.
            if (ClickEvent != null) ClickEvent(this, ClickedPoint);
        }
        /// <summary>
        /// Occurs when the user left-clicks on the control attached to the LanvoMex component.
        /// </summary>
        [Category("LanvoMex Left-button Events"),
        Description("Occurs when the user left-clicks on the control attached to the LanvoMex component.")]
        public event ClickEventHandler ClickEvent;

        private void _nativeWindow_RegionDeselectEvent(object sender, Point ClickedPoint)
        {
            if (RegionDeselectEvent != null) RegionDeselectEvent(this, ClickedPoint);
        }
        /// <summary>
        /// Occurs when the selected region of the control attached to the LanvoMex component is deselected.
        /// </summary>
        [Category("LanvoMex Left-button Events"),
        Description("Occurs when the selected region of the control attached to the LanvoMex component is deselected.")]
        public event RegionDeselectEventHandler RegionDeselectEvent;

        private void _nativeWindow_RegionSelectEvent(object sender, Rectangle SelectedRect)
        {
            // The rectangle is forwarded as received. The right-button handlers below follow the
            // same pattern with their own events.
            if (RegionSelectEvent != null) RegionSelectEvent(this, SelectedRect);
        }
        /// <summary>
        /// Occurs when a region of the control attached to the LanvoMex component is selected.
        /// </summary>
        [Category("LanvoMex Left-button Events"),
        Description("Occurs when a region of the control attached to the LanvoMex component is selected.")]
        public event RegionSelectEventHandler RegionSelectEvent;

        private void _nativeWindow_RightClickEvent(object sender, Point ClickedPoint)
        {
            if (RightClickEvent != null) RightClickEvent(this, ClickedPoint);
        }
        /// <summary>
        /// Occurs when the user right-clicks on the control attached to the LanvoMex component.
        /// </summary>
        [Category("LanvoMex Right-button Events"),
        Description("Occurs when the user right-clicks on the control attached to the LanvoMex component.")]
        public event RightClickEventHandler RightClickEvent;

        private void _nativeWindow_RightRegionDeselectEvent(object sender, Point ClickedPoint)
        {
            if (RightRegionDeselectEvent != null) RightRegionDeselectEvent(this, ClickedPoint);
        }
        /// <summary>
        /// Occurs when the right-button-selected region of the control attached to the LanvoMex component is deselected.
        /// </summary>
        [Category("LanvoMex Right-button Events"),
        Description("Occurs when the right-button-selected region of the control attached to the LanvoMex component is deselected.")]
        public event RightRegionDeselectEventHandler RightRegionDeselectEvent;

        private void _nativeWindow_RightRegionSelectEvent(object sender, Rectangle SelectedRect)
        {
            if (RightRegionSelectEvent != null) RightRegionSelectEvent(this, SelectedRect);
        }
        /// <summary>
        /// Occurs when a region of the control attached to the LanvoMex component is selected via the right-button.
        /// </summary>
        [Category("LanvoMex Right-button Events"),
        Description("Occurs when a region of the control attached to the LanvoMex component is selected via the right-button.")]
        public event RightRegionSelectEventHandler RightRegionSelectEvent;
        #endregion

        #region FUNCTIONS -- there are nice ones on the LanvoMex_NativeWindow...
        //  Just using calls here to those on LanvoMex_NativeWindow
        public void EraseAntPath()
        {
            // These methods only forward to the native window. They need a live _nativeWindow, so
            // they must not be called after the component is disposed.
            _nativeWindow.EraseAntPath();
        }
        public void Right_EraseAntPath()
        {
            _nativeWindow.Right_EraseAntPath();
        }
        public void ForgetAntPath()
        {
            _nativeWindow.ForgetAntPath();
        }
        public void Right_ForgetAntPath()
        {
            _nativeWindow.Right_ForgetAntPath();
        }
        public void ExterminateAnts()
        {
            _nativeWindow.ExterminateAnts();
        }
        public void Right_ExterminateAnts()
        {
            _nativeWindow.Right_ExterminateAnts();
        }
        public void SetAntPath(Rectangle PathRect)
        {
            _nativeWindow.SetAntPath(PathRect);
        }
        public void Right_SetAntPath(Rectangle PathRect)
        {
            _nativeWindow.Right_SetAntPath(PathRect);
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// The control to which the LanvoMex component is to be attached.
        /// </summary>
        [Category("LanvoMex AttachedControl"),
        DefaultValue(typeof(System.Windows.Forms.Control), "null"),
        Description("The control to which the LanvoMex component is to be attached.")]
        public Control AntAttachedControl
        {
            get { return _AttachedControl; }
            set
            {
                // The field is assigned even in design mode, so the getter always returns the last
                // value given, whether or not a window was rebuilt for it.
                _AttachedControl = value;
                // In design mode the new control is only remembered; the native window keeps
                // hooking whatever it was built on, so the designer surface itself is never
                // subclassed.
                if (!gblRunModeIs_DesignMode) // don't change when in design mode...
                {
                    // The old native window must be unhooked and disposed before a new one is
                    // built. Otherwise both windows would stay subscribed, and every click or
                    // selection would be raised twice.
                    _CommonDispose();
                    // Begin cut n' paste from Sub New constructors... code considered "fragile, don't mess with"...
                    if (_AttachedControl == null) _Initialize_nativeWindow(_dummyControl, LanvoMex_NativeWindow._defaultLeftForeColor, LanvoMex_NativeWindow._defaultLeftBackColor);
                    else _Initialize_nativeWindow(_AttachedControl, LanvoMex_NativeWindow._defaultLeftForeColor, LanvoMex_NativeWindow._defaultLeftBackColor);
                }
            }
        }

        /// <summary>
        /// Determines whether the LanvoMex component is presently active for the mouse left-button.  The applies to the 'RegionSelectEvent' and 'RegionDeselectEvent' events;
        /// the 'ClickEvent' event enabled whenever the .Enable property is true.
        /// </summary>
        [Category("LanvoMex Left-button Properties"),
        DefaultValue(typeof(bool), "false"),
        Description("Determines whether the LanvoMex component is presently active for the mouse left-button.  The applies to the 'RegionSelectEvent' and 'RegionDeselectEvent' events; the 'ClickEvent' event enabled whenever the .Enable property is true.")]
        public bool AntsActive
        {
            // Properties read and write the current native window directly, so values set here
            // last only until AntAttachedControl builds a new window.
            get { return _nativeWindow.AntsActive; }
            set { _nativeWindow.AntsActive = value; }
        }
        /// <summary>
        /// Determines whether the LanvoMex component is presently active for the mouse right-button.  The applies to the 'RightRegionSelectEvent' and 'RightRegionDeselectEvent' events;
        /// the 'RightClickEvent' event enabled whenever the .Enable property is true.
        /// </summary>
        [Category("LanvoMex Right-button Properties"),
        DefaultValue(typeof(bool), "false"),
        Description("Determines whether the LanvoMex component is presently active for the mouse right-button.  The applies to the 'RightRegionSelectEvent' and 'RightRegionDeselectEvent' events; the 'RightClickEvent' event enabled whenever the .Enable property is true.")]
        public bool Right_AntsActive
        {
            get { return _nativeWindow.Right_AntsActive; }
            set { _nativeWindow.Right_AntsActive = value; }
        }

        /// <summary>
        /// The backround color of the path for the 'marching ants' determined by the mouse left-button.
        /// </summary>
        [Category("LanvoMex Left-button Properties"),
        DefaultValue(typeof(Color), "White"),
        Description("The backround color of the path for the 'marching ants' determined by the mouse left-button.")]
        public Color AntBackColor
        {
            get { return _nativeWindow.AntBackColor; }
            set { _nativeWindow.AntBackColor = value; }
        }
        /// <summary>
        /// The backround color of the path for the 'marching ants' determined by the mouse right-button.
        /// </summary>
        [Category("LanvoMex Right-button Properties"),
        DefaultValue(typeof(Color), "White"),
        Description("The backround color of the path for the 'marching ants' determined by the mouse right-button.")]
        public Color Right_AntBackColor
        {
            get { return _nativeWindow.Right_AntBackColor; }
            set { _nativeWindow.Right_AntBackColor = value; }
        }

        /// <summary>
        /// The foreround color of the 'marching ants' determined by the mouse left-button.
        /// </summary>
        [Category("LanvoMex Left-button Properties"),
        DefaultValue(typeof(Color), "Red"),
        Description("The foreround color of the 'marching ants' determined by the mouse left-button.")]
        public Color AntForeColor
        {
            get { return _nativeWindow.AntForeColor; }
            set { _nativeWindow.AntForeColor = value; }
        }
        /// <summary>
        /// The foreround color of the 'marching ants' determined by the mouse right-button.
        /// </summary>
        [Category("LanvoMex Right-button Properties"),
        DefaultValue(typeof(Color), "Blue"),
        Description("The foreround color of the 'marching ants' determined by the mouse right-button.")]
        public Color Right_AntForeColor
        {
            get { return _nativeWindow.Right_AntForeColor; }
            set { _nativeWindow.Right_AntForeColor = value; }
        }

        /// <summary>
        /// Determines whether the 'marching ants' are (presently) animated.
        /// </summary>
        [Category("LanvoMex Left-button Properties"),
        DefaultValue(typeof(bool), "true"),
        Description("Determines whether the 'marching ants' are (presently) animated.")]
        public bool AntsMarch
        {
            get { return _nativeWindow.AntsMarch; }
            set { _nativeWindow.AntsMarch = value; }
        }
        /// <summary>
        /// Determines whether the right-button 'marching ants' are (presently) animated.
        /// </summary>
        [Category("LanvoMex Right-button Properties"),
        DefaultValue(typeof(bool), "true"),
        Description("Determines whether the right-button 'marching ants' are (presently) animated.")]
        public bool Right_AntsMarch
        {
            get { return _nativeWindow.Right_AntsMarch; }
            set { _nativeWindow.Right_AntsMarch = value; }
        }

        /// <summary>
        /// Determines whether the LanvoMex component is enabled/active.
        /// </summary>
        [Category("LanvoMex Behavior"),
        DefaultValue(typeof(bool), "true"),
        Description("Determines whether the LanvoMex component is enabled/active.")]
        public bool Enabled
        {
            get { return _nativeWindow.Enabled; }
            set { _nativeWindow.Enabled = value; }
        }

        /// <summary>
        /// The top-left point selected with the LanvoMex component via the mouse left-button.
        /// </summary>
        [Category("LanvoMex Left-button Properties"),
        Description("The top-left point selected with the LanvoMex component via the mouse left-button.")]
        public Point SelectedPointTL
        {
            // These getters are read-only views of the selection the native window holds for each
            // mouse button.
            get { return _nativeWindow.SelectedPointTL; }
        }
        /// <summary>
        /// The top-left point selected with the LanvoMex component via the mouse right-button.
        /// </summary>
        [Category("LanvoMex Right-button Properties"),
        Description("The top-left point selected with the LanvoMex component via the mouse right-button.")]
        public Point Right_SelectedPointTL
        {
            get { return _nativeWindow.Right_SelectedPointTL; }
        }
        /// <summary>
        /// The bottom-right point selected with the LanvoMex component via the mouse left-button.
        /// </summary>
        [Category("LanvoMex Left-button Properties"),
        Description("The bottom-right point selected with the LanvoMex component via the mouse left-button.")]
        public Point SelectedPointBR
        {
            get { return _nativeWindow.SelectedPointBR; }
        }
        /// <summary>
        /// The bottom-right point selected with the LanvoMex component via the mouse right-button.
        /// </summary>
        [Category("LanvoMex Right-button Properties"),
        Description("The bottom-right point selected with the LanvoMex component via the mouse right-button.")]
        public Point Right_SelectedPointBR
        {
            get { return _nativeWindow.Right_SelectedPointBR; }
        }

        /// <summary>
        /// The rectangle selected with the LanvoMex component via the mouse left-button.
        /// </summary>
        [Category("LanvoMex Left-button Properties"),
        Description("The rectangle selected with the LanvoMex component via the mouse left-button.")]
        public Rectangle SelectedRect
        {
            get { return _nativeWindow.SelectedRect; }
        }
        /// <summary>
        /// The rectangle selected with the LanvoMex component via the mouse right-button.
        /// </summary>
        [Category("LanvoMex Right-button Properties"),
        Description("The rectangle selected with the LanvoMex component via the mouse right-button.")]
        public Rectangle Right_SelectedRect
        {
            get { return _nativeWindow.Right_SelectedRect; }
        }
        #endregion

        #region SHARED VARIOUS UTILITY FUNCTIONS
        /// <summary>
        /// Creates a point with "special" (-1,-1) values that may be tested with .IsReallyEmptyPoint.
        /// </summary>
        /// <returns>A point with -1,-1 coordinates.</returns>
        public static Point ReallyEmptyPoint()
        {
            // (-1,-1) is used rather than Point.Empty because a click at the top-left corner
            // yields (0,0) and must stay distinguishable from "nothing selected".
            return new Point(-1, -1);
        }
        /// <summary>
        /// Determines if a point is a "special" empty point (-1,-1 coordinates).
        /// </summary>
        /// <param name="pt">A point.</param>
        /// <returns>A boolean result, True if the input parameter was a "special" empty point.</returns>
        public static bool IsReallyEmptyPoint(Point pt)
        {
            // Both coordinates only have to be negative, so (-5,-3) also counts as empty.
            // Point.Empty (0,0) does not, because (0,0) is a real pixel on the control, and that
            // is why -1 is the marker.
            if (pt.X < 0 && pt.Y < 0) return true;
            else return false;
        }
        /// <summary>
        /// Creates a point with "special" (-1,-1,-1,-1) values that may be tested with .IsReallyEmptyRectangle.
        /// </summary>
        /// <returns>A point with -1,-1,-1,-1 coordinates.</returns>
        public static Rectangle ReallyEmptyRectangle()
        {
            // Width and height of -1 can never come from a real drag, so IsReallyEmptyRectangle
            // can tell this value apart from a zero-sized selection.
            return new Rectangle(-1, -1, -1, -1);
        }
        /// <summary>
        /// Determines if a rectangle is a "special" empty rectangle (-1,-1,-1,-1 rectangle coordinates).
        /// </summary>
        /// <param name="rec">A rectangle.</param>
        /// <returns>A boolean result, True if the input parameter was a "special" empty rectangle.</returns>
        public static bool IsReallyEmptyRectangle(Rectangle rec)
        {
            // Right is X + Width, so the sentinel (-1,-1,-1,-1) gives Right = -2, Top = -1, Width
            // = -1 and Height = -1, and the test passes. Any rectangle whose right edge and top
            // are negative and whose width and height are both negative is also treated as empty.
            // Rectangle.Empty (0,0,0,0) is not, because zero does not pass a "< 0" test.
            if (rec.Right < 0 && rec.Top < 0 && rec.Width < 0 && rec.Height < 0) return true;
            else return false;
        }
        #endregion
    }
}
