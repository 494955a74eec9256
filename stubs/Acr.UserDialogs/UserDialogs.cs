// Stands in for Acr.UserDialogs: native alert, confirm, action sheet and loading dialogs.
using System;
using System.Collections.Generic;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null);
        void HideLoading();
        void Alert(string message, string title, string okText);
        void Confirm(ConfirmConfig config);
        void ActionSheet(ActionSheetConfig config);
    }

    public static class UserDialogs
    {
        /// <summary>A host may put its own implementation here.</summary>
        public static IUserDialogs Instance { get; set; } = new RecordedUserDialogs();
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public ActionSheetOption Cancel { get; set; }
        public Action<bool> Action { get; set; }
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public class ActionSheetConfig
    {
    }

    /// <summary>A dialog shown and not yet answered.</summary>
    public class PendingDialog
    {
        private readonly Action<int> _answer;

        public PendingDialog(string title, string message, IReadOnlyList<string> buttons, Action<int> answer)
        {
            Title = title;
            Message = message;
            Buttons = buttons;
            _answer = answer;
        }

        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Buttons { get; }

        /// <summary>Presses the button at this index of Buttons.</summary>
        public void Answer(int buttonIndex)
        {
            _answer(buttonIndex);
        }
    }

    /// <summary>
    /// Default implementation: shows nothing, but keeps the open dialogs so a host or a test can
    /// read the first one (Pending) and answer it.
    /// </summary>
    public class RecordedUserDialogs : IUserDialogs
    {
        private readonly List<PendingDialog> _open = new List<PendingDialog>();

        public bool IsLoading { get; private set; }
        public string LoadingTitle { get; private set; }

        public PendingDialog Pending
        {
            get
            {
                lock (_open)
                    return _open.Count > 0 ? _open[0] : null;
            }
        }

        public void ShowLoading(string title = null)
        {
            IsLoading = true;
            LoadingTitle = title;
        }

        public void HideLoading()
        {
            IsLoading = false;
            LoadingTitle = null;
        }

        public void Alert(string message, string title, string okText)
        {
            Open(title, message, new[] { okText }, i => { });
        }

        /// <summary>Buttons are OkText then CancelText; Action gets true for the first.</summary>
        public void Confirm(ConfirmConfig config)
        {
            Open(config.Title, config.Message, new[] { config.OkText ?? "Ok", config.CancelText ?? "Cancel" },
                i => config.Action?.Invoke(i == 0));
        }

        public void ActionSheet(ActionSheetConfig config)
        {
            Open(null, null, new string[0], i => { });
        }

        private void Open(string title, string message, string[] buttons, Action<int> onAnswer)
        {
            PendingDialog dialog = null;
            dialog = new PendingDialog(title, message, buttons, i =>
            {
                lock (_open)
                    _open.Remove(dialog);
                onAnswer(i);
            });
            lock (_open)
                _open.Add(dialog);
        }
    }
}
