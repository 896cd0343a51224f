using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.VisualTree;
using Base;
using Bulk_Edit_Calendar_Events_WPF;
using Bulk_Edit_Calendar_Events_WPF.ViewModels;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using Xunit;

namespace NewUI.Tests
{
    /// <summary>
    /// The program's DialogManager, answering every dialog at once (the first button; Yes for
    /// Yes/No) and keeping the messages. Windows it opens are owned by its Parent.
    /// </summary>
    public class AutoDialogs : DialogManager, IDialogManager
    {
        public List<string> Messages = new();

        public AutoDialogs(Window parent) : base(parent) { }

        public new Task<BECEDialogResult> Show(string message) => Answer(message, BECEDialogResult.OK);
        public new Task<BECEDialogResult> Show(string title, string message, string b1 = "OK", BECEDialogResult r1 = BECEDialogResult.OkYes, string b2 = "", BECEDialogResult r2 = BECEDialogResult.CancelNo) => Answer(message, r1);
        public new Task<BECEDialogResult> Show(string title, string message, BECEDialogButtons buttons) => Answer(message, buttons == BECEDialogButtons.YesNo ? BECEDialogResult.Yes : BECEDialogResult.OkYes);
        public new Task<BECEDialogResult> Show(ShowDialogArgs args) => Answer(args.Message, args.Button1Result);

        private Task<BECEDialogResult> Answer(string message, BECEDialogResult result)
        {
            Messages.Add(message);
            return Task.FromResult(result);
        }
    }

    /// <summary>
    /// Each test class gets its own stub server and data. StartAsync signs in, loads the
    /// calendars and searches the primary one, with the tab's view shown in a window.
    /// </summary>
    public abstract class TabTestBase : IClassFixture<StubServerProcess>
    {
        protected readonly StubServerProcess Server;
        protected Window Host;
        protected AutoDialogs Dialogs;
        protected BECEViewModel Main;

        protected TabTestBase(StubServerProcess server) => Server = server;

        protected async Task StartAsync(Control tab, Func<BECEViewModel, object> tabViewModel)
        {
            Assert.True(await GCalAPIHelper.Instance.AuthAsync(CommonBase.CredentialsDirectory));
            Host = new Window { Width = 900, Height = 700, Content = tab };
            CommonBase.DialogManager = Dialogs = new AutoDialogs(Host);
            // A test may leave the editor's remembered values switched on.
            Settings.Instance.ModalEditor.UseModalEditor = false;
            Main = new BECEViewModel { TakeScreenshot = () => null, SetCursor = c => { } };
            tab.DataContext = tabViewModel(Main);
            Host.Show();
            await Main.GetCalendars();
            Main.SearchTabVM.UseSearchQuery = false;
            await Main.SearchTabVM.GetEvents(false);
        }

        protected T Find<T>(Func<T, bool> match = null) where T : Control
            => Host.GetVisualDescendants().OfType<T>().First(c => match == null || match(c));

        protected void Click(string content) => WindowTestKit.Click(Host, content);

        protected void Check(params string[] ids)
        {
            foreach (CheckEvent item in Main.EventCheckItems.Where(c => ids.Contains(c.Event.Id)))
                item.IsChecked = true;
        }

        protected static Task Until(Func<bool> done) => WindowTestKit.Until(done, 30000);

        /// <summary>
        /// Waits for the editor's closing dialog, then returns the stored event from the data file.
        /// </summary>
        protected async Task EditAsync()
        {
            int before = Dialogs.Messages.Count;
            Click("Apply changes");
            await Until(() => Dialogs.Messages.Skip(before).Any(m => m.StartsWith("Done editing events")));
        }

        protected JObject Stored(string id, string calendar = "user@example.com")
            => (JObject)JObject.Parse(File.ReadAllText(Server.DataFile))["events"][calendar].FirstOrDefault(e => (string)e["id"] == id);
    }
}
