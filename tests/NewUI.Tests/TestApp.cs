using System;
using System.IO;
using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Headless;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(NewUI.Tests.TestApp))]
// Settings.Instance and the stub server's address are process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NewUI.Tests
{
    /// <summary>
    /// Runs the program's own App headless. HOME points at a fresh folder before Base first
    /// touches its settings folders.
    /// </summary>
    public static class TestApp
    {
        [ModuleInitializer]
        internal static void Init()
        {
            var home = Path.Combine(Path.GetTempPath(), "bece-newui-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Base.CommonBase.CheckRequiredDirectoriesExist();
        }

        public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<Bulk_Edit_Calendar_Events_WPF.App>()
            .UseHeadless(new AvaloniaHeadlessPlatformOptions());
    }
}
