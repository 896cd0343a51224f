/*
 * Holds the title, message, button labels and button results of a dialog with one or two buttons
 * and an optional "don't show again" flag. The constructor fills every property. A button click
 * passes that button's result to the CloseDialog callback. Setting DontShowAgain passes the new
 * value to the DontShowAgainSet callback. The caller assigns both callbacks; without them, clicks
 * and flag changes reach nothing outside this object.
 */
using Base;
using System;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    public class DialogViewModel : BaseViewModel
    {
        private string title;
        private string message;
        private string button1Text;
        private BECEDialogResult button1Result;
        private string button2Text;
        private BECEDialogResult button2Result;
        private bool dontShowAgain;
        /// <summary>
        /// The second button's text defaults to empty, which hides it, so a call with only title,
        /// message and first label makes a one-button dialog whose result is OK.
        /// </summary>
        public DialogViewModel(string title, string message, string button1text, BECEDialogResult button1Result = BECEDialogResult.OK, string button2text = "", BECEDialogResult button2Result = BECEDialogResult.Cancel)
        {
            Title = title;
            Message = message;
            Button1Text = button1text;
            Button1Result = button1Result;
            Button2Text = button2text;
            Button2Result = button2Result;
        }
        public string Title
        {
            get { return title; }
            set { title = value; FirePropertyChanged(nameof(Title)); }
        }
        public string Message
        {
            get { return message; }
            set { message = value; FirePropertyChanged(nameof(Message)); }
        }
        public string Button1Text
        {
            get { return button1Text; }
            set { button1Text = value; FirePropertyChanged(nameof(Button1Text)); }
        }
        public BECEDialogResult Button1Result
        {
            get { return button1Result; }
            set { button1Result = value; FirePropertyChanged(nameof(Button1Result)); }
        }
        public string Button2Text
        {
            get { return button2Text; }
            // IsButton2Visible is derived from this text, so its change is announced here too;
            // otherwise a bound view would keep the old visibility.
            set { button2Text = value; FirePropertyChanged(nameof(Button2Text)); FirePropertyChanged(nameof(IsButton2Visible)); }
        }
        public BECEDialogResult Button2Result
        {
            get { return button2Result; }
            set { button2Result = value; FirePropertyChanged(nameof(Button2Result)); }
        }
        /// <summary>
        /// Null and empty both hide the button; a single space shows it.
        /// </summary>
        public bool IsButton2Visible { get { return !string.IsNullOrEmpty(Button2Text); } }

        /// <summary>
        /// The callback runs on every set, even when the value does not change.
        /// </summary>
        public bool DontShowAgain { get { return dontShowAgain; } set { dontShowAgain = value; FirePropertyChanged(nameof(DontShowAgain));DontShowAgainSet?.Invoke(dontShowAgain); } }

        public Action<bool> DontShowAgainSet { get; set; }

        private bool isDontShowAgainVisible = false;
        public bool IsDontShowAgainVisible { get { return isDontShowAgainVisible; } set { isDontShowAgainVisible = value;  FirePropertyChanged(nameof(IsDontShowAgainVisible)); } }

        public Action<BECEDialogResult> CloseDialog { get; set; }

        /// <summary>
        /// With no CloseDialog assigned, a click reports nothing.
        /// </summary>
        public void Button1Click()
        {
            CloseDialog?.Invoke(Button1Result);
        }

        public void Button2Click()
        {
            CloseDialog?.Invoke(Button2Result);
        }
    }
}
