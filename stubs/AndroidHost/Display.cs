// Stand-in for the phone's screen: the visible elements of the page as text, one line each (x:Name, type, text or value),
// the grid's rows, the tree view's nodes, open dialogs with numbered choices and the folder picker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Acr.UserDialogs;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfRangeSlider.XForms;
using Syncfusion.XForms.ComboBox;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.TreeView;
using Xamarin.Forms;

namespace AndroidHost
{
    /// <summary>
    /// Walk visits visible elements depth-first and lets each visit choose its children's depth:
    /// Visible keeps every element at one depth, while Render indents children one more level only
    /// below an element that printed a line, so unnamed layouts add no indentation. Render adds
    /// each grid's rows and each tree view's shown nodes under their line, then the pending dialogs
    /// and the picker prompt.
    /// </summary>
    static class Display
    {
        const int GridRows = 25;
        static readonly ConditionalWeakTable<DataTemplate, string> Headers = new ConditionalWeakTable<DataTemplate, string>();

        /// <summary>The visible elements in tree order (later ones lie on top).</summary>
        public static List<Element> Visible(Element root)
        {
            var list = new List<Element>();
            Walk(root, 0, (e, depth) =>
            {
                list.Add(e);
                return depth;
            });
            return list;
        }

        public static string Render(Page page, bool picker)
        {
            var text = new StringBuilder();
            Walk(page, 0, (e, depth) =>
            {
                var line = Describe(e);
                if (line == null)
                    return depth;
                text.Append(' ', depth * 2).AppendLine(line);
                if (e is SfDataGrid grid)
                    Rows(grid, text, depth + 1);
                if (e is SfTreeView tree)
                {
                    var nodes = VisibleNodes(tree);
                    for (var i = 0; i < nodes.Count; i++)
                        text.Append(' ', depth * 2 + 2 + nodes[i].Level * 2).Append(i + 1).Append(' ')
                            .Append(nodes[i].IsChecked == true ? "[x]" : nodes[i].IsChecked == false ? "[ ]" : "[-]")
                            .Append(nodes[i].IsExpanded ? " - " : nodes[i].HasChildNodes ? " + " : "   ")
                            .AppendLine(Flat(SfDataGrid.GetPropertyValue(nodes[i].Content, "DisplayName") ?? nodes[i].Content));
                }
                return depth + 1;
            });
            foreach (var dialog in UserDialogs.Pending)
            {
                text.Append("dialog ").Append(dialog.Kind).AppendLine(Flat(string.Concat(new[] { dialog.Title, dialog.Message }.Where(s => !string.IsNullOrEmpty(s)).Select(s => ": " + s))));
                for (var i = 0; i < dialog.Choices.Count; i++)
                    text.Append("  ").Append(i + 1).Append(' ').AppendLine(Flat(dialog.Choices[i]));
            }
            if (picker)
                text.AppendLine("folder picker: pick PATH | cancel");
            return text.ToString();
        }

        /// <summary>Root nodes, and the children of expanded nodes.</summary>
        public static List<TreeViewNode> VisibleNodes(SfTreeView tree)
        {
            var list = new List<TreeViewNode>();
            void Add(IEnumerable<TreeViewNode> nodes)
            {
                foreach (var node in nodes)
                {
                    list.Add(node);
                    if (node.IsExpanded)
                        Add(node.ChildNodes);
                }
            }
            Add(tree.Nodes);
            return list;
        }

        public static string Text(Element element)
        {
            switch (element)
            {
                case Button button: return button.Text;
                case Label label: return label.Text ?? label.FormattedText?.ToString();
                case Entry entry: return entry.Text;
                case Editor editor: return editor.Text;
                default: return null;
            }
        }

        /// <summary>Visits visible elements; visit returns the depth for the element's children.</summary>
        static void Walk(Element element, int depth, Func<Element, int, int> visit)
        {
            // Only IsVisible hides an element here; a visible element with zero opacity or size,
            // or one clipped or scrolled out of view, still gets a line, unlike on a device.
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return;
            var childDepth = visit(element, depth);
            // A radio button's children are the parts of its template, drawn as one control.
            if (element is RadioButton)
                return;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, childDepth, visit);
        }

