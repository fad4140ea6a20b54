/*
 * Adds the platform's safe-area insets to the padding of three layouts, and recomputes only when
 * the page size changes. Each instance remembers the padding the views had the first time it
 * applied insets. Later calls add the insets to those original values rather than to padding that
 * already includes insets.
 */
using System;
using Syncfusion.XForms.Themes;
using REALShufflePlayer.Forms.Interfaces;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Helpers
{
    public class PaddingHelper
    {
        double _lastWidth = 0;
        double _lastHeight = 0;
        Thickness? _originalFullPadding = null;
        Thickness? _originalTopPadding = null;
        Thickness? _originalBottomPadding = null;

        readonly IPlatformService _platformService;

        public PaddingHelper()
        {
            _platformService = DependencyService.Get<IPlatformService>();
        }

        /// <summary>
        /// Runs only when width or height differs from the previous call by more than 0.1, so a
        /// repeat call with the same size, or a first call at 0 by 0, does nothing. For example, an
        /// original top padding of 10 plus a top inset of 44 gives 54. If a later size brings an
        /// inset of 0, the result is 10, not 54.
        /// </summary>
        public void SetPaddingIfNeeded(double width, double height, Layout fullView, Layout topView, Layout bottomView)
        {
            if (Math.Abs(_lastWidth - width) > 0.1 || Math.Abs(_lastHeight - height) > 0.1) //-V3024
            {
                _lastWidth = width;
                _lastHeight = height;

                if (_platformService != null)
                {
                    if (_originalFullPadding == null)
                    {
                        _originalFullPadding = fullView.Padding;
                    }
                    if (_originalTopPadding == null)
                    {
                        _originalTopPadding = topView.Padding;
                    }
                    if (_originalBottomPadding == null)
                    {
                        _originalBottomPadding = bottomView.Padding;
                    }
                    fullView.Padding = AddThicknesses(_platformService.FullAreaPadding(), (Thickness)_originalFullPadding);
                    topView.Padding = AddThicknesses(_platformService.TopAreaPadding(), (Thickness)_originalTopPadding);
                    bottomView.Padding = AddThicknesses(_platformService.BottomAreaPadding(), (Thickness)_originalBottomPadding);
                }
            }
        }

        Thickness AddThicknesses(Thickness a, Thickness b)
        {
            return new Thickness(a.Left + b.Left, a.Top + b.Top, a.Right + b.Right, a.Bottom + b.Bottom);
        }
    }
}
