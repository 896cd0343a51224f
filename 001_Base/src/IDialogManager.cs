using System.Threading.Tasks;

namespace Base
{
    /// <summary>
    /// Shows a message dialog in the running program and returns the button chosen
    /// </summary>
    public interface IDialogManager
    {
        Task<BECEDialogResult> Show(string message);

        Task<BECEDialogResult> Show(string title, string message, string button1text = "OK", BECEDialogResult button1Result = BECEDialogResult.OkYes, string button2text = "", BECEDialogResult button2Result = BECEDialogResult.CancelNo);

        Task<BECEDialogResult> Show(string title, string message, BECEDialogButtons buttons);

        Task<BECEDialogResult> Show(ShowDialogArgs args);
    }
}