        static string Describe(Element element)
        {
            var named = !string.IsNullOrEmpty(element.StyleId);
            string value;
            switch (element)
            {
                case Button button:
                    value = ((string.IsNullOrEmpty(button.Text) ? button.ClassId == null ? "" : $"({Flat(button.ClassId)})" : Quote(button.Text))
                        + Image(button.ImageSource) + (button.IsEnabled ? "" : " disabled")).Trim();
                    named = true;
                    break;
                case Label label:
                    value = Quote(Text(label));
                    named |= !string.IsNullOrEmpty(Text(label));
                    break;
                case Entry _:
                case Editor _:
                    value = Quote(Text(element));
                    named = true;
                    break;
                case Switch toggle:
                    value = toggle.IsToggled ? "on" : "off";
                    named = true;
                    break;
                case CheckBox box:
                    value = box.IsChecked ? "[x]" : "[ ]";
                    named = true;
                    break;
                case RadioButton radio:
                    value = (radio.IsChecked ? "(o) " : "( ) ") + Flat(radio.Content);
                    named = true;
                    break;
                case Slider slider:
                    value = Number(slider.Value) + "/" + Number(slider.Maximum);
                    break;
                case SfRangeSlider range:
                    value = Number(range.Value) + "/" + Number(range.Maximum);
                    break;
                case Picker picker:
                    value = Choices(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : null, picker.Items) + (picker.IsEnabled ? "" : " disabled");
                    named = true;
                    break;
                case SfComboBox combo:
                    var path = combo.DisplayMemberPath;
                    object Show(object item) => string.IsNullOrEmpty(path) ? item : SfDataGrid.GetPropertyValue(item, path);
                    value = Choices(Show(combo.SelectedItem), (combo.DataSource ?? new object[0]).Cast<object>().Select(Show));
                    named = true;
                    break;
                case Image image:
                    value = Image(image.Source).Trim();
                    named |= image.GestureRecognizers.Count > 0 || image.Source != null;
                    break;
                case ProgressBar bar:
                    value = Number(bar.Progress * 100) + "%";
                    break;
                case ActivityIndicator busy:
                    value = busy.IsRunning ? "busy" : null;
                    named = busy.IsRunning;
                    break;
                case SfDataGrid grid:
                    value = $"({grid.View?.Records.Count ?? 0}) " + string.Join(" | ", Columns(grid).Select(Header));
                    named = true;
                    break;
                case SfTreeView _:
                    value = "";
                    named = true;
                    break;
                default:
                    value = "";
                    break;
            }
            // An element with no StyleId and no content, or a Slider, SfRangeSlider or ProgressBar
            // without a StyleId, prints no line here, though a device would still draw it.
            if (!named || value == null)
                return null;
            var line = (string.IsNullOrEmpty(element.StyleId) ? "" : element.StyleId + " ") + element.GetType().Name;
            return value.Length == 0 ? line : line + " " + value;
        }

        static void Rows(SfDataGrid grid, StringBuilder text, int depth)
        {
            var elements = grid.View?.DisplayElements ?? new List<object>();
            var columns = Columns(grid).ToList();
            // A fixed window of 25 rows, starting one row above ScrollRowIndex and pulled back so
            // it ends at the last row, rather than the rows that fit the grid's height: with 40
            // rows and ScrollRowIndex 30, first is min(29, 15) = 15, so rows 16 to 40 are shown.
            var first = Math.Max(0, Math.Min(grid.ScrollRowIndex - 1, elements.Count - GridRows));
            for (var i = first; i < elements.Count && i < first + GridRows; i++)
            {
                text.Append(' ', depth * 2).Append(i + 1).Append(grid.SelectedItems.Contains(elements[i]) ? " * " : " ");
                if (elements[i] is Syncfusion.Data.Group group)
                    text.Append('[').Append(Flat(group.Key).Trim()).Append(" (").Append(group.Records.Count).AppendLine(")]");
                else
                    text.AppendLine(string.Join(" | ", columns.Select(c => c is GridTemplateColumn template && template.CellTemplate != null
                        ? TemplateText(template.CellTemplate, elements[i]) : Flat(SfDataGrid.GetPropertyValue(elements[i], c.MappingName)))));
            }
            if (elements.Count > GridRows)
                text.Append(' ', depth * 2).AppendLine($"(rows {first + 1}-{Math.Min(elements.Count, first + GridRows)} of {elements.Count})");
        }

        /// <summary>The texts a template shows for the item (cells are made, read and dropped; headers are read once).</summary>
        static string TemplateText(DataTemplate template, object item)
        {
            var content = template.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view == null)
                return "";
            view.BindingContext = item;
            var text = string.Join(" ", Visible(view).Select(Text).Where(t => !string.IsNullOrEmpty(t)).Select(Flat));
            view.BindingContext = null;
            return text;
        }

        /// <summary>The column's header as shown.</summary>
        public static string Header(GridColumn column)
        {
            if (column.HeaderText != null || column.HeaderTemplate == null)
                return column.HeaderText ?? column.MappingName;
            if (!Headers.TryGetValue(column.HeaderTemplate, out var header))
                Headers.Add(column.HeaderTemplate, header = TemplateText(column.HeaderTemplate, null));
            return header;
        }

        static IEnumerable<GridColumn> Columns(SfDataGrid grid)
        {
            return grid.Columns.Where(c => !c.IsHidden);
        }

        static string Choices(object selected, IEnumerable items)
        {
            var i = 0;
            return "= " + Flat(selected) + " [" + string.Join(" | ", items.Cast<object>().Select(item => ++i + " " + Flat(item))) + "]";
        }

        static string Image(ImageSource source)
        {
            var file = (source as FileImageSource)?.File ?? (source as UriImageSource)?.Uri?.ToString() ?? (source == null ? null : "image");
            return file == null ? "" : " <" + file + ">";
        }

        static string Quote(string text)
        {
            return "\"" + Flat(text) + "\"";
        }

        static string Flat(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture)?.Replace("\r", "").Replace("\n", "\\n") ?? "";
        }

        static string Number(double value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
