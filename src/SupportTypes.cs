using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace WelveVo.LanvoMex
{
	internal class GetResource
	{
		public GetResource()
		{
		}

		//returns a cursor loaded from the specified embedded resource
		public static Cursor GetResourceCursor(string fileName)
		{
			Cursor retCursor = Cursors.Default;
			Stream cursorStream = GetResourceStream(1, fileName);
		
			if (cursorStream != null)
			{
				// The stream is closed straight after the cursor is built, so the cursor must not
				// read from it later.
				retCursor = new Cursor(cursorStream);
				cursorStream.Close();
			}

			return retCursor;
		}
		
		//function to return a stream. This uses a stack backtrace to determine the namespace of the calling class and get the resource into a stream
		//based on the fileName variable.
		private static Stream GetResourceStream(int traceFrame, string fileName)
		{
			//set up the namespace and resource using a stack trace to find out the calling class' namespace, then look up
			//the resource at that namespace using the name given in the function call
			StackTrace  stackTrace = new StackTrace();
			// Frame 0 is this method and frame traceFrame is the direct caller; adding one skips
			// that caller too, so with traceFrame 1 the namespace comes from whoever called
			// GetResourceCursor.
			StackFrame	stackFrame = stackTrace.GetFrame(traceFrame + 1);
			MethodBase	methodBase = stackFrame.GetMethod();
			Type		methodType = methodBase.DeclaringType;
			Assembly	methodAssy = methodType.Assembly;

			return GetResourceStream(methodAssy, methodType.Namespace, fileName);
		}

		public static Stream GetResourceStream(Assembly assembly, string namespaceName, string fileName)
		{
			Stream iconStream = null;

			try
			{
				// The manifest name is namespace, a dot, then the file name; if no resource has
				// that name the result is null, and GetResourceCursor then returns the default
				// cursor.
				iconStream = assembly.GetManifestResourceStream(namespaceName + "." + fileName);
			}
			catch
			{
				if (iconStream != null)
				{
					iconStream.Close();
				}
				
				return null;
			}

			return iconStream;
		}
	}

    internal class ControlsAdjust
    {
        #region ideal contrast color
        /// <summary>
        ///     selector for selecting ideal color of text to write on a background color.
        /// </summary>
        /// <param name="parmColor">
        ///     color parameter to decide and select adverse color to use for contrast.
        /// </param>
        /// <returns>
        ///     adverse color to use with the same background.
        /// </returns>
        public static Color IdealContrastColor(Color parmColor)
        {
            return IdealContrastColor(parmColor, 105);
        }

        public static Color IdealContrastColor(Color parmColor, int colorThreshold)
        {
            int defaultThreshold = 105;

            // Thresholds outside 1 to 254 are ignored and 105 is used.
            if (colorThreshold > 0 && colorThreshold < 255)
            {
                defaultThreshold = colorThreshold;
            }

            // Perceived luminance from weighted channels; pure red gives 255*0.299, about 76.
            int colorIndex = Convert.ToInt32((parmColor.R * 0.299) + (parmColor.G * 0.587) + (parmColor.B * 0.114));
            // Black text when the background luminance is above 255 minus the threshold. With the
            // default 105, luminance 151 or more gives black; red at 76 gives white.
            return (255 - colorIndex < defaultThreshold) ? Color.Black : Color.White;
        }
        #endregion
    }

	public delegate void RegionSelectEventHandler(object sender, Rectangle SelectedRect);
	public delegate void RegionDeselectEventHandler(object sender, Point ClickedPoint);
	public delegate void RightRegionSelectEventHandler(object sender, Rectangle SelectedRect);
	public delegate void RightRegionDeselectEventHandler(object sender, Point ClickedPoint);
	public delegate void ClickEventHandler(object sender, Point ClickedPoint);
	public delegate void RightClickEventHandler(object sender, Point ClickedPoint);
}
