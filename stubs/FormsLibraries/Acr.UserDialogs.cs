// Stand-in for Acr.UserDialogs: every dialog is posted to UserDialogs.Pending, where the host shows
// it with numbered Choices and answers it (PendingDialog.Answer(index) / Answer(text) / Cancel()); the
// awaiting code gets that answer and action sheets run the chosen option's action.
// Toasts are queued in UserDialogs.Toasts for the host to print.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum InputType
    {
        Default,
        Url
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action = null, string itemIcon = null)
        {
            Text = text;
            Action = action;
            ItemIcon = itemIcon;
        }

        public string Text { get; }
        public Action Action { get; }
        public string ItemIcon { get; }
    }

    public class ActionSheetConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public ActionSheetOption Cancel { get; set; }
        public ActionSheetOption Destructive { get; set; }
        public IList<ActionSheetOption> Options { get; } = new List<ActionSheetOption>();

        public ActionSheetConfig SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public ActionSheetConfig SetMessage(string message)
        {
            Message = message;
            return this;
        }

        public ActionSheetConfig SetCancel(string text = null, Action action = null, string icon = null)
        {
            Cancel = new ActionSheetOption(text ?? "Cancel", action, icon);
            return this;
        }

        public ActionSheetConfig SetDestructive(string text = null, Action action = null, string icon = null)
        {
            Destructive = new ActionSheetOption(text ?? "Remove", action, icon);
            return this;
        }

        public ActionSheetConfig Add(string text, Action action = null, string icon = null)
        {
            Options.Add(new ActionSheetOption(text, action, icon));
            return this;
        }
    }

    public class PromptConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Placeholder { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public bool IsCancellable { get; set; } = true;
        public InputType InputType { get; set; }
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
    }

    /// <summary>
    /// An open dialog. Choices are what the user can tap, in order; Answer(text) takes a choice's
    /// text, or for a prompt the text typed. Once answered or cancelled it leaves Pending.
    /// </summary>
    public class PendingDialog : IDisposable
    {
        private readonly Action<int, string> _onAnswer;
        private int _closed;

        internal PendingDialog(string kind, string title, string message, IEnumerable<string> choices, Action<int, string> onAnswer)
        {
            Kind = kind;
            Title = title;
            Message = message;
            Choices = choices.ToList();
            _onAnswer = onAnswer;
        }

        /// <summary>alert, confirm, prompt or actionsheet.</summary>
        public string Kind { get; }
        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Choices { get; }

        public void Answer(int index)
        {
            if (index < 0 || index >= Choices.Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            Close(index, Choices[index]);
        }

        public void Answer(string text)
        {
            var index = Choices.ToList().IndexOf(text);
            if (index < 0 && Kind != "prompt")
                throw new ArgumentException("No such choice: " + text);
            Close(index, text);
        }

        /// <summary>The back key: the dialog's cancel choice, or just closing it.</summary>
        public void Cancel()
        {
            Close(-1, null);
        }

        public void Dispose()
        {
            UserDialogs.Remove(this);
            Interlocked.Exchange(ref _closed, 1);
        }

        private void Close(int index, string text)
        {
            UserDialogs.Remove(this);
            if (Interlocked.Exchange(ref _closed, 1) == 0)
                _onAnswer(index, text);
        }
    }

    public class UserDialogs
    {
        private static readonly List<PendingDialog> s_open = new List<PendingDialog>();

        public static UserDialogs Instance { get; } = new UserDialogs();

        /// <summary>Open dialogs, oldest first.</summary>
        public static IReadOnlyList<PendingDialog> Pending
        {
            get
            {
                lock (s_open)
                    return s_open.ToList();
            }
        }

        /// <summary>Toast texts not yet printed by the host.</summary>
        public static ConcurrentQueue<string> Toasts { get; } = new ConcurrentQueue<string>();

        /// <summary>
        /// The platform hands over its top activity; dialogs here need none.
        /// </summary>
        public static void Init(Func<object> topActivityFactory)
        {
        }

        internal static void Remove(PendingDialog dialog)
        {
            lock (s_open)
                s_open.Remove(dialog);
        }

        private static PendingDialog Post(string kind, string title, string message, IEnumerable<string> choices, Action<int, string> onAnswer)
        {
            var dialog = new PendingDialog(kind, title, message, choices, onAnswer);
            lock (s_open)
                s_open.Add(dialog);
            return dialog;
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post("alert", title, message, new[] { okText ?? "Ok" }, (i, t) => tcs.TrySetResult(true));
            return tcs.Task;
        }

        /// <summary>
        /// True only when the ok choice is answered.
        /// </summary>
        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post("confirm", title, message, new[] { okText ?? "Ok", cancelText ?? "Cancel" }, (i, t) => tcs.TrySetResult(i == 0));
            return tcs.Task;
        }

        /// <summary>
        /// Answering with text (not the cancel choice) is OK with that text; the ok choice by index
        /// gives empty text.
        /// </summary>
        public Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null)
        {
            var tcs = new TaskCompletionSource<PromptResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            var choices = config.IsCancellable ? new[] { config.OkText, config.CancelText } : new[] { config.OkText };
            Post("prompt", config.Title, config.Message ?? config.Placeholder, choices, (i, t) =>
            {
                var ok = t != null && !(i == 1 && config.IsCancellable);
                tcs.TrySetResult(new PromptResult(ok, ok && i != 0 ? t : ""));
            });
            return tcs.Task;
        }

        /// <summary>
        /// Choices are the options, then the destructive and the cancel option; the chosen
        /// option's action runs, Cancel() runs the cancel option's. Disposing closes the sheet.
        /// </summary>
        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            var options = config.Options.ToList();
            if (config.Destructive != null)
                options.Add(config.Destructive);
            if (config.Cancel != null)
                options.Add(config.Cancel);
            return Post("actionsheet", config.Title, config.Message, options.Select(o => o.Text), (i, t) =>
            {
                var chosen = i >= 0 ? options[i] : config.Cancel;
                chosen?.Action?.Invoke();
            });
        }

        /// <summary>
        /// Returns the chosen button's text; cancelling returns the cancel text.
        /// </summary>
        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var tcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            var config = new ActionSheetConfig().SetTitle(title);
            foreach (var button in buttons)
                config.Add(button, () => tcs.TrySetResult(button));
            if (destructive != null)
                config.SetDestructive(destructive, () => tcs.TrySetResult(destructive));
            if (cancel != null)
                config.SetCancel(cancel, () => tcs.TrySetResult(cancel));
            ActionSheet(config);
            return tcs.Task;
        }

        public void Toast(string title, TimeSpan? dismissTimer = null)
        {
            Toasts.Enqueue(title);
        }
    }
}
