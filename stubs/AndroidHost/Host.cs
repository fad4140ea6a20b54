// Stand-in for Android itself, its screen and touch: starts the app as Android does (MainApplication, then MainActivity through its
// lifecycle) on a main looper thread, prints the visible elements of Application.Current.MainPage as text, and turns command lines
// (tap, row, type, answer, pick, back, sleep, quit...) into what a user's touch or key raises. Usable as a console program or in process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using System.Threading;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.XForms.ComboBox;
using Syncfusion.TreeView.Engine;
using Syncfusion.XForms.TreeView;
using Xamarin.Forms;
using Activity = Android.App.Activity;
using Application = Android.App.Application;

namespace AndroidHost
{
    /// <summary>The device: Start the app, send it command lines, read its screen.</summary>
    public static class Host
    {
        const string Usage = "usage: AndroidHost [--data DIR] [--storage DIR] [--share TEXT] [--youtube URL]";

        static Thread _uiThread;
        static Exception _crash;
        static Activity _activity;
        static (Activity Activity, int RequestCode)? _picker;
        static string _note;
        static readonly List<string> _toasts = new List<string>();

        // Called from the default load context, Host forwards to its copy in the app's process (see AppProcess).
        static readonly bool Facade = AssemblyLoadContext.GetLoadContext(typeof(Host).Assembly) == AssemblyLoadContext.Default;
        static Type _process;

        static Host()
        {
            // The folder picker: the app starts it for a result, the user answers with `pick PATH` or `cancel`.
            if (!Facade)
                Activity.ActivityForResultStarted += (activity, intent, requestCode) => _picker = (activity, requestCode);
        }

        /// <summary>True from Start until quit (or the activity finishing on back).</summary>
        public static bool Running => Facade ? _process != null && (bool)Forward(nameof(Running)) : _activity != null && _crash == null;

        public static int Main(string[] args)
        {
            var screen = Console.Out;
            // The app's own log lines go to standard error, the screen to standard output.
            Console.SetOut(Console.Error);
            try
            {
                screen.WriteLine(Start(args));
                string line;
                while (Running && (line = Console.ReadLine()) != null)
                {
                    screen.WriteLine("> " + line);
                    screen.WriteLine(Command(line));
                }
                if (Running)
                    Command("quit");
                return 0;
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            catch (Exception e)
            {
                screen.WriteLine("crash: " + e);
                return 1;
            }
        }

        /// <summary>Starts the app as Android does and returns the first screen.</summary>
        public static string Start(params string[] args)
        {
            if (Running)
                Command("quit");
            if (Facade)
            {
                _process = new AppProcess().LoadFromAssemblyPath(typeof(Host).Assembly.Location).GetType(typeof(Host).FullName, true);
                return (string)Forward(nameof(Start), new object[] { args });
            }
            string data = "data", storage = "storage", share = null;
            for (var i = 0; i < args.Length; i++)
            {
                var value = i + 1 < args.Length ? args[i + 1] : throw new ArgumentException(Usage);
                switch (args[i++])
                {
                    case "--data": data = value; break;
                    case "--storage": storage = value; break;
                    case "--share": share = value; break;
                    case "--youtube": REALShufflePlayer.Shared.Services.YouTubeService.ApiBaseAddress = value.TrimEnd('/') + "/"; break;
                    default: throw new ArgumentException(Usage);
                }
            }
            PCLExt.FileStorage.Folders.FolderPaths.AppData = Directory.CreateDirectory(data).FullName;
            Android.OS.Environment.StorageRoot = Directory.CreateDirectory(storage).FullName;
            _crash = null;
            _picker = null;
            _toasts.Clear();
            using (var prepared = new ManualResetEventSlim())
            {
                _uiThread = new Thread(() =>
                {
                    Looper.PrepareMainLooper();
                    prepared.Set();
                    try
                    {
                        Looper.Loop();
                    }
                    catch (Exception e)
                    {
                        _crash = e;
                        Console.Error.WriteLine("crash: " + e);
                    }
                }) { IsBackground = true, Name = "main" };
                _uiThread.Start();
                prepared.Wait();
            }
            try
            {
                OnUi(() =>
                {
                    var head = Assembly.Load("REALShufflePlayer.Forms.Droid");
                    var application = (Application)Activator.CreateInstance(head.GetType("REALShufflePlayer.Forms.Droid.MainApplication", true), IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                    application.OnCreate();
                    _activity = (Activity)Activator.CreateInstance(head.GetType("REALShufflePlayer.Forms.Droid.MainActivity", true));
                    _activity.Intent = share == null ? new Intent(Intent.ActionMain) : ShareIntent(share);
                    _activity.PerformCreate(null);
                    _activity.PerformStart();
                    _activity.PerformResume();
                });
                return Settle();
            }
            catch
            {
                Stop();
                throw;
            }
        }

        /// <summary>Runs one command line (see README) on the UI thread and returns the screen once the app is idle.</summary>
        public static string Command(string line)
        {
            if (Facade)
                return (string)Forward(nameof(Command), line);
            if (!Running)
                throw new InvalidOperationException("The app is not running.");
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            var verb = words.Length > 0 ? words[0] : "screen";
            var rest = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (verb)
                {
                    case "wait":
                        Thread.Sleep(TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture)));
                        break;
                    case "screen":
                        break;
                    case "quit":
                        foreach (var step in new Action[] { _activity.PerformPause, _activity.PerformStop, _activity.PerformDestroy })
                        {
                            OnUi(step);
                            Settle();
                        }
                        Stop();
                        return "(quit)";
                    default:
                        OnUi(() => Run(verb, rest));
                        if (_activity.IsFinishing)
                            return Command("quit");
                        break;
                }
            }
            catch (Exception e) when (!(e is CrashException))
            {
                _note = "error: " + e.Message;
            }
            return Settle();
        }

