/*
 * Builds the Xamarin.Forms templates for a sortable list: cell labels bound to item properties, a
 * bold summary label for each group, and tappable column headers. Each header pairs an icon with a
 * caption. The icon is bound to one of this object's image properties, so swapping an image
 * updates every header that uses it. Tapping a header raises TappedHeader with the SortingMode
 * that the header stores in its ClassId. DeInit detaches every tap handler attached so far.
 */
using REALShufflePlayer.Forms.MarkupExtensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Label = Xamarin.Forms.Label;
using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Forms.Models
{
	[Localizable(false)]
	public class DataTemplateGenerator : INotifyPropertyChanged
	{
		#region fields

		/// <summary>
		/// Collects the recognizer from every header instance built, so DeInit can detach
		/// TappedOnHeader from all of them. It grows each time a header template is instantiated.
		/// </summary>
		private readonly List<TapGestureRecognizer> _headerTapGestureRecognizers = new List<TapGestureRecognizer>();
		/// <summary>
		/// Each string converts implicitly to a file-based ImageSource. These defaults apply until
		/// a caller assigns another image.
		/// </summary>
		private ImageSource _albumImage = "album.png";
		private ImageSource _artistImage = "artist.png";
		private ImageSource _bitrateImage = "bitrate.png";
		private ImageSource _dateImage = "date.png";
		private ImageSource _durationImage = "clockwhite.png";
		private ImageSource _pathImage = "linkwhite.png";
		private ImageSource _titleImage = "title.png";
		#endregion

		#region events

		public event PropertyChangedEventHandler PropertyChanged;

		public event EventHandler<SortingMode> TappedHeader;

		#endregion

		#region properties

		// ReSharper disable once MemberCanBePrivate.Global
		public ImageSource AlbumImage
		{
			get => _albumImage;
			set
			{
				if (Equals(value, _albumImage))
				{
					return;
				}

				_albumImage = value;
				OnPropertyChanged();
			}
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ImageSource ArtistImage
		{
			get => _artistImage;
			set
			{
				if (Equals(value, _artistImage))
				{
					return;
				}

				_artistImage = value;
				OnPropertyChanged();
			}
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ImageSource BitrateImage
		{
			get => _bitrateImage;
			set
			{
				if (Equals(value, _bitrateImage))
				{
					return;
				}

				_bitrateImage = value;
				OnPropertyChanged();
			}
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ImageSource DateImage
		{
			get => _dateImage;
			set
			{
				if (Equals(value, _dateImage))
				{
					return;
				}

				_dateImage = value;
				OnPropertyChanged();
			}
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ImageSource DurationImage
		{
			get => _durationImage;
			set
			{
				if (Equals(value, _durationImage))
				{
					return;
				}

				_durationImage = value;
				OnPropertyChanged();
			}
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ImageSource PathImage
		{
			get => _pathImage;
			set
			{
				if (Equals(value, _pathImage))
				{
					return;
				}

				_pathImage = value;
				OnPropertyChanged();
			}
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public ImageSource TitleImage
		{
			get => _titleImage;
			set
			{
				if (Equals(value, _titleImage))
				{
					return;
				}

				_titleImage = value;
				OnPropertyChanged();
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// Every instantiation yields a new label bound one-way to propertyName on the item's
		/// binding context. If converter is null, the bound value is shown without conversion.
		/// </summary>
		public static DataTemplate CreateCellDataTemplate(string propertyName, TextAlignment align, IValueConverter converter = null)
		{
			return new DataTemplate(() =>
			{
				Label label = new()
				{
					FontSize = 14,
					LineBreakMode = LineBreakMode.TailTruncation,
					Margin = new Thickness(10, 0, 0, 0),
					HorizontalTextAlignment = align,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};

				label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
				label.SetBinding(Label.TextProperty, propertyName, BindingMode.OneWay, converter);

				return label;
			});
		}

		public static DataTemplate CreateSummaryTemplate()
		{
			return new DataTemplate(() =>
			{
				Label label = new()
				{
					FontSize = 16,
					LineBreakMode = LineBreakMode.TailTruncation,
					FontAttributes = FontAttributes.Bold,
					Margin = new Thickness(10, 0, 0, 0),
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center
				};

				label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
				// The path "." binds the whole binding context, the group itself, which
				// GroupToSummaryConverter turns into the summary text.
				label.SetBinding(Label.TextProperty, ".", BindingMode.OneWay, new GroupToSummaryConverter());

				return label;
			});
		}

		public DataTemplate CreateHeaderDataTemplate(string text, string imageBindingPath, SortingMode mode)
		{
			return new DataTemplate(() =>
			{
				Grid bar = new()
				{
					Padding = new Thickness(10, 5, 0, 5),
					ColumnDefinitions = new ColumnDefinitionCollection
					{
						new ColumnDefinition { Width = GridLength.Auto },
						new ColumnDefinition { Width = GridLength.Star }
					}
				};

				// Setting the binding context to this generator makes imageBindingPath resolve
				// against its properties. For example, "AlbumImage" shows _albumImage, and a later
				// AlbumImage assignment raises PropertyChanged and updates the header.
				Image image = new()
				{
					BindingContext = this,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start,
					HeightRequest = 15,
					WidthRequest = 15,
				};

				image.SetBinding(Image.SourceProperty, imageBindingPath, BindingMode.OneWay);

				Label label = new()
				{
					Text = text,
					FontSize = 16,
					LineBreakMode = LineBreakMode.TailTruncation,
					FontAttributes = FontAttributes.Bold,
					TextColor = Color.White,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};

				bar.Children.Add(image);

				Grid.SetColumn(label, 1);
				bar.Children.Add(label);

				TapGestureRecognizer tgr = new();
				// The mode name is stored as text on the grid and parsed back in TappedOnHeader.
				// This lets one shared handler serve all headers.
				bar.ClassId = mode.ToString();
				tgr.Tapped += TappedOnHeader;

				_headerTapGestureRecognizers.Add(tgr);
				bar.GestureRecognizers.Add(tgr);

				bar.BackgroundColor = Color.Transparent;

				return bar;
			});
		}

		/// <summary>
		/// Detaches the handler from every tracked recognizer and empties the list. Headers built
		/// after this call are tracked and wired again.
		/// </summary>
		public void DeInit()
		{
			foreach (TapGestureRecognizer tgr in _headerTapGestureRecognizers)
			{
				tgr.Tapped -= TappedOnHeader;
			}

			_headerTapGestureRecognizers.Clear();
		}

		public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		private void TappedOnHeader(object sender, EventArgs e)
		{
			// The sender is the header grid that carries the recognizer. If ClassId does not
			// parse, mode stays default(SortingMode) and the event is still raised with that
			// value.
			Enum.TryParse(((Grid)sender).ClassId, out SortingMode mode);

			TappedHeader?.Invoke(this, mode);
		}

		#endregion
	}
}
