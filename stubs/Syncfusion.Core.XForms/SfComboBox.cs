// Stand-in for Syncfusion.XForms.ComboBox.SfComboBox: a drop-down list over DataSource whose
// SelectedIndex and SelectedItem follow each other; nothing is drawn.
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class SfComboBox : View
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(SfComboBox), null,
            propertyChanged: (b, o, n) => ((SfComboBox)b).OnDataSourceChanged());

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfComboBox)b).Sync(() => ((SfComboBox)b).SelectedIndex = ((SfComboBox)b).IndexOf(n)));

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfComboBox), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfComboBox)b).Sync(() => ((SfComboBox)b).SelectedItem = ((SfComboBox)b).ItemAt((int)n)));

        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfComboBox));

        public static readonly BindableProperty DropDownWidthProperty = BindableProperty.Create(nameof(DropDownWidth), typeof(double), typeof(SfComboBox), 0d);

        private bool _syncing;

        public IEnumerable DataSource
        {
            get => (IEnumerable)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// The item property shown for each entry; null shows the item itself.
        /// </summary>
        public string DisplayMemberPath
        {
            get => (string)GetValue(DisplayMemberPathProperty);
            set => SetValue(DisplayMemberPathProperty, value);
        }

        public double DropDownWidth
        {
            get => (double)GetValue(DropDownWidthProperty);
            set => SetValue(DropDownWidthProperty, value);
        }

        private int IndexOf(object item)
        {
            return item == null || DataSource == null ? -1 : DataSource.Cast<object>().ToList().IndexOf(item);
        }

        private object ItemAt(int index)
        {
            return index < 0 ? null : DataSource?.Cast<object>().ElementAtOrDefault(index);
        }

        /// <summary>
        /// Lets one of SelectedIndex and SelectedItem follow the other without echoing back, so an
        /// item missing from DataSource reads as index -1 and is kept.
        /// </summary>
        private void Sync(System.Action follow)
        {
            if (_syncing)
            {
                return;
            }
            _syncing = true;
            follow();
            _syncing = false;
        }

        private void OnDataSourceChanged()
        {
            // An index set before the items arrived picks its item now; else the item keeps its place.
            if (SelectedItem == null)
            {
                SelectedItem = ItemAt(SelectedIndex);
            }
            else
            {
                Sync(() => SelectedIndex = IndexOf(SelectedItem));
            }
        }
    }
}
