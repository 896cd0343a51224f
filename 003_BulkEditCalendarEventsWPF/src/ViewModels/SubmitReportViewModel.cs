/*
 * Backs a dialog for sending a bug report or feature request, with a validator for the name, email
 * and description fields. Errors stay hidden until Submit turns them on and re-checks the form.
 * Submit stops with a message if any field fails. Otherwise it gathers attachment files and posts
 * the report as a support request. When a request URL comes back it also files a backlog card
 * linking to it, and the dialog is then closed through the view-supplied CloseDialog callback.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Avalonia.Input;
using Avalonia.Controls;
using Base;
using Avalonia.Data;

namespace Bulk_Edit_Calendar_Events_WPF.ViewModels
{
    public class SubmitReportViewModel : BaseViewModel
    {
        string description;
        string name;
        string email;
        BugOrFeature bugOrFeature;

        public SubmitReportViewModel(
            BugOrFeature reportTypeOverride = BugOrFeature.Bug,
            string descriptionOverride = "",
            string dumpedFilesFolderOverride = "",
            Exception relatedException = null)
        {
            BugOrFeature = reportTypeOverride;
            Description = descriptionOverride;
            exception = relatedException;
            dumpedFilesFolder = dumpedFilesFolderOverride;

            // Errors stay hidden while the user fills in the form.
            ShowValidationErrors = false;

            // Returns null when the named property is valid and an exception describing the
            // problem otherwise; any property not listed here counts as valid.
            Validate += (prop) =>
            {
                switch (prop)
                {
                    case "Name": if (!String.IsNullOrWhiteSpace(Name)) return null; else return new DataValidationException("Invalid name"); break;
                    case "Email":
                        if (String.IsNullOrWhiteSpace(Email)
                            || !Regex.IsMatch(Email, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$"))
                            return new DataValidationException("Invalid email");
                        break;
                    case "Description": if (!String.IsNullOrWhiteSpace(Description)) return null; else return new DataValidationException("Please enter a description"); break;
                }
                return null;
            }; 
        }

        public string Message
        {
            get
            {
                if (BugOrFeature == BugOrFeature.Bug) return "Describe the bug and what you were doing when you encountered it";
                else return "Describe the feature you would like to see";
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                FirePropertyChanged(nameof(Description));
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                FirePropertyChanged(nameof(Name));
            }
        }


        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
                FirePropertyChanged(nameof(Email));
            }
        }

        public BugOrFeature BugOrFeature
        {
            get
            {
                return bugOrFeature;
            }
            set
            {
                bugOrFeature = value;
                FirePropertyChanged(nameof(BugOrFeature));
                // Message is derived from the report type, so bindings to it must refresh as well.
                FirePropertyChanged(nameof(Message));
            }
        }

        public Action<Cursor> SetCursor { get; set; }

        public Action<BECEDialogResult> CloseDialog { get; set; }

        string dumpedFilesFolder;

        Exception? exception;

        public async void Submit()
        {
            ShowValidationErrors = true;
            // The fields are re-checked with errors visible before HasErrors is read.
            RefreshValidationErrors();
            if (HasErrors)
            {
                await CommonBase.DialogManager.Show("Please check the fields and try again");
                return;
            }
            // All the network work runs inside the cursor scope, which is disposed before the
            // dialog closes.
            using (new CursorScoped(SetCursor))
            {
                List<string> attachments = new List<string>();
                // A folder passed in by the caller is used as is; otherwise a fresh set of report
                // files is dumped and attached.
                if (!String.IsNullOrEmpty(dumpedFilesFolder))
                {
                    attachments.AddRange(CommonBase.GetFilesFromFolder(dumpedFilesFolder));
                }
                else
                {
                    attachments.AddRange(CommonBase.GetFilesFromFolder(ExceptionHandling.DumpFiles("Report Files", null)));
                }
                string subject = (BugOrFeature == BugOrFeature.Bug ? "Bug Report" : "Feature Request") + " by " + Name;
                // User data for the related exception goes before the description, and newlines
                // become HTML line breaks.
                string ticketURL = FreshDesk.SubmitTicket(BugOrFeature, Name, Email, subject, (CommonBase.GetUserDataString(exception) + "\n\n" + Description).Replace("\n", "<br>"), attachments);

                // A null URL means no request was created, so no backlog card is filed, but the
                // dialog still closes.
                if (ticketURL != null)
                {
                    await LicensingServer.CreateTrelloBacklogCard(subject, Description + "\n\nFreshDesk: " + ticketURL);
                }
            }
            CloseDialog(BECEDialogResult.Yes);
        }

        public void OpenDiscord()
        {
            Common.OpenURLForAnyPlatform("https://discord.gg/example");
        }
    }
}
