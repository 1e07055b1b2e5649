/*
 * Attaches to another control's window handle and turns mouse drags on that control into
 * rectangular selections, one for the left button and one for the right, each kept and reported
 * separately. While a button is held, MouseMove draws a reversible dashed frame in screen
 * coordinates. On release, the frame is erased and the corners are normalized and clipped to the
 * client area. The selection is then drawn as a solid back pen under a dashed fore pen, and a
 * WinForms timer advances the dash offset so the dashes march. WndProc and the MouseDown handler
 * record which button went down, and MouseUp uses that to choose which side's state to finish. For
 * each side, the drag corners, returned corners, path, pens, timer and march counters are shared
 * by the mouse handlers, the tick methods and the public Set, Erase and Forget methods, and every
 * draw goes through one cached Graphics from the parent control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace WelveVo
{
    namespace LanvoMex
    {
        [ToolboxItem(false)]
        public partial class LanvoMex_NativeWindow: NativeWindow
        {
            #region "Init-Stuff"
            // Handle Windows Events directly...do not use UserControl Events
            internal const int WM_LBUTTONDOWN = 0x0201;
            /// <summary>
            /// Only WM_LBUTTONDOWN and WM_RBUTTONDOWN change state in WndProc. The two button-up
            /// messages are passed straight on, and WM_LBUTTONDBLCLK is not matched there at all.
            /// </summary>
            internal const int WM_LBUTTONUP = 0x0202;
            internal const int WM_LBUTTONDBLCLK = 0x0203;
            internal const int WM_RBUTTONDOWN = 0x0204;
            internal const int WM_RBUTTONUP = 0x0205;

            /// <summary>
            /// Owns both march timers, so disposing it at the end of _CommonDispose also reaches
            /// them.
            /// </summary>
            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.Timer leftMarchTimer;
            /// <summary>
            /// leftPen1 is the dashed fore pen whose DashOffset marches; leftPen2 is the solid back
            /// pen drawn underneath it first. Both are rebuilt by the colour setters and stay null
            /// in design mode.
            /// </summary>
            private Pen leftPen1;
            private Pen leftPen2;
            private System.Windows.Forms.Timer rightMarchTimer;
            private Pen rightPen1;
            private Pen rightPen2;
            #endregion // Init-Stuff

            /// <summary>
            /// Click and RightClick receive the press point in client coordinates. The select
            /// events receive the clipped selection rectangle, and the deselect events receive the
            /// press point that dropped the old selection.
            /// </summary>
            public event ClickEventHandler ClickEvent;
            public event RegionDeselectEventHandler RegionDeselectEvent;
            public event RegionSelectEventHandler RegionSelectEvent;
            public event RightClickEventHandler RightClickEvent;
            public event RightRegionDeselectEventHandler RightRegionDeselectEvent;
            public event RightRegionSelectEventHandler RightRegionSelectEvent;
            /// <summary>
            /// Filled by LanvoMex._LanvoMex_RunMode during initialization. In design mode no pens
            /// are made, nothing is drawn and the cursor is left alone.
            /// </summary>
            private bool gblRunModeIs_DebugMode = false;
            private bool gblRunModeIs_DesignMode = false;

            #region "Generic"
            /// <summary>
            /// Defaults used by the constructors: the two-argument form gets the left pair, and the
            /// right pair is always applied to the right-button ants at initialization.
            /// </summary>
            internal static Color _defaultLeftBackColor = Color.White;
            internal static Color _defaultLeftForeColor = Color.Red;
            internal static Color _defaultRightBackColor = Color.White;
            internal static Color _defaultRightForeColor = Color.Blue;
            private Control _dummyControl = new Control();

	        /// <summary>
	        /// The control whose handle is subclassed and whose mouse events drive both selections;
	        /// it is set to null by Dispose.
	        /// </summary>
	        private Control _parentControl = null;
	        public Control ParentControl 
	        { 
		        get { return this._parentControl; }
	        }

            /// <summary>
            /// Cached result of CreateGraphics, shared by every ant draw. SizeChanged, Enabled and
            /// the AntsActive setters dispose it, and _parentControl_GfxEnsureExists recreates it
            /// on the next draw.
            /// </summary>
            private Graphics _parentControlGfx = null;

            /// <summary>
            /// Gate for all mouse handling and ant drawing; see the Enabled property.
            /// </summary>
            private bool _Enabled = true;
            #endregion // Generic

            #region "Mouse Selection / Ants on the Marching"
            // Mouse Selection
            private bool leftActive = false;            // Mouse Selection is enabled Value                    :: Left-Click
            /// <summary>
            /// True from a left press with AntsActive on until the matching MouseUp or a
            /// ClearAntPath; MouseMove draws frames only while this or rightMouseTracking is set.
            /// </summary>
            private bool leftMouseTracking = false;     // Mouse is Down and movement from the Start has begun :: Left-Click

            // Ants on the March!!
            private bool leftMarchAnimate = true;       // March is On Value
            /// <summary>
            /// At -1 (or 0) the timer marches the ants. InvalidateAntPaths sets it to 1 so the next
            /// tick draws the path once and then stops the timer.
            /// </summary>
            private int leftMarchTimer_OneTick = -1;    // Marching Ants Color Change Selection Step
            /// <summary>
            /// Used as the fore pen's DashOffset. It stays between 0 and 102 as the tick moves it
            /// up and down in steps of 2.
            /// </summary>
            private int leftMarchStep = 0;              // Marching Ants Color Change Selection Step
            /// <summary>
            /// Either +2 or -2; reset to +2 whenever the march restarts.
            /// </summary>
            private int leftMarchDirection = 2;         // Marching Ants Color Change Selection Step
            private Color leftColor1 = Color.Red;       // Ant Color One (Fore)
            private Color leftColor2 = Color.White;     // Ant Color Two (Back)
            /// <summary>
            /// Rectangle path built by DrawAntPath and drawn on each tick; disposed and nulled by
            /// ClearAntPath, so a null path means there are no ants to draw.
            /// </summary>
            private GraphicsPath leftPath = null;       // Ant Path, current generate points
            /// <summary>
            /// The drag corners hold client coordinates straight from the mouse events; only
            /// DrawReversibleRectangle converts them to screen. They are reset to the really-empty
            /// marker after each drag ends.
            /// </summary>
            private Point leftPathPoint1;               // Ant Path, starting Rectangle, ScreenClient Space
            private Point leftPathPoint2;               // Ant Path, ending Rectangle, ScreenClient Space
            /// <summary>
            /// The finished selection: top-left and bottom-right corners in client coordinates,
            /// normalized and clipped by DrawAntPath. They outlive the drawn path until
            /// ForgetAntPath resets them to the really-empty marker.
            /// </summary>
            private Point leftPathPoint1Return = LanvoMex.ReallyEmptyPoint();         // Ant Path, starting Rectangle, Control Space
            private Point leftPathPoint2Return = LanvoMex.ReallyEmptyPoint();         // Ant Path, ending Rectangle, Control Space

            // Right Mouse Selection
            private bool rightActive = false;			 // Mouse Selection is enabled Value                    :: Right-Click
            /// <summary>
            /// Right-button counterpart of leftMouseTracking. The right-side fields below mirror
            /// the left ones in meaning and life cycle.
            /// </summary>
            private bool rightMouseTracking = false;	 // Mouse is Down and movement from the Start has begun :: Right-Click

            // right Ant on the March!!
            private bool rightMarchAnimate = true;		 // March is On Value :: 
            /// <summary>
            /// Right-side one-shot flag, march step and direction, with the same values and rules
            /// as the left fields above.
            /// </summary>
            private int rightMarchTimer_OneTick = -1; // Marching Ants Color Change Selection Step :: Right-Mouse
            private int rightMarchStep = 0;          // Marching Ants Color Change Selection Step :: Right-Mouse
            private int rightMarchDirection = 2;     // Marching Ants Color Change Selection Step :: Right-Mouse
            private Color rightColor1 = Color.Blue;     // rightAnt Color One (Fore)                 :: Right-Mouse
            private Color rightColor2 = Color.White;    // rightAnt Color Two (Back)                 :: Right-Mouse
            /// <summary>
            /// Right-side path and corners, kept exactly as the left ones are, but driven by the
            /// right button.
            /// </summary>
            private GraphicsPath rightPath = null;   // rightAnt Path, current generate points    :: Right-Mouse
            private Point rightPathPoint1;              // rightAnt Path, starting Rectangle, ScreenClient Space :: Right-Mouse
            private Point rightPathPoint2;              // rightAnt Path, ending Rectangle, ScreenClient Space :: Right-Mouse
            private Point rightPathPoint1Return = LanvoMex.ReallyEmptyPoint();        // rightAnt Path, starting Rectangle, Control Space :: Right-Mouse
            private Point rightPathPoint2Return = LanvoMex.ReallyEmptyPoint();        // rightAnt Path, ending Rectangle, Control Space ::

            /// <summary>
            /// cursorOriginal is what the control gets back when the tool is disabled, deactivated
            /// or disposed; the up and down cursors are shown while the tool is usable.
            /// </summary>
            private Cursor cursorOriginal = Cursors.Default; // Tool Cursor
            private Cursor cursorMouseUp = Cursors.Default; // Tool Cursor, up
            private Cursor cursorMouseDown = Cursors.Default; // Tool Cursor, down
            /// <summary>
            /// Once set, both tick methods stop drawing and switch their timer off.
            /// </summary>
            private bool _thisDisposing = false;    //  flag that the component has been told to dispose
            /// <summary>
            /// Set by WndProc and by _parentControl_MouseDown, and read by MouseUp to decide which
            /// side to finish; MouseUp sets it back to None.
            /// </summary>
            private MouseButtons mouseButtonDown = MouseButtons.None;   // Used to track the mouse-button...
            #endregion


            /// <summary>
            /// Attaches to a private dummy control with the default red-on-white left ants.
            /// </summary>
            internal LanvoMex_NativeWindow()
            {
                this._InitializeComponents(_dummyControl, _defaultLeftForeColor, _defaultLeftBackColor);
            }

            /// <summary>
            /// Subclasses parentControl with the default left colours.
            /// </summary>
            public LanvoMex_NativeWindow(Control parentControl)
            {
                this._InitializeComponents(parentControl, _defaultLeftForeColor, _defaultLeftBackColor);
            }

            /// <summary>
            /// Subclasses parentControl with the given left ant colours; the right ants still get
            /// the blue-on-white defaults.
            /// </summary>
            public LanvoMex_NativeWindow(Control parentControl, Color antForeColor, Color antBackColor)
            {
                this._InitializeComponents(parentControl, antForeColor, antBackColor);
            }

            /// <summary>
            /// Wires everything in a set order: run mode first, because the colour setters skip pen
            /// creation in design mode; then the handle, cursors, timers, event hooks and cached
            /// Graphics; and last the colours, which build the pens.
            /// </summary>
            private void _InitializeComponents(Control parentControl, Color antForeColor, Color antBackColor)
            {
                // Both flags are filled by reference before any property setter below reads them.
                LanvoMex._LanvoMex_RunMode(ref gblRunModeIs_DebugMode, ref gblRunModeIs_DesignMode);

                // subclass from the parentControl handle
                this._parentControl = parentControl;
                // Releases any handle this window already holds before attaching to parentControl.
                // Reading parentControl.Handle creates the control's handle if it does not exist
                // yet.
                if (!(this.Handle.Equals(IntPtr.Zero))) { this.ReleaseHandle(); }
                this.AssignHandle(parentControl.Handle);

                // Captures the cursor in effect now, but swaps a busy or app-starting cursor for
                // Default, so that restoring it later never leaves the control looking busy.
                this.cursorOriginal = ((Cursor.Current == Cursors.AppStarting) || (Cursor.Current == Cursors.WaitCursor)) ? Cursors.Default : Cursor.Current;
                this.cursorMouseUp = this.cursorOriginal;
                this.cursorMouseDown = this.cursorOriginal;

                // The tool cursors are loaded by resource name and replace the values copied from
                // cursorOriginal just above.
                this.cursorMouseUp = GetResource.GetResourceCursor("Images.RectangleSelectToolCursor.cur");
                this.cursorMouseDown = GetResource.GetResourceCursor("Images.RectangleSelectToolCursorMouseDown.cur");

                this.components = new System.ComponentModel.Container();
                // No Interval is set, so both timers tick at the WinForms Timer default.
                this.leftMarchTimer = new System.Windows.Forms.Timer(this.components);
                this.leftMarchTimer.Tick += new System.EventHandler(this.leftMarchTimer_Tick);
                this.rightMarchTimer = new System.Windows.Forms.Timer(this.components);
                this.rightMarchTimer.Tick += new System.EventHandler(this.rightMarchTimer_Tick);

                // Each handler is removed before it is added, so it stays attached at most once to
                // the parent's events.
                this._parentControl.MouseEnter -= new System.EventHandler(this._parentControl_MouseEnter);
                this._parentControl.MouseEnter += new System.EventHandler(this._parentControl_MouseEnter);
                this._parentControl.MouseDown -= new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseDown);
                this._parentControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseDown);
                this._parentControl.MouseUp -= new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseUp);
                this._parentControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseUp);
                this._parentControl.MouseMove -= new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseMove);
                this._parentControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseMove);
                this._parentControl.SizeChanged -= new System.EventHandler(this._parentControl_SizeChanged);
                this._parentControl.SizeChanged += new System.EventHandler(this._parentControl_SizeChanged);

                // Drawing goes straight onto the parent's surface, outside its Paint cycle, so any
                // repaint of the parent wipes the ants until the next tick draws them again.
                this._parentControlGfx = this._parentControl.CreateGraphics();

                // Mouse Selection Ants
                this.AntBackColor = antBackColor; // leftColor2 = antBackColor
                // Set after the back colour because the AntBackColor setter replaces the fore
                // colour with a contrast colour; this line puts the requested one back.
                this.AntForeColor = antForeColor; // leftColor1 = antForeColor

                // Right-Mouse Selection Ants
                this.Right_AntBackColor = _defaultRightBackColor;
                // Same order as for the left ants, so the default right fore colour survives the
                // back-colour setter.
                this.Right_AntForeColor = _defaultRightForeColor;
            }

            #region "Destroy It!"
            /// <summary>
            /// Goes through _CommonDispose(true). No GC.SuppressFinalize call is made here, so the
            /// finalizer still runs later, sets the flag and returns.
            /// </summary>
            public void Dispose()
            {
                this._CommonDispose(true);
            }

            // Destruction
            ~LanvoMex_NativeWindow()
            {
                // Called before we are killed, on the finalizer thread: the control, the
                // Graphics and the pens are not touched from here
                this._CommonDispose(false);
            }

            /// <summary>
            /// Shared by Dispose and the finalizer, so it can run twice. Each resource is
            /// null-checked before release. The flag is set first so a pending timer tick stops
            /// drawing; the finalizer stops there.
            /// </summary>
            private void _CommonDispose(bool disposing)
            {
		        this._thisDisposing = true;
                if (!disposing) { return; }

                if ((this.cursorOriginal != null))
                {
			        // The original cursor is handed back only outside design mode and only while
			        // the parent is visible.
			        if(!this.gblRunModeIs_DesignMode &&  this._parentControl.Visible) 
				        { this._parentControl.Cursor = this.cursorOriginal; }
                    this.cursorOriginal = null;
                }
                if ((this.cursorMouseUp != null)) { this.cursorMouseUp = null; }
                if ((this.cursorMouseDown != null)) { this.cursorMouseDown = null; }

                // Stop the ticker
                if ((this.leftMarchTimer != null))
                {
                    // Each timer is stopped and unhooked before it is disposed, so no queued tick
                    // can reach the pens and paths disposed below.
                    this.leftMarchTimer.Enabled = false; // Left
                    this.leftMarchTimer.Tick -= new EventHandler(this.leftMarchTimer_Tick);
                    this.leftMarchTimer.Dispose();
                    this.leftMarchTimer = null;
                }
                if ((this.rightMarchTimer != null)) // Right Mouse Selection
                {
                    this.rightMarchTimer.Enabled = false; // Right
                    this.rightMarchTimer.Tick -= new EventHandler(this.rightMarchTimer_Tick);
                    this.rightMarchTimer.Dispose();
                    this.rightMarchTimer = null;
                }

                // Stuff the garbage collector
                if ((this.leftPath != null)) { this.leftPath.Dispose(); this.leftPath = null; }
                if ((this.rightPath != null)) { this.rightPath.Dispose(); this.rightPath = null; }
                // Pens and paths are disposed and nulled, so a second pass through this method
                // skips them.
                if ((this.leftPen2 != null)) { this.leftPen2.Dispose(); this.leftPen2 = null; }
                if ((this.leftPen1 != null)) { this.leftPen1.Dispose(); this.leftPen1 = null; }
                if ((this.rightPen2 != null)) { this.rightPen2.Dispose(); this.rightPen2 = null; } // Right Mouse Selection
                if ((this.rightPen1 != null)) { this.rightPen1.Dispose(); this.rightPen1 = null; } // Right Mouse Selection
                // The cached Graphics goes before the parent reference, and the mouse and size
                // handlers are removed so the parent stops calling into this object.
                if ((this._parentControlGfx != null)) { this._parentControlGfx.Dispose(); this._parentControlGfx = null; }
                if ((this._parentControl != null))
                {
                    this._parentControl.MouseEnter -= new System.EventHandler(this._parentControl_MouseEnter);
                    this._parentControl.MouseDown -= new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseDown);
                    this._parentControl.MouseUp -= new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseUp);
                    this._parentControl.MouseMove -= new System.Windows.Forms.MouseEventHandler(this._parentControl_MouseMove);
                    this._parentControl.SizeChanged -= new System.EventHandler(this._parentControl_SizeChanged);
                    this._parentControl = null;
                }

                // Unlink the subclass
                this.ReleaseHandle();

                // The container also owns both timers; they were already disposed above.
                if ((this.components != null)) { this.components.Dispose(); }
            }
            #endregion // Destroy It!

            #region "Generic SubClass Ticker"
            /// <summary>
            /// Repaints the left selection on every tick: the solid back pen first, then the dashed
            /// fore pen at offset leftMarchStep, so the gaps between dashes show the back colour.
            /// With a one-shot pending it draws once and stops; otherwise it moves the march on. In
            /// design mode, when disabled, while disposing or with no path, it only switches the
            /// timer off.
            /// </summary>
            private void leftMarchTimer_Tick(System.Object sender, System.EventArgs e)
            {
                // The control won't pass focus to me...so I handle it
		        if(!this.gblRunModeIs_DesignMode &&  this._Enabled && !this._thisDisposing && this.leftPath != null)
		        {
                    // Drawing the path
                    this._parentControlGfx_EnsureExists();
                    // Drawing the back pen first covers the previous frame's dashes, so only the
                    // new offset is visible.
                    this._parentControlGfx.DrawPath(this.leftPen2, this.leftPath);
                    this.leftPen1.DashOffset = this.leftMarchStep;
                    this._parentControlGfx.DrawPath(this.leftPen1, this.leftPath);

                    // Only Mouse Selection, 1-Tick, for Ant-Erasure
                    if(this.leftMarchTimer_OneTick > 0 )
                    {
                        // InvalidateAntPaths sets the counter to 1, so this draw is the only one:
                        // the counter reaches 0 and the timer stops.
                        this.leftMarchTimer_OneTick -= 1;
                        if (this.leftMarchTimer_OneTick <= 0)
                        {
                            this.leftMarchTimer.Enabled = false;
                        }
                    }
                    else
                    {
                        // Marching Ants, ha ha! Move 'em forward, then back, etc...
                        this.leftMarchStep += this.leftMarchDirection;
                        // Trace of the march: the step goes 0, 2, …, 100, 102. At 102 the
                        // direction flips to -2, giving 100, 98, …, 0, -2. At -2 the step is reset
                        // to 0 and the direction to +2. Each value is used as the offset on the
                        // following tick.
                        if (this.leftMarchDirection > 0)
                        {
                            if (this.leftMarchStep > 100) { this.leftMarchDirection = this.leftMarchDirection * -1; }
                        }
                        else if (this.leftMarchStep < 0)
                        {
                            this.leftMarchStep = 0; this.leftMarchDirection = 2;
                        }
                    }
                }
                else if (!(this.leftMarchTimer == null)) { this.leftMarchTimer.Enabled = false; }
            }

            /// <summary>
            /// Right-button twin of leftMarchTimer_Tick, using rightPath, the right pens, the right
            /// counters and rightMarchTimer with the same one-shot and march rules.
            /// </summary>
            private void rightMarchTimer_Tick(System.Object sender, System.EventArgs e)
            {
		        // The control won't pass focus to me...so I handle it
		        if(!this.gblRunModeIs_DesignMode &&  this._Enabled && !this._thisDisposing && (this.rightPath != null))
		        {
			        // Drawing the path
			        this._parentControlGfx_EnsureExists();

			        this._parentControlGfx.DrawPath(this.rightPen2, this.rightPath);
			        this.rightPen1.DashOffset = this.rightMarchStep;
			        this._parentControlGfx.DrawPath(this.rightPen1, this.rightPath);

			        // Only Mouse Selection, 1-Tick, for Ant-Erasure
			        if(this.rightMarchTimer_OneTick > 0 )
			        {
				        this.rightMarchTimer_OneTick -= 1;
				        if((this.rightMarchTimer_OneTick <= 0))
				        {
					        this.rightMarchTimer.Enabled = false;
				        }
			        }
			        else
			        {
				        // Marching Ants, ha ha! Move 'em forward, then back, etc...
				        this.rightMarchStep += this.rightMarchDirection;
				        if(this.rightMarchDirection > 0)
				        {
					        if(this.rightMarchStep  > 100)
					        {
						        this.rightMarchDirection = (this.rightMarchDirection * -1);
					        }
				        }
				        else if(this.rightMarchStep < 0)	
				        {
					        this.rightMarchStep = 0; this.rightMarchDirection = 2;
				        }
			        }
		        }
		        else if(!(this.rightMarchTimer == null)) { this.rightMarchTimer.Enabled = false; }
            }

            /// <summary>
            /// Records e.Button in mouseButtonDown, the same button WndProc records, since this
            /// handler may run before WndProc (Mono) or after it (Windows). A press that starts a
            /// new selection clears any existing one first, then raises Click and, if a real
            /// rectangle was cleared, Deselect.
            /// </summary>
            private void _parentControl_MouseDown(System.Object sender, MouseEventArgs e)
            {
                this.mouseButtonDown = e.Button;
                if (this.gblRunModeIs_DesignMode || !this._Enabled) { return; }
                // The press cursor is shown for either button, and for other buttons too, even
                // when neither selection is active.
                this._parentControl.Cursor = this.cursorMouseDown;

                // e.X and e.Y are client coordinates of the parent control; no clamping is done
                // here.
                Point p1 = new Point(e.X, e.Y);

                if (this.mouseButtonDown == MouseButtons.Left)
                {
                    // This stays false unless AntsActive is on. Click is raised for every left
                    // press, but Deselect only when a real selection is dropped.
                    bool erasureEventOccurred = false;
                    if (this.leftActive)
                    {
                        // Computed before ForgetAntPath clears the Return corners. It is true only
                        // if both corners were set and differ; a zero-size selection at a single
                        // point does not count.
                        erasureEventOccurred = ((!(LanvoMex.IsReallyEmptyPoint(this.leftPathPoint1Return)))
                                    && (!(LanvoMex.IsReallyEmptyPoint(this.leftPathPoint2Return)))
                                    && !((this.leftPathPoint1Return.X == this.leftPathPoint2Return.X)
                                    && (this.leftPathPoint1Return.Y == this.leftPathPoint2Return.Y)));
                        // Clears the Return corners, the drag corners and the path, then
                        // invalidates the parent so the old ants are painted over before the new
                        // drag starts.
                        this.ForgetAntPath();

                        // The drag begins here. leftPathPoint2 is still the empty marker, so the
                        // first MouseMove draws a frame without erasing one.
                        this.leftPathPoint1 = p1; // Left, Click-Start
                        this.leftMouseTracking = true;
                    }

                    // -X-------X-
                    // Raise the event, Click
                    if ((this.ClickEvent != null)) { this.ClickEvent(this, p1); }
                    // Raise the event, Selection was revoked...if there was a selection (and a Click event occurred) 
                    if (erasureEventOccurred)
                    {
                        if ((this.RegionDeselectEvent != null)) { this.RegionDeselectEvent(this, p1); }
                    }
                }
                else if (this.mouseButtonDown == MouseButtons.Right)
                {
                    // Right-button branch: it follows the left branch step for step with the
                    // Right_ members, RightClick and RightRegionDeselect.
                    bool erasureEventOccurred__right = false;
                    if (this.rightActive)
                    {
                        erasureEventOccurred__right = ((!(LanvoMex.IsReallyEmptyPoint(this.rightPathPoint1Return))) && (!(LanvoMex.IsReallyEmptyPoint(this.rightPathPoint2Return))) && !((this.rightPathPoint1Return.X == this.rightPathPoint2Return.X) && (this.rightPathPoint1Return.Y == this.rightPathPoint2Return.Y)));
                        this.Right_ForgetAntPath();

                        this.rightPathPoint1 = p1; // Right, Click-Start
                        this.rightMouseTracking = true;
                    }

                    // -X-------X-
                    // Raise the event, Right-Click
                    if ((this.RightClickEvent != null)) { this.RightClickEvent(this, p1); }
                    // Raise the event, Selection was revoked...if there was a selection (and a Click event occurred)
                    if (erasureEventOccurred__right)
                    {
                        if ((this.RightRegionDeselectEvent != null)) { this.RightRegionDeselectEvent(this, p1); }
                    }
                }
            }

            /// <summary>
            /// Outside design mode, entering the parent shows the tool cursor when enabled, or the
            /// original cursor when disabled and visible.
            /// </summary>
            private void _parentControl_MouseEnter(System.Object sender, System.EventArgs e)
            {
                if (!(this.gblRunModeIs_DesignMode))
                {
                    //  Sub control, initialize
                    if (this._Enabled) { this._parentControl.Cursor = this.cursorMouseUp; }
                    else if (this._parentControl.Visible) { this._parentControl.Cursor = this.cursorOriginal; }
                }
            }

            private void _parentControl_MouseMove(System.Object sender, MouseEventArgs e)
            {
                // Returns unless a drag is being tracked, so moves without a pressed tool button
                // cost nothing.
                if (this.gblRunModeIs_DesignMode || !(this._Enabled) || (!(this.leftMouseTracking) && !(this.rightMouseTracking))) { return; }

                Point p1 = new Point(e.X, e.Y);
                // Clamps the point into the client rectangle. For a 200×100 client area, a move to
                // (-5, 130) becomes (0, 100), so the frame never leaves the control.
                if (p1.Y < this._parentControl.ClientRectangle.Top) { p1.Y = this._parentControl.ClientRectangle.Top; }
                if (p1.X < this._parentControl.ClientRectangle.Left) { p1.X = this._parentControl.ClientRectangle.Left; }
                if (p1.Y > this._parentControl.ClientRectangle.Bottom) { p1.Y = this._parentControl.ClientRectangle.Bottom; }
                if (p1.X > this._parentControl.ClientRectangle.Right) { p1.X = this._parentControl.ClientRectangle.Right; }

                // If both sides were tracking, the left one wins and the right frame is not
                // updated.
                if (this.leftMouseTracking)
                {
                    // DrawReversibleFrame restores the screen when the same rectangle is drawn a
                    // second time. The old frame is therefore drawn again to erase it before the
                    // corner moves, except on the first move, when point2 is still the empty
                    // marker.
                    if (!(LanvoMex.IsReallyEmptyPoint(this.leftPathPoint2))) { this.DrawReversibleRectangle(this.leftPathPoint1, this.leftPathPoint2); }

                    this.leftPathPoint2 = p1; // Left, Mouse-Move
                    this.DrawReversibleRectangle(this.leftPathPoint1, this.leftPathPoint2);
                }
                else if (this.rightMouseTracking)
                {
                    if (!(LanvoMex.IsReallyEmptyPoint(this.rightPathPoint2))) { this.DrawReversibleRectangle(this.rightPathPoint1, this.rightPathPoint2); }

                    this.rightPathPoint2 = p1;
                    this.DrawReversibleRectangle(this.rightPathPoint1, this.rightPathPoint2);
                }
            }

            /// <summary>
            /// Ends a drag. The frame is erased, and if the corners differ the clipped rectangle
            /// becomes the new selection, drawn at once and then marched by its timer. A press and
            /// release at the same point only repaints the parent. Either way the drag corners are
            /// reset.
            /// </summary>
            private void _parentControl_MouseUp(System.Object sender, MouseEventArgs e)
            {
                // With the tool off or disabled there is nothing to finish: the up cursor is
                // restored if allowed, and the recorded button is cleared.
                if (this.gblRunModeIs_DesignMode || !(this._Enabled) || (!(this.leftActive) && !(this.rightActive)))
                {
			        if (!(this.gblRunModeIs_DesignMode) && this._Enabled) { this._parentControl.Cursor = this.cursorMouseUp; }

                    this.mouseButtonDown = MouseButtons.None;
                }
                else
                {
                    this._parentControl.Cursor = this.cursorMouseUp;

                    if (this.mouseButtonDown == MouseButtons.Left)
                    {
                        // Erase the previous drawn path
                        this.leftMouseTracking = false;
                        // The recorded button is cleared first, so a later up message with no new
                        // press ends in neither branch.
                        this.mouseButtonDown = MouseButtons.None;

                        // Stops the left timer and disposes the old path, so DrawAntPath can
                        // assign a fresh one through its ref parameter.
                        this.ClearAntPath();
                        // Both corners must be real. A press with AntsActive off never sets them,
                        // so it ends in the plain repaint below.
                        if (!(LanvoMex.IsReallyEmptyPoint(this.leftPathPoint1))
                                    && !(LanvoMex.IsReallyEmptyPoint(this.leftPathPoint2)))
                        {
                            // Corners that differ in X or in Y mean a real drag; one-pixel-wide
                            // rectangles still count.
                            if (this.leftPathPoint1.X != this.leftPathPoint2.X
                                        || this.leftPathPoint1.Y != this.leftPathPoint2.Y)
                            {
                                // Need to erase the mouse-drawn rectangle
                                this.DrawReversibleRectangle(this.leftPathPoint1, this.leftPathPoint2);
                                // The Graphics may have been dropped by a resize during the drag,
                                // so it is recreated before DrawAntPath uses it.
                                this._parentControlGfx_EnsureExists();
                                // The timer starts only if AntsMarch is on and the new path has
                                // points. With marching off, the ants are drawn once and stay
                                // still until the next repaint.
                                this.leftMarchTimer.Enabled = DrawAntPath(
                                    this.leftMarchAnimate,                              // Ticker on
                                    this._parentControlGfx, ref this.leftPath,          // GFX, Path to create
                                    this.leftPen1, this.leftMarchStep, this.leftPen2,   // Pen setup
                                    ref this.leftPathPoint1, ref this.leftPathPoint2, ref this.leftPathPoint1Return, ref this.leftPathPoint2Return, // calc/return coordinates system
                                    this, this.RegionSelectEvent, null); // Event handler, form/control and link to event
                            }
                            else // Simple Click
                            {
                                // Removed this path completely
                                this.InvalidateAntPaths();
                            }
                        }
                        else
                        {
                            // No complete drag was recorded, so only the parent is repainted to
                            // clean up after the press.
                            this.InvalidateAntPaths();
                        }

                        // Get rid of the path. Not sure why we need to do this...from the original source though. Why not for the Point
                        this.leftPathPoint1 = LanvoMex.ReallyEmptyPoint();
                        // With both drag corners reset to the empty marker, the next drag's first
                        // MouseMove does not erase a frame that was never drawn, and a later up
                        // without a drag takes the plain repaint branch.
                        this.leftPathPoint2 = LanvoMex.ReallyEmptyPoint();
                    }
                    else if (this.mouseButtonDown == MouseButtons.Right)
                    {
                        // Erase the previous drawn path
                        this.rightMouseTracking = false;
                        this.mouseButtonDown = MouseButtons.None;

                        // Right-button finish: the same steps as the left branch, with
                        // rightMarchTimer and RightRegionSelectEvent.
                        this.ClearAntPath_Right();
                        if (!LanvoMex.IsReallyEmptyPoint(this.rightPathPoint1) && !LanvoMex.IsReallyEmptyPoint(this.rightPathPoint2))
                        {
                            if (this.rightPathPoint1.X != this.rightPathPoint2.X
                                        || this.rightPathPoint1.Y != this.rightPathPoint2.Y)
                            {
                                // Need to erase the mouse-drawn rectangle
                                this.DrawReversibleRectangle(this.rightPathPoint1, this.rightPathPoint2);
                                this._parentControlGfx_EnsureExists();
                                this.rightMarchTimer.Enabled =
                                    DrawAntPath(
                                        this.rightMarchAnimate,                             // Ticker on
                                        this._parentControlGfx, ref this.rightPath,         // GFX, Path to create
                                        this.rightPen1, this.rightMarchStep, this.rightPen2,        // Pen setup
                                        ref this.rightPathPoint1, ref this.rightPathPoint2, ref this.rightPathPoint1Return, ref this.rightPathPoint2Return, // calc/return coordinates system
                                        this, null, this.RightRegionSelectEvent); // Event handler, form/control and link to event
                            }
                            else // Simple Click
                            {
                                // Removed this path completely
                                this.InvalidateAntPaths();
                            }
                        }
                        else
                        {
                            this.InvalidateAntPaths();
                        }

                        // Get rid of the path. Not sure why we need to do this...from the original source though. Why not for the Point
                        this.rightPathPoint1 = LanvoMex.ReallyEmptyPoint();
                        this.rightPathPoint2 = LanvoMex.ReallyEmptyPoint();
                    }
                }
            }

            /// <summary>
            /// A resize drops both selections without raising any event. It also disposes the
            /// cached Graphics so that the next draw gets a fresh one for the resized control. In
            /// design mode nothing is touched.
            /// </summary>
            private void _parentControl_SizeChanged(System.Object sender, System.EventArgs e)
            {
                if (!(this.gblRunModeIs_DesignMode))
                {
                    this.ForgetAntPath();
                    this.Right_ForgetAntPath();
                    if ((this._parentControlGfx != null))
                    {
                        this._parentControlGfx.Dispose();
                        this._parentControlGfx = null;
                    }
                }
            }
            #endregion // Generic SubClass Ticker

            #region "Ant Path Creation"
            /// <summary>
            /// Resets the left march to its start values, stops the timer and disposes the path.
            /// The drag and Return corners are left alone, and ants already on screen are not
            /// painted over here.
            /// </summary>
            private void ClearAntPath()
            {
                this.leftMouseTracking = false;
                this.leftMarchTimer.Enabled = false;
                this.leftMarchTimer_OneTick = -1;
                this.leftMarchStep = 0;
                this.leftMarchDirection = 2;
                if ((this.leftPath != null)) { this.leftPath.Dispose(); this.leftPath = null; }
            }

            /// <summary>
            /// Right-side twin of ClearAntPath.
            /// </summary>
            private void ClearAntPath_Right()
            {
                this.rightMouseTracking = false;
                this.rightMarchTimer.Enabled = false;
                this.rightMarchTimer_OneTick = -1;
                this.rightMarchStep = 0;
                this.rightMarchDirection = 2;
                if ((this.rightPath != null)) { this.rightPath.Dispose(); this.rightPath = null; }
            }

            /// <summary>
            /// Lazily recreates the shared Graphics after something has disposed it; callers invoke
            /// this before each draw.
            /// </summary>
            private void _parentControlGfx_EnsureExists()
            {
                if ((this._parentControlGfx == null)) { this._parentControlGfx = this._parentControl.CreateGraphics(); }
            }

            // Used temporarily to show actions...moving left/top
            private void DrawReversibleRectangle(Point p1, Point p2)
            {
                // Normalize the rectangle.
                Point loc1 = this._parentControl.PointToScreen(p1);
                // DrawReversibleFrame works in screen coordinates, so both client points are
                // converted first. The frame is then drawn white and dashed.
                Point loc2 = this._parentControl.PointToScreen(p2);
                // After normalizing, loc1 is the top-left and loc2 the bottom-right, whichever way
                // the mouse was dragged.
                NormalizedPoints(ref loc1, ref loc2);
                Rectangle rect = NormalizedRectangle(loc1, loc2);
                // Draw Frame
                ControlPaint.DrawReversibleFrame(rect, Color.White, FrameStyle.Dashed);
            }

            /// <summary>
            /// Orders two corners so that p1 holds the smaller X and Y and p2 the larger. X and Y
            /// are swapped independently: (50,10) and (20,40) become (20,10) and (50,40). The
            /// points are left unchanged if either is the really-empty marker.
            /// </summary>
            private static void NormalizedPoints(ref Point p1, ref Point p2)
            {
                // The lock is taken on the type object, so these static helpers are serialized
                // across every instance.
                lock (typeof(LanvoMex_NativeWindow))
                {
                    if (!LanvoMex.IsReallyEmptyPoint(p1) && !LanvoMex.IsReallyEmptyPoint(p2)) // If they are empty points ignore
                    {
                        if (p1.X > p2.X || p1.Y > p2.Y)
                        {
                            // if p1.X > p2.X   do X direction swapping
                            // if p1.Y > p2.Y   do Y direction swapping
                            Point pt1 = p1;
                            Point pt2 = p2;

                            // X direction swapping
                            if (p1.X > p2.X)
                            {
                                pt1.X = p2.X;
                                pt2.X = p1.X;
                            }

                            // Y direction swapping
                            if (p1.Y > p2.Y)
                            {
                                pt1.Y = p2.Y;
                                pt2.Y = p1.Y;
                            }
                            p1 = pt1;
                            p2 = pt2;
                        }
                    }
                }
            }

            /// <summary>
            /// Builds a rectangle from two corners in any order, using the smaller coordinate as
            /// the origin and the difference as the size: (50,10) and (20,40) give X=20, Y=10,
            /// Width=30, Height=30.
            /// </summary>
            private static Rectangle NormalizedRectangle(Point p1, Point p2)
            {
                lock (typeof(LanvoMex_NativeWindow))
                {
                    Rectangle r = new Rectangle();

                    if (!LanvoMex.IsReallyEmptyPoint(p1) && !LanvoMex.IsReallyEmptyPoint(p2)) // If they are empty points ignore
                    {
                        if (p1.X < p2.X)
                        {
                            r.X = p1.X;
                            r.Width = p2.X - p1.X;
                        }
                        else
                        {
                            r.X = p2.X;
                            r.Width = p1.X - p2.X;
                        }

                        if (p1.Y < p2.Y)
                        {
                            r.Y = p1.Y;
                            r.Height = p2.Y - p1.Y;
                        }
                        else
                        {
                            r.Y = p2.Y;
                            r.Height = p1.Y - p2.Y;
                        }
                    }
                    else
                    {
                        // If either point is the empty marker, the result sits at p1 with width
                        // and height -1.
                        r.X = p1.X;
                        r.Y = p1.Y;
                        r.Width = -1;
                        r.Height = -1;
                    }
                    return r;
                }
            }

            /// <summary>
            /// Clips a rectangle to the control's client area, with left and top held between 0 and
            /// right/bottom. For a 200×100 client area, (-10,20,300,50) has edges l=-10, t=20,
            /// r=290, b=70 and becomes (0,20,200,50).
            /// </summary>
            private static Rectangle ValidateRectangle(Control theControl, Rectangle PathRect)
            {
                lock (typeof(LanvoMex_NativeWindow))
                {
                    int l = PathRect.Left;
                    int t = PathRect.Top;
                    int r = PathRect.Right;
                    int b = PathRect.Bottom;

                    // Only right and bottom are compared with the client rectangle. Left and top
                    // are compared with 0, which is where a client rectangle starts.
                    if (r > theControl.ClientRectangle.Right)
                    {
                        r = theControl.ClientRectangle.Right;
                    }
                    if (b > theControl.ClientRectangle.Bottom)
                    {
                        b = theControl.ClientRectangle.Bottom;
                    }

                    if (l < 0)
                    {
                        l = 0;
                    }
                    else if (l > r)
                    {
                        l = r;
                    }
                    if (t < 0)
                    {
                        t = 0;
                    }
                    else if (t > b)
                    {
                        t = b;
                    }

                    return new Rectangle(l, t, r - l, b - t);
                }
            }

            /// <summary>
            /// Turns the drag corners into the Return corners (normalized and clipped to the
            /// control), fills the path with that rectangle, draws the ants once as a timer tick
            /// does and raises the select event given, if any. Returns whether marching should
            /// start: only when a path exists and marching is on.
            /// </summary>
            private bool DrawAntPath(bool tickerOn, Graphics gfx, ref GraphicsPath path,
                                     Pen antPen, int marchStep, Pen backPen,
                                     ref Point p1, ref Point p2, ref Point p1Return, ref Point p2Return,
                                     object sender, RegionSelectEventHandler selectEvent, RightRegionSelectEventHandler rightSelectEvent)
            {
                // Normalizes the caller's drag corners in place through ref, so the caller's
                // fields are top-left/bottom-right afterwards.
                NormalizedPoints(ref p1, ref p2);
                Rectangle rect = ValidateRectangle(this._parentControl, NormalizedRectangle(p1, p2));
                // The Return corners hold the clipped result: Location as top-left and (Right,
                // Bottom) as bottom-right, in client coordinates.
                p1Return = rect.Location;
                p2Return = new Point(rect.Right, rect.Bottom);

                // The caller's path field is replaced here; each caller disposes the old one first
                // through ClearAntPath or ClearAntPath_Right.
                path = new GraphicsPath();
                path.AddRectangle(rect);
                // Drawn in the same order as a timer tick, back then fore, so the first frame
                // matches what the march will show.
                gfx.DrawPath(backPen, path);
                antPen.DashOffset = marchStep;
                gfx.DrawPath(antPen, path);

                // Each caller passes at most one of the two handlers; SetAntPath and
                // Right_SetAntPath pass neither, so setting a selection from code raises no select
                // event.
                if ((selectEvent != null)) { selectEvent(sender, rect); }
                if ((rightSelectEvent != null)) { rightSelectEvent(sender, rect); }

                return tickerOn && path.PointCount > 0;
            }

            // Makes the rectangle the selection, as a finished drag does
            public void SetAntPath(Rectangle PathRect)
            {
                // Drops any running left march and its path before the new rectangle is drawn.
                this.ClearAntPath();
                // Clipped first, so no corner is negative (a "really empty" point)
                Rectangle rect = ValidateRectangle(this._parentControl, PathRect);
                // The clipped rectangle is handed to DrawAntPath as drag corners, so it follows
                // the same path as a mouse drag and fills the Return corners and SelectedRect.
                this.leftPathPoint1 = rect.Location;
                this.leftPathPoint2 = new Point(rect.Right, rect.Bottom);
                this._parentControlGfx_EnsureExists();
                this.leftMarchTimer.Enabled = DrawAntPath(this.leftMarchAnimate, this._parentControlGfx, ref this.leftPath,
                                    this.leftPen1, this.leftMarchStep, this.leftPen2,
                                    ref this.leftPathPoint1, ref this.leftPathPoint2, ref this.leftPathPoint1Return, ref this.leftPathPoint2Return,
                                    this, null, null);
                // The drag corners are reset afterwards, as MouseUp does, so the next MouseMove
                // does not erase a frame that was never drawn.
                this.leftPathPoint1 = LanvoMex.ReallyEmptyPoint();
                this.leftPathPoint2 = LanvoMex.ReallyEmptyPoint();
            }

            /// <summary>
            /// Right-button twin of SetAntPath: it makes the clipped rectangle the right selection
            /// without raising RightRegionSelect.
            /// </summary>
            public void Right_SetAntPath(Rectangle PathRect)
            {
                this.ClearAntPath_Right();
                // Clipped first, so no corner is negative (a "really empty" point)
                Rectangle rect = ValidateRectangle(this._parentControl, PathRect);
                this.rightPathPoint1 = rect.Location;
                this.rightPathPoint2 = new Point(rect.Right, rect.Bottom);
                this._parentControlGfx_EnsureExists();
                this.rightMarchTimer.Enabled = DrawAntPath(this.rightMarchAnimate, this._parentControlGfx, ref this.rightPath,
                                    this.rightPen1, this.rightMarchStep, this.rightPen2,
                                    ref this.rightPathPoint1, ref this.rightPathPoint2, ref this.rightPathPoint1Return, ref this.rightPathPoint2Return,
                                    this, null, null);
                this.rightPathPoint1 = LanvoMex.ReallyEmptyPoint();
                this.rightPathPoint2 = LanvoMex.ReallyEmptyPoint();
            }

            // Cleans things up
            public void EraseAntPath()
            {
                // Stops and drops the left path and its drag corners but keeps the Return corners,
                // so SelectedRect still reports the last selection; ForgetAntPath clears those
                // too.
                this.ClearAntPath();
                this.leftPathPoint1 = LanvoMex.ReallyEmptyPoint();
                this.leftPathPoint2 = LanvoMex.ReallyEmptyPoint();
                // The repaint wipes the ants from the parent; see InvalidateAntPaths for the
                // one-shot redraw that follows.
                this.InvalidateAntPaths();
            }

            /// <summary>
            /// Right-button twin of EraseAntPath; the right Return corners are kept.
            /// </summary>
            public void Right_EraseAntPath()
            {
                this.ClearAntPath_Right();
                this.rightPathPoint1 = LanvoMex.ReallyEmptyPoint();
                this.rightPathPoint2 = LanvoMex.ReallyEmptyPoint();
                this.InvalidateAntPaths();
            }

            /// <summary>
            /// Repaints the whole parent and its children, which wipes both sides' ants at once.
            /// For a side whose timer is stopped but whose Return corners still hold a real
            /// rectangle, one tick is scheduled: it redraws that side if its path still exists, or
            /// just switches the timer off when the path is gone.
            /// </summary>
            private void InvalidateAntPaths()
            {
                // Invalidate only queues the repaint, so the ants disappear when the parent next
                // paints.
                this._parentControl.Invalidate(true); // Force to recreate the background (solves the mouse-drawn path recleanup)

                // Create a nice slow erasure
                if (!this.leftMarchTimer.Enabled && !LanvoMex.IsReallyEmptyPoint(this.leftPathPoint1Return)      // Left
                        && !LanvoMex.IsReallyEmptyPoint(this.leftPathPoint2Return))
                {
                    if (this.leftPathPoint1Return.X != this.leftPathPoint2Return.X
                                || this.leftPathPoint1Return.Y != this.leftPathPoint2Return.Y)
                    {
                        // Marching sides are skipped because their own ticks keep redrawing them.
                        // Here the timer is started for a single tick.
                        this.leftMarchTimer_OneTick = 1;
                        this.leftMarchTimer.Enabled = true;							// Left
                    }
                }

                if (!this.rightMarchTimer.Enabled && !LanvoMex.IsReallyEmptyPoint(this.rightPathPoint1Return)    // Right Mouse Selection
                            && !LanvoMex.IsReallyEmptyPoint(this.rightPathPoint2Return))
                {
                    if (this.rightPathPoint1Return.X != this.rightPathPoint2Return.X
                                || this.rightPathPoint1Return.Y != this.rightPathPoint2Return.Y)
                    {
                        this.rightMarchTimer_OneTick = 1;
                        this.rightMarchTimer.Enabled = true;						// Right Mouse Selection
                    }
                }
            }

            // Cleans Things Up AND Resets the Point Values
            public void ForgetAntPath()
            {
                // Clearing the Return corners first means SelectedRect reports empty and
                // InvalidateAntPaths schedules no one-shot tick for this side.
                this.leftPathPoint1Return = LanvoMex.ReallyEmptyPoint();
                this.leftPathPoint2Return = LanvoMex.ReallyEmptyPoint();
                this.EraseAntPath();
            }

            /// <summary>
            /// Right-button twin of ForgetAntPath.
            /// </summary>
            public void Right_ForgetAntPath()
            {
                this.rightPathPoint1Return = LanvoMex.ReallyEmptyPoint();
                this.rightPathPoint2Return = LanvoMex.ReallyEmptyPoint();
                this.Right_EraseAntPath();
            }

            /// <summary>
            /// Hides the ants without removing the selection by giving the fore pen the back
            /// colour, after which AntsMarchFutile is true. A later AntBackColor assignment brings
            /// a contrast colour back.
            /// </summary>
            public void ExterminateAnts()
            {
                this.AntForeColor = this.AntBackColor;
            }

            /// <summary>
            /// Right-button twin of ExterminateAnts.
            /// </summary>
            public void Right_ExterminateAnts()
            {
                this.Right_AntForeColor = this.Right_AntBackColor;
            }
            #endregion // Ant Path Creation

            #region "Sub-Classing Properties"
            /// <summary>
            /// Turns left-button selection on or off; assigning the current value does nothing.
            /// Outside design mode a change updates the cursor and erases the left ants while
            /// keeping the Return corners. It drops the cached Graphics once neither side is
            /// active.
            /// </summary>
            public bool AntsActive
            {
                get { return this.leftActive; }
                set
                {
                    if (this.leftActive != value)
                    {
                        this.leftActive = value;

                        if (!this.gblRunModeIs_DesignMode)
                        {
                            // Show a changed cursor
                            if (this.leftActive || this.rightActive) { this._parentControl.Cursor = this.cursorMouseUp; }
                            else if (this._parentControl.Visible) { this._parentControl.Cursor = this.cursorOriginal; }

                            // The left ants are erased on both switching on and switching off, so
                            // no stale selection remains drawn.
                            this.EraseAntPath();
                            if (!(this.leftActive) && !(this.rightActive) && (this._parentControlGfx != null))
                            {
                                this._parentControlGfx.Dispose();
                                this._parentControlGfx = null;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Right-button twin of AntsActive. The cursor choice looks at both flags, so turning
            /// one side off keeps the tool cursor while the other is on.
            /// </summary>
            public bool Right_AntsActive
            {
                get { return this.rightActive; }
                set
                {
                    if (this.rightActive != value)
                    {
                        this.rightActive = value;

                        if (!this.gblRunModeIs_DesignMode)
                        {
                            // Show a changed cursor
                            if (this.leftActive || this.rightActive) { this._parentControl.Cursor = this.cursorMouseUp; }
                            else if (this._parentControl.Visible) { this._parentControl.Cursor = this.cursorOriginal; }

                            this.Right_EraseAntPath();
                            if (!(this.leftActive) && !(this.rightActive) && (this._parentControlGfx != null))
                            {
                                this._parentControlGfx.Dispose();
                                this._parentControlGfx = null;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Setting the back colour also replaces the fore colour with a contrast colour, so set
            /// the fore colour afterwards to override it. The replaced pens are disposed.
            /// </summary>
            public Color AntBackColor
            {
                get { return this.leftColor2; }
                set
                {
                    this.leftColor2 = value;
                    // Pens are built only outside design mode, so in design mode the colour is
                    // stored but nothing can be drawn with it.
                    if (!(this.gblRunModeIs_DesignMode)) { if ((this.leftPen2 != null)) { this.leftPen2.Dispose(); } this.leftPen2 = new Pen(this.leftColor2, 1); }
                    // Runs even in design mode; the AntForeColor setter again skips the pen there.
                    this.AntForeColor = ControlsAdjust.IdealContrastColor(this.leftColor2);
                }
            }

            /// <summary>
            /// Right-button twin of AntBackColor: it sets the right back pen and replaces the right
            /// fore colour with a contrast colour.
            /// </summary>
            public Color Right_AntBackColor
            {
                get { return this.rightColor2; }
                set
                {
                    this.rightColor2 = value;
                    if (!(this.gblRunModeIs_DesignMode)) { if ((this.rightPen2 != null)) { this.rightPen2.Dispose(); } this.rightPen2 = new Pen(this.rightColor2, 1); }
                    this.Right_AntForeColor = ControlsAdjust.IdealContrastColor(this.rightColor2);
                }
            }

            public Color AntForeColor
            {
                get { return this.leftColor1; }
                set
                {
                    // Each assignment disposes the old pen and builds a new one, so a dash offset
                    // set by a tick is not carried over.
                    this.leftColor1 = value;
                    if (!(this.gblRunModeIs_DesignMode))
                    {
                        if ((this.leftPen1 != null)) { this.leftPen1.Dispose(); }
                        this.leftPen1 = new Pen(this.leftColor1, 1);
                        this.leftPen1.DashStyle = DashStyle.Dash;
                        // The pattern is 6 units of dash and 4 of gap, so it repeats every 10
                        // pixels at width 1. Each tick's change of 2 in DashOffset shifts the
                        // dashes by 2 pixels.
                        this.leftPen1.DashPattern = new float[] { 6, 4 };
                    }
                }
            }

            /// <summary>
            /// Right-button twin of AntForeColor, with the same 6-and-4 dash pattern.
            /// </summary>
            public Color Right_AntForeColor
            {
                get { return this.rightColor1; }
                set
                {
                    this.rightColor1 = value;
                    if (!(this.gblRunModeIs_DesignMode))
                    {
                        if ((this.rightPen1 != null)) { this.rightPen1.Dispose(); }
                        this.rightPen1 = new Pen(this.rightColor1, 1);
                        this.rightPen1.DashStyle = DashStyle.Dash;
                        this.rightPen1.DashPattern = new float[] { 6, 4 };
                    }
                }
            }

            /// <summary>
            /// Every assignment, even of the same value, resets the march counters and cancels a
            /// pending one-shot. The timer runs only outside design mode, on a real parent, with
            /// marching on and a path that has points.
            /// </summary>
            public bool AntsMarch
            {
                get { return this.leftMarchAnimate; }
                set
                {
                    this.leftMarchAnimate = value;

                    // Restart the Ticker
                    this.leftMarchTimer_OneTick = -1;
                    this.leftMarchStep = 0;
                    this.leftMarchDirection = 2;

                    // The dummy parent of the internal constructor never starts a timer.
                    if (!this.gblRunModeIs_DesignMode  && this._parentControl != null
                        && this._parentControl != this._dummyControl && this.leftMarchAnimate
                        && (this.leftPath != null) && this.leftPath.PointCount > 0)
                    {
                        this.leftMarchTimer.Enabled = true;
                    }
                    else
                    {
                        this.leftMarchTimer.Enabled = false;
                    }
                }
            }

            /// <summary>
            /// Right-button twin of AntsMarch.
            /// </summary>
            public bool Right_AntsMarch
            {
                get { return this.rightMarchAnimate; }
                set
                {
                    this.rightMarchAnimate = value;

                    // Restart the Ticker
                    this.rightMarchTimer_OneTick = -1;
                    this.rightMarchStep = 0;
                    this.rightMarchDirection = 2;

                    if (!this.gblRunModeIs_DesignMode && (this._parentControl != null)
                                && (this._parentControl != this._dummyControl) && this.rightMarchAnimate
                                && this.rightPath != null && this.rightPath.PointCount > 0)
                    {
                        this.rightMarchTimer.Enabled = true;
                    }
                    else
                    {
                        this.rightMarchTimer.Enabled = false;
                    }
                }
            }

            // Read-only and not found in the Properties
            private bool AntsMarchFutile
            {
                // True when the fore and back pens have the same colour, so a march would show no
                // visible movement.
                get
                {
                    if (this.AntForeColor == this.AntBackColor) { return true; }
                    else { return false; }
                }

            }

            /// <summary>
            /// Right-button twin of AntsMarchFutile.
            /// </summary>
            private bool Right_AntsMarchFutile
            {
                get
                {
                    if (this.Right_AntForeColor == this.Right_AntBackColor) { return true; }
                    else { return false; }
                }
            }

            /// <summary>
            /// Assigning the current value does nothing. Outside design mode, any change restores
            /// the original cursor, erases both sides' ants while keeping their Return corners, and
            /// drops the cached Graphics. After re-enabling, MouseEnter puts the tool cursor back.
            /// </summary>
            public bool Enabled
            {
                get { return this._Enabled; }
                set
                {
		
                    if (this._Enabled != value)
                    {
                        this._Enabled = value;

                        if (!this.gblRunModeIs_DesignMode)
                        {
                            // Show a changed cursor
                            if (this._parentControl.Visible) { this._parentControl.Cursor = this.cursorOriginal; }

                            // Erase path...no path can be created when disabled
                            this.EraseAntPath();
                            // While disabled the tick methods switch their timers off, and the
                            // mouse handlers return early, so no new path can appear.
                            this.Right_EraseAntPath();

                            if ((this._parentControlGfx != null))
                            {
                                this._parentControlGfx.Dispose();
                                this._parentControlGfx = null;
                            }
                        }
			
                    }
                }
            }

            // Selection(s)
            // :: Read-Only :: Left-Click
            public Point SelectedPointTL  // (Left, click-start Location State)
            {
                // Top-left of the last left selection in client coordinates, or the really-empty
                // marker when there is none. The bottom-right and right-side getters below follow
                // the same rule.
                get { return this.leftPathPoint1Return; }
            }

            // :: Read-Only :: Right-Click
            public Point Right_SelectedPointTL // (Right, click-start Location State)
            {
                get { return this.rightPathPoint1Return; }
            }

            // :: Read-Only :: Left-Click
            public Point SelectedPointBR  // (Left, click-end Location State)
            {
                get { return this.leftPathPoint2Return; }
            }

            // :: Read-Only :: Right-Click
            public Point Right_SelectedPointBR // (Right, click-end Location State)
            {
                get { return this.rightPathPoint2Return; }
            }

            // :: Read-Only
            public Rectangle SelectedRect  // (Left, click-start/end Rectangle State)
            {
                get
                {
                    // Both Return corners must be real; otherwise the empty rectangle from
                    // LanvoMex.ReallyEmptyRectangle is returned.
                    if (!LanvoMex.IsReallyEmptyPoint(this.leftPathPoint1Return) && !LanvoMex.IsReallyEmptyPoint(this.leftPathPoint2Return))
                    {
                        // The stored Return fields themselves are normalized in place by this
                        // getter. After DrawAntPath they are already ordered, so normally nothing
                        // is swapped.
                        NormalizedPoints(ref this.leftPathPoint1Return, ref this.leftPathPoint2Return);
                        return NormalizedRectangle(this.leftPathPoint1Return, this.leftPathPoint2Return);
                    }
                    else { return LanvoMex.ReallyEmptyRectangle(); }
                }
            }

            // :: Read-Only
            public Rectangle Right_SelectedRect// (Right, click-start/end Rectangle State)
            {
                get
                {
                    // Right-button twin of SelectedRect, with the same in-place normalizing of the
                    // right Return corners.
                    if (!LanvoMex.IsReallyEmptyPoint(this.rightPathPoint1Return) && !LanvoMex.IsReallyEmptyPoint(this.rightPathPoint2Return))
                    {
                        NormalizedPoints(ref this.rightPathPoint1Return, ref this.rightPathPoint2Return);
                        return NormalizedRectangle(this.rightPathPoint1Return, this.rightPathPoint2Return);
                    }
                    else { return LanvoMex.ReallyEmptyRectangle(); }
                }
            }
            #endregion // Sub-Classing Properties

            #region "Mouse-Message Tracking/Firing"
            /// <summary>
            /// Records which button went down, for _parentControl_MouseDown and MouseUp. On Windows
            /// the parent control raises MouseDown from inside base.WndProc, after this; Mono hands
            /// the message to the control first, so MouseDown records e.Button itself too.
            /// </summary>
            protected override void WndProc(ref Message message)
            {
                // Every message reaches base.WndProc, so the parent's own handling and its
                // MouseDown and MouseUp events still take place.
                switch (message.Msg)
                {
                    // The button is recorded before base.WndProc, so on Windows it is already set
                    // when the parent raises MouseDown.
                    case WM_LBUTTONDOWN:
                        this.mouseButtonDown = MouseButtons.Left;
                        base.WndProc(ref message);
                        break;
                    // Up messages change nothing here; _parentControl_MouseUp reads
                    // mouseButtonDown and clears it.
                    case WM_LBUTTONUP:
                        base.WndProc(ref message);
                        break;
                    case WM_RBUTTONDOWN:
                        this.mouseButtonDown = MouseButtons.Right;
                        base.WndProc(ref message);
                        break;
                    case WM_RBUTTONUP:
                        base.WndProc(ref message);
                        break;
                    default:
                        base.WndProc(ref message);
                        break;
                }
            }
            #endregion // Mouse-Message Tracking/Firing
        }
    }

}
