/*
 * Defines an Android platform effect whose hooks are empty, so attaching it leaves the native
 * control unchanged.
 */
using Android.Graphics;
using Android.Widget;
using Thread = System.Threading.Thread;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

using static Xamarin.Forms.Platform.Android.AppCompat.Platform;
using AColor = Android.Graphics.Color;
using Android.Views;

namespace REALShufflePlayer.Forms.Droid.Effects
{
    public class SliderEffect : PlatformEffect
    {
        protected override void OnDetached() { }
        /// <summary>
        /// Empty attach hook: no native view properties are altered.
        /// </summary>
        protected override void OnAttached() { }
        public SliderEffect() : base() { }
    }
}
