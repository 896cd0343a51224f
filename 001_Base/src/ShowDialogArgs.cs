using System;

namespace Base
{
    /// <summary>
    /// Everything IDialogManager.Show needs for a two-button dialog with a "don't show again" box
    /// </summary>
    public class ShowDialogArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Button1Text { get; set; }
        public BECEDialogResult Button1Result { get; set; }
        public string Button2Text { get; set; }
        public BECEDialogResult Button2Result { get; set; }
        public bool IsDontShowAgainVisible { get; set; }

        /// <summary>
        /// Called with the state of the "don't show again" box when the dialog closes
        /// </summary>
        public Action<bool> DontShowAgainSet { get; set; }
    }
}