        /// <summary>The current screen (toasts shown since the last screen included).</summary>
        public static string Screen()
        {
            if (Facade)
                return (string)Forward(nameof(Screen));
            return Render(true);
        }

        /// <summary>Lets the app run until the screen shows the text (or the time is up); returns the screen.</summary>
        public static string WaitFor(string text, double seconds = 10)
        {
            if (Facade)
                return (string)Forward(nameof(WaitFor), text, seconds);
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            string screen;
            while (!(screen = Render(false)).Contains(text) && !_toasts.Any(t => t.Contains(text)) && DateTime.UtcNow < deadline)
                Thread.Sleep(100);
            return Render(true);
        }

        static object Forward(string member, params object[] args)
        {
            try
            {
                return args.Length == 0 && _process.GetProperty(member) is PropertyInfo property
                    ? property.GetValue(null)
                    : _process.GetMethod(member).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static void Stop()
        {
            _activity = null;
            Looper.MainLooper.Quit();
            _uiThread.Join(TimeSpan.FromSeconds(5));
        }

        static Intent ShareIntent(string text)
        {
            return new Intent(Intent.ActionSend) { Type = "text/plain" }.PutExtra(Intent.ExtraText, text);
        }

        /// <summary>One touch or key, on the UI thread.</summary>
        static void Run(string verb, string rest)
        {
            var dialog = UserDialogs.Pending.LastOrDefault();
            switch (verb)
            {
                case "tap": Tap(Find(rest)); break;
                case "long": LongPress(Find(rest)); break;
                case "row": Last<SfDataGrid>().TapRow(Number(rest)); break;
                case "longrow": Last<SfDataGrid>().LongPressRow(Number(rest)); break;
                case "swipe": Last<SfDataGrid>().SwipeRow(Number(rest), SwipeDirection.Left, 100); break;
                case "header":
                    var grid = Last<SfDataGrid>();
                    grid.TapHeader((grid.Columns.FirstOrDefault(c => !c.IsHidden && Display.Header(c) == rest)
                        ?? throw new InvalidOperationException("no column " + rest)).MappingName);
                    break;
                case "type": Type(rest, out var text).Text = text; break;
                case "enter": ((IEntryController)Find(rest)).SendCompleted(); break;
                case "toggle": Toggle(Find(rest)); break;
                case "select": Select(rest); break;
                case "slide": Slide(rest); break;
                case "node":
                    var tapped = Last<SfTreeView>();
                    tapped.TapNode(Node(tapped, rest));
                    break;
                case "expand":
                    var tree = Last<SfTreeView>();
                    var node = Node(tree, rest);
                    if (node.IsExpanded)
                        tree.CollapseNode(node);
                    else
                        tree.ExpandNode(node);
                    break;
                case "answer":
                    var open = dialog ?? throw new InvalidOperationException("no dialog is open");
                    if (int.TryParse(rest, out var choice) && choice >= 1 && choice <= open.Choices.Count)
                        open.Answer(choice - 1);
                    else
                        open.Answer(rest);
                    break;
                case "cancel":
                case "back":
                    if (_picker is var (activity, requestCode))
                    {
                        _picker = null;
                        activity.PerformActivityResult(requestCode, Result.Canceled, null);
                    }
                    else if (dialog != null)
                        dialog.Cancel();
                    else if (verb == "back")
                        _activity.OnBackPressed();
                    else
                        throw new InvalidOperationException("nothing to cancel");
                    break;
                case "pick":
                    var (picking, code) = _picker ?? throw new InvalidOperationException("no folder picker is open");
                    var path = Path.IsPathRooted(rest) ? rest : Path.Combine(Android.OS.Environment.StorageRoot, rest);
                    _picker = null;
                    picking.PerformActivityResult(code, Result.Ok, new Intent
                    {
                        Data = Android.Provider.DocumentsContract.BuildTreeDocumentUriForPath(path),
                        Flags = ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission | ActivityFlags.GrantPersistableUriPermission,
                    });
                    break;
                case "share": _activity.PerformNewIntent(ShareIntent(rest)); break;
                case "rotate":
                    // The activity handles orientation changes itself: the screen's sides swap, the page is laid out anew.
                    var metrics = _activity.Resources.DisplayMetrics;
                    (metrics.WidthPixels, metrics.HeightPixels) = (metrics.HeightPixels, metrics.WidthPixels);
                    Forms.Init(_activity, null);
                    // Layout stops at the page here (no renderers), so the turned page's content is sized to the screen.
                    var size = Device.Info.ScaledScreenSize;
                    Xamarin.Forms.Application.Current.MainPage.Layout(new Rectangle(Point.Zero, size));
                    (Xamarin.Forms.Application.Current.MainPage as ContentPage)?.Content?.Layout(new Rectangle(Point.Zero, size));
                    break;
                case "sleep":
                    _activity.PerformPause();
                    _activity.PerformStop();
                    break;
                case "wake":
                    _activity.PerformStart();
                    _activity.PerformResume();
                    break;
                default: throw new InvalidOperationException("unknown command: " + verb);
            }
        }

        /// <summary>A tap raises what the element (or the nearest parent with a tap recognizer) handles.</summary>
        static void Tap(Element element)
        {
            switch (element)
            {
                case IButtonController button:
                    if (((VisualElement)element).IsEnabled)
                        button.SendClicked();
                    return;
                case CheckBox _:
                case Switch _:
                    Toggle(element);
                    return;
                case RadioButton radio:
                    radio.IsChecked = true;
                    return;
            }
            if (!RaiseNearest<TapGestureRecognizer>(element, tap => true, (tap, view) => tap.SendTapped(view)))
                _note = "nothing handles a tap on " + element.StyleId;
        }

        /// <summary>As on Android, a long press starts the drag of the nearest view with a drag recognizer.</summary>
        static void LongPress(Element element)
        {
            if (!RaiseNearest<DragGestureRecognizer>(element, drag => drag.CanDrag, (drag, view) => drag.SendDragStarting(view)))
                _note = "nothing handles a long press on " + element.StyleId;
        }

        /// <summary>Raises the accepted recognizers of the element, else of its nearest parent that has any; false when none.</summary>
        static bool RaiseNearest<T>(Element element, Func<T, bool> accept, Action<T, View> send) where T : IGestureRecognizer
        {
            for (var view = element as View; view != null; view = view.Parent as View)
            {
                var recognizers = view.GestureRecognizers.OfType<T>().Where(accept).ToList();
                foreach (var recognizer in recognizers)
                    send(recognizer, view);
                if (recognizers.Count > 0)
                    return true;
            }
            return false;
        }

        static void Toggle(Element element)
        {
            switch (element)
            {
                case Switch toggle: toggle.IsToggled = !toggle.IsToggled; break;
                case CheckBox box: box.IsChecked = !box.IsChecked; break;
                default: throw new InvalidOperationException("not a switch");
            }
        }

        static Entry Type(string rest, out string text)
        {
            var words = rest.Split(' ', 2);
            text = words.Length > 1 ? words[1] : "";
            return Find(words[0]) as Entry ?? throw new InvalidOperationException(words[0] + " is not an entry");
        }

        static void Select(string rest)
        {
            var (element, value) = NameAndValue(rest);
            var index = (int)value - 1;
            switch (element)
            {
                case Picker picker: picker.SelectedIndex = index; break;
                case SfComboBox combo: combo.SelectedIndex = index; break;
                default: throw new InvalidOperationException("not a picker");
            }
        }

        static void Slide(string rest)
        {
            var (element, value) = NameAndValue(rest);
            switch (element)
            {
                case Slider slider: slider.Value = value; break;
                case Syncfusion.SfRangeSlider.XForms.SfRangeSlider range: range.Value = value; break;
                default: throw new InvalidOperationException("not a slider");
            }
        }

        static (Element, double) NameAndValue(string rest)
        {
            var space = rest.LastIndexOf(' ');
            var element = Find(rest.Substring(0, Math.Max(space, 0)));
            // A disabled picker or slider does not answer to touch.
            if (!((VisualElement)element).IsEnabled)
                throw new InvalidOperationException(element.StyleId + " is disabled");
            return (element, double.Parse(rest.Substring(space + 1), CultureInfo.InvariantCulture));
        }

        static int Number(string text)
        {
            return int.Parse(text, CultureInfo.InvariantCulture);
        }

        static TreeViewNode Node(SfTreeView tree, string rest)
        {
            var nodes = Display.VisibleNodes(tree);
            var n = Number(rest);
            return n >= 1 && n <= nodes.Count ? nodes[n - 1] : throw new InvalidOperationException("no node " + n);
        }

        /// <summary>The topmost visible element of that name (x:Name), else of that text or ClassId.</summary>
        static Element Find(string name)
        {
            var visible = Display.Visible(Xamarin.Forms.Application.Current?.MainPage);
            return visible.LastOrDefault(e => e.StyleId == name)
                ?? visible.LastOrDefault(e => Display.Text(e) == name || e.ClassId == name)
                ?? throw new InvalidOperationException("no visible element " + name);
        }

        static T Last<T>() where T : Element
        {
            return Display.Visible(Xamarin.Forms.Application.Current?.MainPage).OfType<T>().LastOrDefault()
                ?? throw new InvalidOperationException("no visible " + typeof(T).Name);
        }

        /// <summary>Runs the work on the UI thread and waits for it; a crash of the UI thread ends the wait.</summary>
        static void OnUi(Action work)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                if (_crash == null && !Looper.MainLooper.Post(() =>
                {
                    try
                    {
                        work();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    done.Set();
                }))
                    throw new CrashException("the main looper has quit", null);
                var deadline = DateTime.UtcNow.AddSeconds(60);
                while (!done.Wait(50))
                {
                    if (_crash != null)
                        throw new CrashException("the app crashed: " + _crash.Message, _crash);
                    if (DateTime.UtcNow > deadline)
                        throw new CrashException("the UI thread did not answer for 60 s (application not responding)", null);
                }
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Lets the app work until its screen stays the same and no queued work is left (at most 10 s).</summary>
        static string Settle()
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            string last = null;
            for (var stable = 0; stable < 3 && DateTime.UtcNow < deadline;)
            {
                Thread.Sleep(100);
                // Numbers that tick (time, position) do not keep the screen from settling.
                var screen = Regex.Replace(Render(false), "[0-9]", "");
                stable = screen == last && ThreadPool.PendingWorkItemCount == 0 ? stable + 1 : 0;
                last = screen;
            }
            return Render(true);
        }

        /// <summary>The screen text, laid out at the device's size; toasts are gathered and shown (then cleared) when asked.</summary>
        static string Render(bool showToasts)
        {
            if (_crash != null)
                throw new CrashException("the app crashed: " + _crash.Message, _crash);
            string text = null;
            OnUi(() =>
            {
                while (UserDialogs.Toasts.TryDequeue(out var toast))
                    _toasts.Add(toast);
                var page = Xamarin.Forms.Application.Current?.MainPage;
                var size = Device.Info.ScaledScreenSize;
                if (page != null && page.Bounds.Size != size)
                    page.Layout(new Rectangle(Point.Zero, size));
                text = Display.Render(page, _picker != null);
            });
            if (!showToasts)
                return text;
            var shown = (_note == null ? "" : _note + "\n") + text + string.Concat(_toasts.Select(t => "toast: " + t + "\n"));
            _note = null;
            _toasts.Clear();
            return shown;
        }
    }

    /// <summary>The app crashed or stopped answering: the run cannot go on.</summary>
    public class CrashException : Exception
    {
        public CrashException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// A fresh process for each start: the app and its libraries load anew from the host's folder, so no static state of an
    /// earlier run (in tests, of another device's data) is left, as when Android starts the app's process.
    /// </summary>
    sealed class AppProcess : AssemblyLoadContext
    {
        readonly string _folder = Path.GetDirectoryName(typeof(Host).Assembly.Location);

        public AppProcess() : base("app")
        {
        }

        protected override Assembly Load(AssemblyName name)
        {
            var path = Path.Combine(_folder, name.CultureName ?? "", name.Name + ".dll");
            return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
        }
    }
}
