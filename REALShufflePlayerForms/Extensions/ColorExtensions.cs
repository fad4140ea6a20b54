/*
 * Converts colours between the shared SystemColor type, which holds 0–255 integers, and
 * Xamarin.Forms Color, which holds 0–1 doubles. It can also darken a colour by lowering its
 * luminosity.
 */
using REALShufflePlayer.Shared;
using REALShufflePlayer.Shared.Models;
using Xamarin.Forms;
using Xamarin.Essentials;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.Extensions
{
    public static class ColorExtensions
	{
		/// <summary>
		/// Uses only the red, green and blue values, so alpha is dropped.
		/// </summary>
		public static Color AsColor(this SystemColor systemColor)
		{
			return Color.FromRgb(systemColor.R, systemColor.G, systemColor.B);
		}
		public static Color Darker(this Color color)
		{
			// Lowers luminosity by a fixed 0.2, so a value of 0.5 becomes 0.3.
			return color.WithLuminosity(color.Luminosity - 0.2);
		}
		public static SystemColor ToSystemColor(this Color color)
		{
			return new SystemColor
			{
				A = (int)(255 * color.A),
				R = (int)(255 * color.R),
				G = (int)(255 * color.G),
				B = (int)(255 * color.B)
			};
		}
	}
}
