/*
 * Holds one album-art candidate and the ImageSource that displays it, built from either a stream
 * factory or a URI depending on the constructor used. Each property raises PropertyChanged only
 * when its value changes, so bound views refresh without redundant notifications.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Models
{
	public class AlbumArtSuggestion : INotifyPropertyChanged
	{
		private ImageSource _image;
		private Func<Stream> _stream;
		private Uri _uri;

		#region Constructor

		public AlbumArtSuggestion()
		{
		}

		public AlbumArtSuggestion(Func<Stream> image)
		{
			Stream = image;
			// The delegate is handed on rather than called, so no stream is opened here. The image
			// source pulls the stream when it loads.
			Image = ImageSource.FromStream(image);
		}

		public AlbumArtSuggestion(Uri uri)
		{
			Uri = uri;
			Image = ImageSource.FromUri(uri);
		}

		#endregion

		#region events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region properties

		public ImageSource Image
		{
			get => _image;
			set
			{
				// Skipping equal values means reassigning the same source raises no
				// PropertyChanged and triggers no reload in bound images.
				if (Equals(value, _image))
				{
					return;
				}

				_image = value;
				OnPropertyChanged();
			}
		}

		public Func<Stream> Stream
		{
			get => _stream;
			set
			{
				if (Equals(value, _stream))
				{
					return;
				}

				_stream = value;
				OnPropertyChanged();
			}
		}

		public Uri Uri
		{
			get => _uri;
			set
			{
				if (Equals(value, _uri))
				{
					return;
				}

				_uri = value;
				OnPropertyChanged();
			}
		}

		#endregion

		#region methods

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		#endregion
	}
}
