/*
 * Edits a single Google Calendar event in one of several ways: text fields, reminders, guests,
 * start time, duration, time zones, copy or move, visibility, availability, colour, recurrence and
 * conferencing. Every public method takes the event, logs what it is about to do, and sends an
 * activity event to analytics. It then changes the event object in memory, or inserts and deletes
 * events through GCalAPIHelper, and returns an EventEditResult. That result holds the event plus
 * UndoInstructions that name another method here and the arguments that reverse the change. When
 * an edit is refused, the method logs an error, sends an error event, and returns the event
 * without undo instructions. Shared settings decide several details, such as regex replacing,
 * business-day moves, the default time-zone source and recurrence-end moves.
 */
using Ical.Net.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Google.Apis.Calendar.v3.Data;


namespace Base
{
    /// <summary>
    /// Holds only static methods with no fields, so each call works only on the objects passed in
    /// and on the Settings and GCalAPIHelper singletons. Most methods change the event in place
    /// rather than returning a copy, and the caller receives that same object back in ResultEvent.
    /// </summary>
    public class EventFunctions
    {

        // Change title
        public static EventEditResult ChangeTitle(Event eventToModify, string newText, AppendReplace modifyMethod, BeginningEnd? appendMethod = null, string pattern = "")
        {
            // Sets the summary through AppendReplaceText, so an append, a pattern replace or a
            // full replace all go the same way. The undo always writes the old title back with a
            // full replace, however the change was made.
            Logger.Log("ChangeTitle called for " + eventToModify.Id, "ChangeTitle");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_Title");

            // Read before the change so the undo can restore it; a null summary is stored as null
            // and is restored as null.
            var oldTitle = eventToModify.Summary;
            string newTitle;
            try
            {
                newTitle = AppendReplaceText(oldTitle, newText, modifyMethod, appendMethod, pattern);
            }
            catch (Exception e)
            {
                // The only throw inside the try is the empty-pattern check, or an invalid pattern
                // when regex mode is on. Either way the event is returned unchanged and with no
                // undo list.
                Logger.LogError(e.Message, "ChangeTitle");
                GoogleAnalytics.Event(TrackCategories.Error, e.Message);
                return new EventEditResult { ResultEvent = eventToModify };
            }

            eventToModify.Summary = newTitle;
            Logger.Log("Title of event " + eventToModify.Id + " changed from \"" + oldTitle + "\" to \"" + newTitle + "\"", "ChangeTitle");

            // The undo arguments follow ChangeTitle's own parameters after the event: text,
            // method, append position, pattern. With ReplaceAll, AppendReplaceText returns the
            // text as given. So "Standup" that became "Standup (moved)" by appending goes straight
            // back to "Standup".
            var undoInstructions = new UndoInstructions("ChangeTitle");
            undoInstructions.MethodParameters.Add(oldTitle);       // text to place
            undoInstructions.MethodParameters.Add(AppendReplace.ReplaceAll); // replace method
            undoInstructions.MethodParameters.Add(null);           // where to append (if append) (null)
            undoInstructions.MethodParameters.Add("");             // pattern to replace (if replace pattern)
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }


        // Change location
        public static EventEditResult ChangeLocation(Event eventToModify, string newText, AppendReplace modifyMethod, BeginningEnd? appendMethod = null, string pattern = "")
        {
            // Applies the same logic as ChangeTitle to the Location field: compute the new text,
            // and on an exception leave the event untouched and return no undo.
            Logger.Log("ChangeLocation called for " + eventToModify.Id, "ChangeLocation");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_Location");

            var oldLocation = eventToModify.Location;
            // The empty starting value is never used on the failure path, because the catch
            // returns before the assignment to Location.
            var newLocation = "";
            try
            {
                newLocation = AppendReplaceText(oldLocation, newText, modifyMethod, appendMethod, pattern);
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message, "ChangeLocation");
                GoogleAnalytics.Event(TrackCategories.Error, e.Message);
                return new EventEditResult { ResultEvent = eventToModify };
            }

            eventToModify.Location = newLocation;
            Logger.Log("Location of event " + eventToModify.Id + " changed from \"" + oldLocation + "\" to \"" + newLocation + "\"", "ChangeLocation");

            // Restores the old location by full replace, with the arguments in ChangeLocation's
            // parameter order. A location that was null before is set back to null.
            var undoInstructions = new UndoInstructions("ChangeLocation");
            undoInstructions.MethodParameters.Add(oldLocation);       // text to place
            undoInstructions.MethodParameters.Add(AppendReplace.ReplaceAll); // replace method
            undoInstructions.MethodParameters.Add(null);           // where to append (if append) (null)
            undoInstructions.MethodParameters.Add("");             // pattern to replace (if replace pattern)
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }


        // Append / Replace Description
        public static EventEditResult ChangeDescription(Event eventToModify, string newText, AppendReplace modifyMethod, BeginningEnd? appendMethod = null, string pattern = "")
        {
            // Applies the same logic as ChangeTitle to the Description field, including the same
            // failure handling and undo shape.
            Logger.Log("ChangeDescription called for " + eventToModify.Id, "ChangeDescription");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_Description");

            var oldDescription = eventToModify.Description;
            var newDescription = "";
            try
            {
                newDescription = AppendReplaceText(oldDescription, newText, modifyMethod, appendMethod, pattern);
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message, "ChangeDescription");
                GoogleAnalytics.Event(TrackCategories.Error, e.Message);
                return new EventEditResult { ResultEvent = eventToModify };
            }

            eventToModify.Description = newDescription;
            Logger.Log("Description of event " + eventToModify.Id + " changed from \"" + oldDescription + "\" to \"" + newDescription + "\"", "ChangeDescription");

            // Restores the previous description by full replace with the captured value, so an
            // undo after a pattern replace needs no inverse pattern.
            var undoInstructions = new UndoInstructions("ChangeDescription");
            undoInstructions.MethodParameters.Add(oldDescription);       // text to place
            undoInstructions.MethodParameters.Add(AppendReplace.ReplaceAll); // replace method
            undoInstructions.MethodParameters.Add(null);           // where to append (if append) (null)
            undoInstructions.MethodParameters.Add("");             // pattern to replace (if replace pattern)
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }
        // Append / replace with patterns (used by above 3 functions)
        private static string AppendReplaceText(string oldText, string newText, AppendReplace modifyMethod, BeginningEnd? appendMethod = null, string pattern = "")
        {
            // Works out the new text from the old text and the mode without touching the event.
            // For example, old "Review" and new " – draft" give "Review – draft" when appending at
            // the end, and " – draft" alone when replacing all.
            string outputText;
            switch (modifyMethod)
            {
                // Append
                case AppendReplace.AppendTo:
                    // A null append position falls to the default branch, which appends at the end
                    // just like BeginningEnd.End.
                    switch (appendMethod)
                    {
                        case BeginningEnd.End:
                            // Adding a null string in C# acts like adding an empty one. Appending
                            // "Room 4" to a null location therefore gives "Room 4".
                            outputText = oldText + newText;
                            break;
                        case BeginningEnd.Beginning:
                            outputText = newText + oldText;
                            break;
                        default:
                            outputText = oldText + newText;
                            break;
                    }
                    break;

                // Replace using regex
                case AppendReplace.ReplacePattern:
                    // Throws on an empty pattern. The caller catches it and reports it as an
                    // error, so a pattern replace with no pattern never blanks the field.
                    if (string.IsNullOrEmpty(pattern))
                    {
                        throw new Exception("Replace pattern cannot be empty");
                    }

                    // With regex mode on, the pattern is a regular expression and newText may use
                    // group references such as $1. With it off, the pattern is matched literally,
                    // so "a.c" matches only "a.c" and not "abc". In both modes a null old text
                    // counts as empty.
                    if (Settings.Instance.UseRegexAsPatternReplace)
                    {
                        outputText = Regex.Replace(oldText ?? "", pattern, newText);
                    }
                    else
                    {
                        outputText = (oldText ?? "").Replace(pattern, newText);
                    }
                    break;

                // Replace All (default)
                default:
                    // ReplaceAll and any other mode return newText unchanged, which may itself be
                    // null or empty and then clears the field.
                    outputText = newText;
                    break;

            }

            return outputText;
        }


        // Reminders (add, remove, repeat)
        public static EventEditResult AddReminder(Event eventToModify, decimal amountBefore, TimeType beforeInterval, ReminderType reminderTypeToAdd, CalendarListEntry parentCalendar)
        {
            // Builds a text list of the current overrides for the log only; it changes nothing on
            // the event.
            var oldReminders = new List<string>();
            if (eventToModify.Reminders.Overrides != null) eventToModify.Reminders.Overrides.ToList().ForEach(p => oldReminders.Add(string.Format("Type: {0}, Minutes: {1}", p.Method, p.Minutes)));
            Logger.Log("AddReminder called for " + eventToModify.Id + " (current reminders: \"" + string.Join("||", oldReminders) + "\")", "AddReminder");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_AddReminder");
            var eventId = eventToModify.Id;

            // Add the valid reminders to a new list
            if (eventToModify.Reminders.UseDefault.Value)
            {
                // When the event uses the calendar defaults, those defaults are copied into
                // Overrides and UseDefault is turned off. This lets the new reminder join them
                // rather than replace them. The copy stays on the event even if a later check
                // refuses the new reminder.
                eventToModify.Reminders.UseDefault = false;
                eventToModify.Reminders.Overrides = new List<EventReminder>();
                foreach (var reminder in parentCalendar.DefaultReminders)
                    eventToModify.Reminders.Overrides.Add(reminder);
            }

            // Overrides can still be null when UseDefault was already false and no overrides were
            // ever set.
            if (eventToModify.Reminders.Overrides == null)
            {
                eventToModify.Reminders.Overrides = new List<EventReminder>();
            }

            // The limit of five counts the copied calendar defaults too. A calendar with five
            // default reminders therefore refuses any addition on an event that used them.
            if (eventToModify.Reminders.Overrides.Count >= 5)
            {
                Logger.LogWarning("Cannot add another reminder because event " + eventId + " already has the maximum of 5 reminders", "AddReminder");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot add reminder: event already has 5 reminders");
                return new EventEditResult { ResultEvent = eventToModify };
            }


            var newReminder = new EventReminder();
            // Convert.ToInt32 on a decimal rounds to the nearest whole number, with halves going
            // to the even neighbour: 2.5 becomes 2 and 3.5 becomes 4. Fractional amounts are
            // rounded this way before the conversion to minutes.
            var reminderBeforeMins = Converters.TimeTypeToMinutes(Convert.ToInt32(amountBefore), beforeInterval);

            // Checked after the count limit, so an event with five reminders is reported as full
            // even when the new reminder is also too far ahead.
            if (reminderBeforeMins > 40320) // 4 weeks
            {
                Logger.LogError("Cannot add reminder: it is too far ahead (the maximum is 4 weeks)", "AddReminder");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot add reminder: reminder is too far ahead");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            // The reminder method is the enum name in lower case, and RemoveSpecificReminder and
            // RemoveReminders compare against that same form.
            newReminder.Method = reminderTypeToAdd.ToString().ToLower();
            newReminder.Minutes = reminderBeforeMins;
            eventToModify.Reminders.Overrides.Add(newReminder);

            Logger.Log(string.Format("Added {0} reminder for {1} {2} before event {3}", reminderTypeToAdd.ToString().ToLower(),
                amountBefore, beforeInterval.ToString().ToLower(), eventId), "AddReminder");

            var newReminders = new List<string>();
            eventToModify.Reminders.Overrides.ToList().ForEach(p => newReminders.Add("Type: " + p.Method + ", Minutes: " + p.Minutes));
            Logger.Log("Event reminders: \"" + string.Join("||", newReminders) + "\")", "AddReminder");

            // Undoes through RemoveSpecificReminder with the same type, amount and interval. That
            // method turns them into the same number of minutes and removes the first reminder
            // that matches.
            var undoInstructions = new UndoInstructions("RemoveSpecificReminder");
            undoInstructions.MethodParameters.Add(parentCalendar);       // calendar that contains the event
            undoInstructions.MethodParameters.Add(reminderTypeToAdd);    // reminder type to remove
            undoInstructions.MethodParameters.Add(amountBefore);         // reminder amount to remove
            undoInstructions.MethodParameters.Add(beforeInterval);       // interval to remove (minutes / hours / days)
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }
        /// <summary>
        /// Removes at most one reminder whose type and minute offset both match. The defaults are
        /// copied into Overrides first, in the same way AddReminder does, so a default reminder can
        /// be removed. An undo is produced only when a reminder was actually removed.
        /// </summary>
        public static EventEditResult RemoveSpecificReminder(Event eventToModify, CalendarListEntry parentCalendar, ReminderType reminderTypeToRemove,
            decimal amountBefore, TimeType beforeInterval)
        {
            var oldReminders = new List<string>();
            if (eventToModify.Reminders.Overrides != null) eventToModify.Reminders.Overrides.ToList().ForEach(p => oldReminders.Add("Type: " + p.Method + ", Minutes: " + p.Minutes));
            Logger.Log("RemoveSpecificReminder called for " + eventToModify.Id + " (current reminders: \"" + string.Join("||", oldReminders) + "\")", "RemoveSpecificReminder");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_RemoveSpecificReminder");
            var eventId = eventToModify.Id;

            // Copying the defaults into Overrides here means a default reminder can be removed
            // individually, while the other defaults stay on the event as overrides.
            if (eventToModify.Reminders.UseDefault.Value)
            {
                eventToModify.Reminders.UseDefault = false;
                eventToModify.Reminders.Overrides = new List<EventReminder>();
                foreach (var reminder in parentCalendar.DefaultReminders)
                    eventToModify.Reminders.Overrides.Add(reminder);
            }

            // Interval to check against
            int? reminderMinsBefore = Converters.TimeTypeToMinutes(Convert.ToInt32(amountBefore), beforeInterval);

            // After the defaults are copied, an empty or null Overrides means there is nothing to
            // remove. A warning is logged, and the event is returned with no undo.
            if (eventToModify.Reminders.Overrides != null && eventToModify.Reminders.Overrides.Count > 0)
            {
                EventReminder removed = null;
                // Loops over a ToList copy because removing from a List while enumerating it
                // directly would throw.
                foreach (var reminder in eventToModify.Reminders.Overrides.ToList())
                {
                    // Only the first match is removed, so one of two identical reminders stays. An
                    // All type matches by minutes alone. The log below runs even when nothing
                    // matched; the undo only when a reminder was removed.
                    if ((reminderTypeToRemove == ReminderType.All || reminder.Method == reminderTypeToRemove.ToString().ToLower()) && reminder.Minutes == reminderMinsBefore)
                    {
                        removed = reminder;
                        eventToModify.Reminders.Overrides.Remove(reminder);
                        break;
                    }
                }

                Logger.Log(string.Format("Removed {0}min{1} reminder from event {2}",
                    reminderMinsBefore, (reminderTypeToRemove != ReminderType.All ? " " + reminderTypeToRemove.ToString().ToLower() : ""), eventId), "RemoveSpecificReminder");

                var newReminders = new List<string>();
                eventToModify.Reminders.Overrides.ToList().ForEach(p => newReminders.Add("Type: " + p.Method + ", Minutes: " + p.Minutes));
                Logger.Log("Event remaining reminders: \"" + string.Join("||", newReminders) + "\")", "RemoveSpecificReminder");

                // When nothing matched, the event is returned with no undo list, although the
                // defaults may already have been copied into Overrides.
                if (removed == null) return new EventEditResult { ResultEvent = eventToModify };

                // The undo adds back a reminder of the removed reminder's own type.
                var undoInstructions = new UndoInstructions("AddReminder");
                undoInstructions.MethodParameters.Add(amountBefore);               // reminder amount to add
                undoInstructions.MethodParameters.Add(beforeInterval);             // interval to add (minutes / hours / days)
                undoInstructions.MethodParameters.Add(Enums.GetEnumValue<ReminderType>(removed.Method)); // reminder type to add
                undoInstructions.MethodParameters.Add(parentCalendar);             // calendar that contains the event
                return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
            }
            else
            {
                // This branch runs only when there were no overrides and no defaults to copy in,
                // so the event is unchanged.
                Logger.LogWarning("The event " + eventId + " does not have any reminders to remove", "RemoveSpecificReminder");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot remove reminder: no reminders to remove");
                return new EventEditResult { ResultEvent = eventToModify };
            }
        }
        /// <summary>
        /// Removes every reminder of one type, or all of them for ReminderType.All. It builds one
        /// AddReminder undo per removed reminder from a snapshot taken before any change.
        /// </summary>
        public static EventEditResult RemoveReminders(Event eventToModify, CalendarListEntry parentCalendar, ReminderType reminderTypeToRemove)
        {
            // For undo, store the current reminders as a Tuple
            var oldReminders = new List<string>();
            var undoTuples = new List<Tuple<ReminderType, int>>();
            // The snapshot prefers the existing overrides, and uses the calendar defaults only
            // when Overrides is null and the event uses defaults. It must be taken before the
            // defaults are copied into Overrides below.
            if (eventToModify.Reminders.Overrides != null)
            {
                foreach (var reminder in eventToModify.Reminders.Overrides)
                {
                    oldReminders.Add(string.Format("Type: {0}, Minutes: {1}", reminder.Method, reminder.Minutes));
                    // Stores each reminder's type as parsed from its lower-case method name, and
                    // its offset as whole minutes. Minutes.Value assumes every reminder has an
                    // offset.
                    undoTuples.Add(new Tuple<ReminderType, int>(Enums.GetEnumValue<ReminderType>(reminder.Method), reminder.Minutes.Value));
                }
            }
            else if (eventToModify.Reminders.UseDefault.Value)
            {
                foreach (var reminder in parentCalendar.DefaultReminders)
                {
                    oldReminders.Add(string.Format("Type: {0}, Minutes: {1}", reminder.Method, reminder.Minutes));
                    undoTuples.Add(new Tuple<ReminderType, int>(Enums.GetEnumValue<ReminderType>(reminder.Method), reminder.Minutes.Value));
                }
            }

            Logger.Log("RemoveReminders called for " + eventToModify.Id + " (current reminders: \"" + string.Join("||", oldReminders) + "\")", "RemoveReminders");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_RemoveReminder");
            var eventId = eventToModify.Id;

            // Add the valid reminders to a new list
            if (eventToModify.Reminders.UseDefault.Value)
            {
                // Turns the default reminders into explicit overrides so they can be removed one
                // by one, just as in AddReminder.
                eventToModify.Reminders.UseDefault = false;
                eventToModify.Reminders.Overrides = new List<EventReminder>();
                foreach (var reminder in parentCalendar.DefaultReminders)
                    eventToModify.Reminders.Overrides.Add(reminder);
            }


            if (eventToModify.Reminders.Overrides != null && eventToModify.Reminders.Overrides.Count > 0)
            {
                var remindersRemoved = 0;
                // Unlike RemoveSpecificReminder, this loop does not stop at the first match: every
                // matching reminder is removed, and the count goes into the log.
                foreach (var reminder in eventToModify.Reminders.Overrides.ToList())
                {
                    if (reminderTypeToRemove == ReminderType.All || reminder.Method == reminderTypeToRemove.ToString().ToLower())
                    {
                        eventToModify.Reminders.Overrides.Remove(reminder);
                        remindersRemoved++;
                    }
                }

                Logger.Log(string.Format("Removed {0}{1} reminders from event {2}",
                    remindersRemoved, (reminderTypeToRemove != ReminderType.All ? " " + reminderTypeToRemove.ToString().ToLower() : ""), eventId), "RemoveReminders");

                var newReminders = new List<string>();
                eventToModify.Reminders.Overrides.ToList().ForEach(p => newReminders.Add("Type: " + p.Method + ", Minutes: " + p.Minutes));
                Logger.Log("Event remaining reminders: \"" + string.Join("||", newReminders) + "\")", "RemoveReminders");

                // For each of the removed reminders, generate an undo instruction
                var undoInstructions = new List<UndoInstructions>();
                // One AddReminder is created for every reminder removed.
                foreach (var reminder in undoTuples.Where(p => reminderTypeToRemove == ReminderType.All || p.Item1 == reminderTypeToRemove))
                {
                    // Each undo step re-adds one reminder in minutes, so the offset comes back
                    // exactly. A removed 90-minute reminder becomes AddReminder(90, Minutes, its
                    // type, calendar). The filter on the snapshot uses the same type rule as the
                    // removal loop.
                    var undoInstruction = new UndoInstructions("AddReminder");
                    undoInstruction.MethodParameters.Add(Convert.ToDecimal(reminder.Item2));    // reminder amount to add
                    undoInstruction.MethodParameters.Add(TimeType.Minutes);                     // interval to add (minutes / hours / days)
                    undoInstruction.MethodParameters.Add(reminder.Item1);                       // reminder type to add
                    undoInstruction.MethodParameters.Add(parentCalendar);                       // calendar that contains the event
                    undoInstructions.Add(undoInstruction);
                }

                // When no reminder matched the type, the undo list is returned empty.
                return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = undoInstructions };
            }
            else
            {
                Logger.LogWarning("The event " + eventId + " does not have any reminders to remove", "RemoveReminders");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot remove reminder: no reminders to remove");
                return new EventEditResult { ResultEvent = eventToModify };
            }
        }


        // Guests
        public static EventEditResult AddGuests(Event eventToModify, List<string> guestEmails)
        {
            // Only used for the log; "null" marks an event with no attendee list at all.
            var currGuests = eventToModify.Attendees == null ? "null" : string.Join(", ", eventToModify.Attendees.Select(a => a.Email));
            var newGuests = guestEmails == null ? "null" : string.Join(", ", guestEmails);
            Logger.Log("AddGuests called for " + eventToModify.Id + " (current guests: \"" + currGuests + "\", new guests: \"" + newGuests + ")\"", "AddGuests");

            // A missing attendee list is created so the guests can be appended.
            if (eventToModify.Attendees == null)
            {
                eventToModify.Attendees = new List<EventAttendee>();
            }

            // Each email is trimmed, and no check is made against existing attendees, so an email
            // already on the event is added a second time.
            foreach (var guest in guestEmails)
            {
                eventToModify.Attendees.Add(new EventAttendee() { Email = guest.Trim() });
            }
            // The count reported is the number of emails passed in, followed by the new total of
            // attendees.
            Logger.Log(string.Format("Added {0} guests to event (now {1})", guestEmails.Count, eventToModify.Attendees.Count), "AddGuests");

            var undoInstructions = new UndoInstructions("RemoveGuests");
            undoInstructions.MethodParameters.Add(guestEmails); // list of guests that we added
            // Case-insensitive removal prefers an exact email and only then matches by substring.
            undoInstructions.MethodParameters.Add(false); // isCaseSensitive false = deletes ALL of the users emails (including first / last names too)
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }
        /// <summary>
        /// Removes one attendee for each email given, matched exactly first and then by substring.
        /// The caseSensitive flag decides whether letter case matters. Emails that match no
        /// attendee are logged and skipped.
        /// </summary>
        public static EventEditResult RemoveGuests(Event eventToModify, List<string> guestEmails, bool caseSensitive)
        {
            var currGuests = eventToModify.Attendees == null ? "null" : string.Join(", ", eventToModify.Attendees.Select(a => a.Email));
            Logger.Log("RemoveGuests called for " + eventToModify.Id + " (current guests: " + currGuests + ")", "RemoveGuests");

            // An event with no attendee list returns at once with no undo.
            if (eventToModify.Attendees == null)
            {
                Logger.LogWarning("Event has no guests", "RemoveGuests");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            foreach (var guest in guestEmails)
            {
                EventAttendee attendee;
                if (caseSensitive)
                {
                    // An exact email is preferred, then a substring (Contains); only the first
                    // attendee that matches is removed for each entry.
                    attendee = eventToModify.Attendees.FirstOrDefault(g => g.Email == guest.Trim()) ?? eventToModify.Attendees.FirstOrDefault(g => g.Email.Contains(guest.Trim()));

                }
                else
                {
                    attendee = eventToModify.Attendees.FirstOrDefault(g => g.Email.ToLower() == guest.Trim().ToLower()) ?? eventToModify.Attendees.FirstOrDefault(g => g.Email.ToLower().Contains(guest.Trim().ToLower()));
                }

                // An unmatched email is skipped, so one bad entry does not stop the rest of the
                // removals.
                if (attendee == null)
                {
                    Logger.LogWarning("Could not find a guest with the email \"" + guest + "\"", "RemoveGuests");
                    continue;
                }
                eventToModify.Attendees.Remove(attendee);
            }
            // The number reported is the length of the request, even if some entries were skipped.
            Logger.Log(string.Format("Removed {0} guests from event (now {1})", guestEmails.Count, eventToModify.Attendees.Count), "RemoveGuests");

            // Undoes through AddGuests with the same list of emails, which re-adds each email in
            // trimmed form.
            var undoInstructions = new UndoInstructions("AddGuests");
            undoInstructions.MethodParameters.Add(guestEmails); // list of guests that we removed
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };

        }


        // Time
        public static EventEditResult ChangeStartTime(Event eventToModify, decimal moveByAmount, EarlierLater moveByDirection, TimeType changeInterval, bool retainEndTime)
        {
            // Shifts the start, and unless retainEndTime is set, the end too, by a signed amount
            // of the given interval. It checks the allowed combinations first, then works on
            // copies and writes them back only when the end does not fall before the start.
            var eventId = eventToModify.Id;
            Logger.Log("ChangeStartTime called for " + eventId, "ChangeStartTime");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_ChangeStartTime");

            // Weeks are not supported by Google API so need to convert to days
            if (changeInterval == TimeType.Weeks)
            {
                // Two weeks become 14 days here, and the undo is recorded in days as well.
                changeInterval = TimeType.Days;
                moveByAmount *= 7;
            }

            // ERROR: Years or months, can't use business days, and can't retain end time
            if ((changeInterval == TimeType.Years || changeInterval == TimeType.Months) &&
                (Settings.Instance.MoveDaysByBusinessDays || retainEndTime))
            {
                // Month and year moves are refused when business-day moving or Retain End is on.
                // The check runs after the week conversion, so weeks are never refused by it.
                Logger.LogError(@"""Business Day moving"" and ""Retain End"" are not supported when moving by months or years", "ChangeStartTime");
                GoogleAnalytics.Event(TrackCategories.Error, @"Cannot change start time by years or months with ""Business Day moving"" or ""Retain End""");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            // ERROR: This is an all-day event and the interval is hours or minutes (different to days)
            if ((changeInterval == TimeType.Hours || changeInterval == TimeType.Minutes) && eventToModify.IsAllDay())
            {
                // All-day events hold dates only, so a move by hours or minutes is refused.
                Logger.LogError("Event " + eventId + " is an all-day event and cannot be moved by hours or minutes", "ChangeStartTime");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot change start time: cannot change all-day event by hours or minutes");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            // Create clones for before move and after move to store original and updated values
            var oldStartTime = eventToModify.Start.Value();
            // DateTime is a value type, so these locals are separate copies, and the event itself
            // stays unchanged until the times are assigned below.
            var newStartTime = eventToModify.Start.Value();
            var newEndTime = eventToModify.End.Value();

            // Earlier gives a negative step and Later a positive one. Earlier by 3 days gives -3,
            // and Later by 1.5 hours gives 2, because Convert.ToInt32 rounds halves to even.
            var directionModifier = (moveByDirection == EarlierLater.Earlier ? -1 : 1) * Convert.ToInt32(moveByAmount);
            newStartTime = newStartTime.AddAmount(changeInterval, directionModifier, Settings.Instance.MoveDaysByBusinessDays);
            // With retainEndTime the end is left where it was, so the event only grows or shrinks
            // from the front.
            if (!retainEndTime)
            {
                // Check if we are changing all day to certain days, in which case we need to make it span the same days
                if (changeInterval == TimeType.Days && eventToModify.IsAllDay())
                {
                    // For all-day events moved by days, the end is recomputed as the new start
                    // plus the whole-day duration. This keeps the span even when business-day
                    // moving skips days. A three-day event still covers three days.
                    newEndTime = newStartTime.AddDays(eventToModify.Duration().Days);
                }
                else
                {
                    // Every other case moves the end by the same step as the start, business-day
                    // setting included.
                    newEndTime = newEndTime.AddAmount(changeInterval, directionModifier, Settings.Instance.MoveDaysByBusinessDays);
                }
            }

            // ERROR: The start time change would cause the end time to go backwards (i.e. time ranges become negative)
            if (newEndTime < newStartTime)
            {
                // A timed event from 10:00 to 11:00 moved Later by 2 hours with Retain End would
                // start at 12:00 after its 11:00 end, so it is refused. An end equal to the start
                // is allowed.
                Logger.LogError("The change selected has caused the end date for event " + eventId +
                    " to be BEFORE the start date. This is not allowed and this change will be skipped. " +
                    "(If you have turned on \"Retain End\", turn it off)", "ChangeStartTime");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot change start time: end date will be before start date");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            // Apply start / end times
            if (eventToModify.IsAllDay())
            {
                // All-day events store dates as text in yyyy-MM-dd form, so only the date part of
                // the new times is kept.
                eventToModify.Start.Date = newStartTime.ToString("yyyy-MM-dd");
                eventToModify.End.Date = newEndTime.ToString("yyyy-MM-dd");
            }
            else
            {
                // Timed events take the full DateTime values for both start and end.
                eventToModify.Start.DateTime = newStartTime;
                eventToModify.End.DateTime = newEndTime;
            }

            // ADJUST RECURRENCE END
            if (Settings.Instance.AdjustRecurrenceEndWithEventMove && eventToModify.Recurrence != null && eventToModify.Recurrence.Any(r => r.Contains(@"RRULE:")))
            {
                // Only the first line containing RRULE: is parsed.
                var recur = new RecurrencePattern(eventToModify.Recurrence.FirstOrDefault(r => r.Contains(@"RRULE:")));
                // A rule whose Until is DateTime.MinValue is left alone. Otherwise Until moves by
                // the start's shift, is marked as UTC, and the whole Recurrence array is replaced
                // with this single RRULE line.
                if (recur.Until != DateTime.MinValue)
                {
                    recur.Until = DateTime.SpecifyKind(recur.Until.Add(newStartTime - oldStartTime), DateTimeKind.Utc);
                    eventToModify.Recurrence = new string[] { string.Format("RRULE:{0}", recur) };
                }
            }

            var newStartTimeLog = eventToModify.Start.Value();
            Logger.Log(string.Format("Event {0} moved from {1} to {2}", eventId, oldStartTime, newStartTimeLog), "ChangeStartTime");

            // Undo instructions
            var undoInstructions = new UndoInstructions("ChangeStartTime");
            // Undoes with the amount negated and the same direction. Later by 7 days becomes Later
            // by -7, which gives a step of -7 days. The interval recorded is the converted one, so
            // weeks come back as days.
            undoInstructions.MethodParameters.Add(moveByAmount * -1);            // how much to move by
            undoInstructions.MethodParameters.Add(moveByDirection);              // direction
            undoInstructions.MethodParameters.Add(changeInterval);               // interval
            undoInstructions.MethodParameters.Add(retainEndTime);                // retain end time
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }
        /// <summary>
        /// Turns a timed event into an all-day event covering the dates it touched, and records its
        /// exact previous times for the undo. An event that is already all-day is logged and
        /// returned with no undo.
        /// </summary>
        public static EventEditResult ChangeDurationToAllDay(Event eventToModify, CalendarListEntry sourceCalendar)
        {
            Logger.Log("ChangeDurationToAllDay called for " + eventToModify.Id, "ChangeDurationToAllDay");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_ChangeDurationToAllDay");


            var eventId = eventToModify.Id;
            if (!eventToModify.IsAllDay())
            {
                var oldStartTime = eventToModify.Start.Value();
                var oldEndTime = eventToModify.End.Value();

                // Make / Modify the event as all day
                {
                    // The start date is the start's own date, and the end date is one day after
                    // the end's date. An event from 09:00 to 17:00 on one day gives a start on
                    // that day and an end on the next.
                    var newStartDate = eventToModify.Start.DateTime?.ToString("yyyy-MM-dd");
                    var newEndDate = eventToModify.End.DateTime?.AddDays(1).ToString("yyyy-MM-dd");
                    eventToModify.Start = new EventDateTime() { Date = newStartDate };
                    eventToModify.End = new EventDateTime() { Date = newEndDate };
                }

                // Log
                {
                    var newDuration = eventToModify.Duration();
                    // Formats the old span in days, hours and minutes and the new one in days
                    // only, using TimeSpan custom format specifiers.
                    var totalDurationBeforeDays = string.Format("{0:%d} days, {0:%h} hours, {0:%m} minutes", oldEndTime - oldStartTime);
                    var totalDurationAfterDays = string.Format("{0:%d} days", newDuration);

                    Logger.Log("Duration of event " + eventId + " changed from " + totalDurationBeforeDays + " to " + totalDurationAfterDays, "ChangeDurationToAllDay");
                }

                // Undo instructions
                var undoInstructions = new UndoInstructions();
                // ChangeDuration has three overloads, so the undo target is chosen by its exact
                // parameter types rather than by name alone.
                undoInstructions.MethodInfo = typeof(EventFunctions).GetMethod(
                    nameof(ChangeDuration),
                    new Type[] { typeof(Event), typeof(DateTime), typeof(DateTime), typeof(CalendarListEntry) });
                // That overload reads the times as the calendar's when the calendar zone is used
                if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar && sourceCalendar != null)
                {
                    // That overload changes calendar times into local ones, so the old local times
                    // are first changed into the calendar's zone. The round trip then lands back
                    // on the original values.
                    oldStartTime = Timezone.ConvertTime(oldStartTime, Timezone.Local, Timezone.FromId(sourceCalendar.TimeZone));
                    oldEndTime = Timezone.ConvertTime(oldEndTime, Timezone.Local, Timezone.FromId(sourceCalendar.TimeZone));
                }
                undoInstructions.MethodParameters.Add(oldStartTime);                     // start time
                undoInstructions.MethodParameters.Add(oldEndTime);                       // end time
                undoInstructions.MethodParameters.Add(sourceCalendar);                   // src calendar
                return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
            }
            else
            {
                // Only this branch leaves the event unchanged, and it returns no undo.
                Logger.Log("Event " + eventId + " is already an all-day event so was not affected", "ChangeDurationToAllDay");
                return new EventEditResult { ResultEvent = eventToModify };
            }
        }
        /// <summary>
        /// Lengthens or shortens an event by moving only its end; the start is never touched.
        /// </summary>
        public static EventEditResult ChangeDuration(Event eventToModify, double changeByAmount, LongerShorter changeByDirection, TimeType changeInterval)
        {
            Logger.Log("ChangeDuration called for " + eventToModify.Id, "ChangeDuration");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_ChangeDurationByAmount");


            // Weeks are not supported by Google API so need to convert to days
            if (changeInterval == TimeType.Weeks)
            {
                // Weeks become days times seven; a change of 2 weeks becomes 14 days.
                changeInterval = TimeType.Days;
                changeByAmount *= 7;
            }

            var eventId = eventToModify.Id;
            var oldStartTime = eventToModify.Start.Value();
            // A one-hour event from 09:00 made Shorter by 2 hours would end at 08:00, before its
            // start, and is refused. Shorter by 1 hour gives a zero-length event, which is
            // allowed.
            var newEndTime = eventToModify.End.Value();
            // Captured before the change, for the before-and-after log only.
            var totalDurationBefore = eventToModify.Duration();

            // How much, by direction -> Modifier (for AddAmount method that takes +/- integer)
            var directionModifier = (changeByDirection == LongerShorter.Shorter ? -1 : 1) * Convert.ToInt32(changeByAmount);

            // Change the Start / end times
            newEndTime = newEndTime.AddAmount(changeInterval, directionModifier);

            // ERROR: This change has caused the end date to fall before the start.
            // This is not allowed and will be skipped. User should use the other Change Start Time method to move first.
            if (newEndTime < oldStartTime)
            {
                Logger.LogError("The duration change selected has caused the end date for event " + eventId +
                    " to be BEFORE the start date. This is not allowed and this change will be skipped", "ChangeDuration");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot change duration: end date will be before start date");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            // Apply changes
            if (eventToModify.IsAllDay())
            {
                // All-day events keep only the date of the new end, written as text.
                eventToModify.End.Date = newEndTime.ToString("yyyy-MM-dd");
            }
            else
            {
                eventToModify.End.DateTime = newEndTime;
            }

            Logger.Log("Duration of event " + eventId + " changed from " +
                string.Format("{0:%d} days, {0:%h} hours, {0:%m} minutes", totalDurationBefore) + " to " +
                string.Format("{0:%d} days, {0:%h} hours, {0:%m} minutes", newEndTime - oldStartTime), "ChangeDuration");

            // Undo instructions            
            var undoInstructions = new UndoInstructions();
            // Chosen by parameter types for the same reason as in ChangeDurationToAllDay: the name
            // alone matches three overloads.
            undoInstructions.MethodInfo = typeof(EventFunctions).GetMethod(
                nameof(ChangeDuration),
                new Type[] { typeof(Event), typeof(double), typeof(LongerShorter), typeof(TimeType) });
            // Negating the amount and keeping the direction reverses the change. Longer by 30
            // minutes becomes Longer by -30, which gives a step of -30.
            undoInstructions.MethodParameters.Add(changeByAmount * -1);         // change by amount
            undoInstructions.MethodParameters.Add(changeByDirection);           // longer / shorter
            undoInstructions.MethodParameters.Add(changeInterval);              // change by interval
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };


        }
        /// <summary>
        /// Sets the end to the start plus an absolute duration, whatever the event's current
        /// length.
        /// </summary>
        public static EventEditResult ChangeDuration(Event eventToModify, double newDurationAmount, TimeType timeType)
        {
            Logger.Log("ChangeDuration called for " + eventToModify.Id, "ChangeDuration");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_ChangeDurationToSpecific");


            var eventId = eventToModify.Id;

            // Weeks are not supported by Google API so need to convert to days
            if (timeType == TimeType.Weeks)
            {
                timeType = TimeType.Days;
                newDurationAmount *= 7;
            }

            // If event is is all day (24h in a day) and we are dealing with days (divisible by 24 for hours and multiples of 24x60 for minutes)
            // this needs to be calculated differently so change it to days, and times by 24 or 1440
            if (eventToModify.IsAllDay())
            {
                // All-day events accept hour and minute durations only in whole days. 48 hours
                // passes, but 36 hours or 2000 minutes is refused, while 2880 minutes passes.
                if (timeType == TimeType.Hours && newDurationAmount % 24 != 0)
                {
                    Logger.LogError("To change the duration of an all-day event, you must specify a duration as a multiple of 24 (hours in a day)",
                        "ChangeDuration");
                    GoogleAnalytics.Event(TrackCategories.Error, "Cannot change duration: cannot change all-day event by hours");
                    return new EventEditResult { ResultEvent = eventToModify };
                }
                if (timeType == TimeType.Minutes && newDurationAmount % 1440 != 0)
                {
                    Logger.LogError("To change the duration of an all-day event, you must specify a duration as a multiple of 1440 (minutes in a day)",
                        "ChangeDuration");
                    GoogleAnalytics.Event(TrackCategories.Error, "Cannot change duration: cannot change all-day event by minutes");
                    return new EventEditResult { ResultEvent = eventToModify };
                }
            }

            // Kept for the undo, which restores this exact length in minutes.
            var oldDuration = eventToModify.Duration();
            // Unlike the relative overload, the amount goes to AddAmount as a double without
            // rounding. 90 minutes from a 09:00 start gives a 10:30 end.
            var newEndDate = eventToModify.Start.Value().AddAmount(timeType, newDurationAmount);

            if (eventToModify.IsAllDay())
                eventToModify.End.Date = newEndDate.ToString("yyyy-MM-dd");
            else
                eventToModify.End.DateTime = newEndDate;

            Logger.Log("Duration of event " + eventId + " changed from " +
                string.Format("{0:%d} days, {0:%h} hours, {0:%m} minutes", oldDuration) + " to " +
                string.Format("{0:%d} days, {0:%h} hours, {0:%m} minutes", eventToModify.Duration()), "ChangeDuration");

            // Undo instructions
            var undoInstructions = new UndoInstructions();
            undoInstructions.MethodInfo = typeof(EventFunctions).GetMethod(
                nameof(ChangeDuration),
                new Type[] { typeof(Event), typeof(double), typeof(TimeType) });
            // A 45-minute event records 45 Minutes; an all-day event of two days records 2880
            // Minutes. That value is a multiple of 1440, so the all-day check lets the undo
            // through.
            undoInstructions.MethodParameters.Add(oldDuration.TotalMinutes);     // change by amount
            undoInstructions.MethodParameters.Add(TimeType.Minutes);            // change by interval
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }
        /// <summary>
        /// Replaces the time of day of the start and end while keeping their dates, and turns an
        /// all-day event into a timed one if needed. Times may be given in the calendar's zone,
        /// depending on settings.
        /// </summary>
        public static EventEditResult ChangeDuration(Event eventToModify, DateTime startTime, DateTime endTime, CalendarListEntry sourceCalendar)
        {
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_ChangeDurationToSpecificTimes");
            // The check compares time of day only. A request from 22:00 to 01:00 is refused even
            // though the end is on a later date, and so is an end equal to the start.
            var eventId = eventToModify.Id;

            // ERROR: End Time is before Start Time
            if (endTime.TimeOfDay <= startTime.TimeOfDay)
            {
                Logger.LogError("Start Time must be before End Time", "ChangeDuration");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot change duration: end date will be before start date");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            var isAllDay = eventToModify.IsAllDay();
            DateTime existingStart;
            DateTime existingEnd;

            // UNSET any all-day date (needs to be unset before setting datetime or both will be set on updated event object, which causes an error)
            if (isAllDay)
            {
                // The current values are read before Date is cleared, because reading them
                // afterwards would no longer see the all-day dates.
                existingStart = eventToModify.Start.Value();
                existingEnd = eventToModify.End.Value();

                Logger.Log(string.Format("ChangeDuration called for {0} ({1} to {2})", eventToModify.Id, existingStart, existingEnd), "ChangeDuration");

                // Unset all day event dates
                eventToModify.Start.Date = null;
                eventToModify.End.Date = null;

                // For all day events, the date shown is actually one day ahead, so need to set the end date back a day
                existingEnd = existingEnd.AddDays(-1);
            }
            else
            {
                existingStart = eventToModify.Start.Value();
                existingEnd = eventToModify.End.Value();

                Logger.Log(string.Format("ChangeDuration called for {0} ({1} to {2})", eventToModify.Id, existingStart, existingEnd), "ChangeDuration");

            }

            // Update with new times provided (keep existing dates)
            startTime = new DateTime(existingStart.Year, existingStart.Month, existingStart.Day, startTime.Hour, startTime.Minute, 0);
            // The new times take their dates from the event and their hour and minute from the
            // arguments, with seconds set to zero. A start of 14:30:45 on the event's date becomes
            // 14:30:00.
            endTime = new DateTime(existingEnd.Year, existingEnd.Month, existingEnd.Day, endTime.Hour, endTime.Minute, 0);

            // If need to use time zone of calendar, convert to it, set event.timezone, then convert back
            if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar && sourceCalendar != null)
            {
                Logger.Log("Using timezone " + sourceCalendar.TimeZone, "ChangeDuration");

                // With the calendar as time-zone source, the given times are read as that
                // calendar's wall-clock times and changed to local before they are stored.
                var timeZone = Timezone.FromId(sourceCalendar.TimeZone);
                startTime = Timezone.ConvertTime(startTime, timeZone, Timezone.Local);
                endTime = Timezone.ConvertTime(endTime, timeZone, Timezone.Local);

            }

            // Apply the new times
            eventToModify.Start.DateTime = startTime;
            eventToModify.End.DateTime = endTime;

            // Log
            var startTimeLog = eventToModify.Start.Value();
            var endTimeLog = eventToModify.End.Value();
            Logger.Log(string.Format("Duration of event {0} changed ({1} to {2})", eventToModify.Id, startTimeLog, endTimeLog), "ChangeDuration");

            // Undo instructions
            var undoInstructions = new UndoInstructions();
            // How to undo depends on what the event was. An all-day event goes back through
            // ChangeDurationToAllDay, and a timed event gets its old start and end back.
            if (isAllDay)
            {
                // Set by name, since ChangeDurationToAllDay has a single overload. Its
                // end-date-plus-one step reverses the one-day pull-back made above.
                undoInstructions.MethodName = nameof(ChangeDurationToAllDay);
                undoInstructions.MethodParameters.Add(sourceCalendar);          // src calendar
            }
            else
            {
                undoInstructions.MethodInfo = typeof(EventFunctions).GetMethod(
                    nameof(ChangeDuration),
                    new Type[] { typeof(Event), typeof(DateTime), typeof(DateTime), typeof(CalendarListEntry) });
                // The times were read from the event, so give them back as the calendar's times
                if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar && sourceCalendar != null)
                {
                    existingStart = Timezone.ConvertTime(existingStart, Timezone.Local, Timezone.FromId(sourceCalendar.TimeZone));
                    existingEnd = Timezone.ConvertTime(existingEnd, Timezone.Local, Timezone.FromId(sourceCalendar.TimeZone));
                }
                undoInstructions.MethodParameters.Add(existingStart);           // start time
                undoInstructions.MethodParameters.Add(existingEnd);             // end time
                undoInstructions.MethodParameters.Add(sourceCalendar);          // src calendar
            }

            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }


        // Timezones
        public static EventEditResult ChangeTimeZones(Event eventToModify, Timezone startTimeZone, Timezone endTimeZone, bool treatTimesAsGlobal, CalendarListEntry sourceCalendar)
        {
            // Falls back to the calendar's zone when the event has no zone of its own. These are
            // the zones the undo restores.
            var oldStartTimeZone = eventToModify.Start.TimeZone ?? sourceCalendar.TimeZone;
            var oldEndTimeZone = eventToModify.End.TimeZone ?? sourceCalendar.TimeZone;
            Logger.Log("ChangeTimeZones called for " + eventToModify.Id + " (current start: " + oldStartTimeZone + " , current end: " + oldEndTimeZone + ")", "ChangeTimeZones");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_ChangeTimezones");
            var eventId = eventToModify.Id;

            // ERROR: All-Day event (timezones aren't relevant - a date is set)
            if (eventToModify.IsAllDay())
            {
                Logger.LogError("Event " + eventId + " is an all-day event and timezones cannot be changed", "ChangeTimeZones");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot change timezones: all-day event");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            // Update timezones (set as global or adjust times to keep the same times in the new timezone)
            if (treatTimesAsGlobal)
            {
                // Only the zone labels change. The stored clock values stay as they are.
                eventToModify.Start.TimeZone = startTimeZone.IANA;
                eventToModify.End.TimeZone = endTimeZone.IANA;
            }
            else
            {
                // Get start and end timezones used before (could be local time) to be able to check how they will change
                var oldStartTZ = Timezone.Local;
                var oldEndTZ = Timezone.Local;
                // The previous start zone is the event's own zone. Without one, it is the calendar
                // zone when settings choose the calendar, and the local zone otherwise. The end
                // zone below is found the same way.
                if (string.IsNullOrEmpty(eventToModify.Start.TimeZone))
                {
                    if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar)
                    {
                        oldStartTZ = Timezone.FromId(sourceCalendar.TimeZone);
                    }
                }
                else
                {
                    oldStartTZ = Timezone.FromId(eventToModify.Start.TimeZone);
                }
                if (string.IsNullOrEmpty(eventToModify.End.TimeZone))
                {
                    if (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar)
                    {
                        oldEndTZ = Timezone.FromId(sourceCalendar.TimeZone);
                    }
                }
                else
                {
                    oldEndTZ = Timezone.FromId(eventToModify.End.TimeZone);
                }

                // Convert times (avoid seconds / milli seconds being affected
                var oldStartTime = eventToModify.Start.DateTime.Value;
                // Rebuilt from its parts, which drops the milliseconds while keeping the seconds.
                oldStartTime = new DateTime(oldStartTime.Year, oldStartTime.Month, oldStartTime.Day, oldStartTime.Hour, oldStartTime.Minute, oldStartTime.Second);
                var oldEndTime = eventToModify.End.DateTime.Value;
                oldEndTime = new DateTime(oldEndTime.Year, oldEndTime.Month, oldEndTime.Day, oldEndTime.Hour, oldEndTime.Minute, oldEndTime.Second);

                // Convert start and end times to new timezone
                var newStartTime = oldStartTime;
                var newEndTime = oldEndTime;
                if (!oldStartTZ.Equals(startTimeZone))
                {
                    // The shift is how far the clock reading moves between the zones, and it is
                    // taken away from the time. If the old zone shows 10:00 as 12:00 in the new
                    // zone, the shift is two hours and the start becomes 08:00. When the zones are
                    // equal, nothing moves.
                    var startTimeShift = Timezone.ConvertTime(oldStartTime, oldStartTZ, startTimeZone) - oldStartTime;
                    newStartTime -= startTimeShift;
                }

                if (!oldEndTZ.Equals(endTimeZone))
                {
                    var endTimeShift = Timezone.ConvertTime(oldEndTime, oldEndTZ, endTimeZone) - oldEndTime;
                    newEndTime -= endTimeShift;
                }

                // Check the end didn't change to before the start time or we have an issue
                if (newEndTime <= newStartTime)
                {
                    Logger.LogError("Cannot modify timezones of event " + eventId + " because it would result in an end time before the start time", "ChangeTimeZones");
                    GoogleAnalytics.Event(TrackCategories.Error, "Cannot change timezones: end date will be before start date");
                    return new EventEditResult { ResultEvent = eventToModify };
                }

                // Reached only when the new end is strictly after the new start, so an edit that
                // would give a zero-length or reversed event is refused before anything is
                // changed.
                eventToModify.Start.DateTime = newStartTime;
                eventToModify.Start.TimeZone = startTimeZone.IANA;
                eventToModify.End.DateTime = newEndTime;
                eventToModify.End.TimeZone = endTimeZone.IANA;
            }

            var oldStartTZLog = eventToModify.Start.TimeZone;
            var oldEndTZLog = eventToModify.End.TimeZone;
            Logger.Log("TimeZones of event " + eventId + " changed (start: " + oldStartTZLog + " , end: " + oldEndTZLog + ")", "ChangeTimeZones");

            var undoInstructions = new UndoInstructions("ChangeTimeZones");
            // Undoes through ChangeTimeZones with the previous zones and the same global flag, so
            // times moved by the adjust mode are moved back.
            undoInstructions.MethodParameters.Add(Timezone.FromId(oldStartTimeZone)); // new start time zone
            undoInstructions.MethodParameters.Add(Timezone.FromId(oldEndTimeZone)); // new end time zone
            undoInstructions.MethodParameters.Add(treatTimesAsGlobal);                 // either "Change time zone" or "Adjust Times"
            undoInstructions.MethodParameters.Add(sourceCalendar);                       // calendar that contains the event
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }
        public static EventEditResult RemoveTimezones(Event eventToModify, CalendarListEntry sourceCalendar)
        {
            // Takes the zone labels off a timed event, first converting its times from the
            // calendar's zone into each end's own zone. The undo puts the old zones back.
            var oldStartTimeZone = eventToModify.Start.TimeZone ?? sourceCalendar.TimeZone;
            var oldEndTimeZone = eventToModify.End.TimeZone ?? sourceCalendar.TimeZone;
            Logger.Log("RemoveTimezones called for " + eventToModify.Id + " (current start: " + oldStartTimeZone + " , current end: " + oldEndTimeZone + ")", "RemoveTimezones");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_RemoveTimezones");
            var eventId = eventToModify.Id;

            // ERROR: All-Day event (timezones aren't relevant - a date is set)
            if (eventToModify.IsAllDay())
            {
                Logger.LogError("Event " + eventId + " is an all-day event and timezones cannot be changed", "RemoveTimezones");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot change timezones: all-day event");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            // Adjust the times to local times only (removing timezones)
            var calTimeZone = Timezone.FromId(sourceCalendar.TimeZone);
            // An end with no zone of its own counts as being in the calendar's zone, and then its
            // time is unchanged by the conversion below.
            var event_startTimeZone = Timezone.FromId(eventToModify.Start.TimeZone ?? sourceCalendar.TimeZone);
            var event_endTimeZone = Timezone.FromId(eventToModify.End.TimeZone ?? sourceCalendar.TimeZone);
            // The Kind is cleared so the value goes into the conversion as plain wall-clock time,
            // with no Local or Utc label attached.
            var oldStartTime = DateTime.SpecifyKind(eventToModify.Start.Value(), DateTimeKind.Unspecified);
            var oldEndTime = DateTime.SpecifyKind(eventToModify.End.Value(), DateTimeKind.Unspecified);

            // Converts from the calendar's zone to the event's own zone. If the calendar shows
            // 09:00 and the event's zone is two hours ahead, the stored start becomes 11:00.
            var newStartTime = Timezone.ConvertTime(oldStartTime, calTimeZone, event_startTimeZone);
            var newEndTime = Timezone.ConvertTime(oldEndTime, calTimeZone, event_endTimeZone);

            // Apply the new timezone (first times then timezone, or the API takes it as local time)
            eventToModify.Start = new EventDateTime() { DateTime = newStartTime };
            // The new EventDateTime objects carry no TimeZone and no Date, so only the converted
            // clock times remain.
            eventToModify.End = new EventDateTime() { DateTime = newEndTime };

            Logger.Log("Removed timezones of event " + eventId, "RemoveTimezones");

            // Undo instructions
            var undoInstructions = new UndoInstructions("ChangeTimeZones");
            // Undoes through ChangeTimeZones in adjust mode (false), which shifts the times back
            // as the old zones are set again.
            undoInstructions.MethodParameters.Add(Timezone.FromId(oldStartTimeZone)); // new start time zone
            undoInstructions.MethodParameters.Add(Timezone.FromId(oldEndTimeZone)); // new end time zone
            undoInstructions.MethodParameters.Add(false);                             // remove timezones = adjust times
            undoInstructions.MethodParameters.Add(sourceCalendar);                       // calendar that contains the event
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }



        // Copy / Move (by interval)
        public static EventEditResult CopyOrMoveEvent(Event eventToModify, CopyMove copyOrMove, CalendarListEntry sourceCalendar, CalendarListEntry destinationCalendar)
        {
            // Inserts a copy of the event into another calendar and, for a move, then deletes the
            // original from its source calendar. ResultEvent is the copy as the API returned it.
            Logger.Log("CopyOrMoveEvent called for " + eventToModify.Id, "CopyOrMoveEvent");
            Logger.Log("Source calendar access role: " + sourceCalendar.AccessRole, "CopyOrMoveEvent");
            Logger.Log("Target calendar access role: " + destinationCalendar.AccessRole, "CopyOrMoveEvent");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_CopyOrMoveToCalendar");
            var eventId = eventToModify.Id;

            // Duplicate the event with a blank ID so that Google treats it as a new event
            var newEvent = eventToModify.Clone();
            newEvent.Id = "";
            newEvent.ICalUID = "";

            // Add event to destination calendar
            newEvent = GCalAPIHelper.Instance.InsertEvent(newEvent, destinationCalendar.Id);

            // The first undo step always deletes the new copy; a move adds a second step that
            // recreates the original.
            var undoInstructionList = new List<UndoInstructions>();

            // Built from the inserted event, so the undo refers to the Id the API gave the copy.
            var newEvtSimple = new SimplifiedEvent(newEvent, sourceCalendar);
            var undoInstructions = new UndoInstructions();
            undoInstructions.MethodName = nameof(DeleteEvent);
            undoInstructions.MethodParameters.Add(newEvtSimple.ToEvent());           // event
            undoInstructions.MethodParameters.Add(destinationCalendar);              // calendar
            undoInstructionList.Add(undoInstructions);


            // Delete from original because we MOVED not COPIED
            if (copyOrMove == CopyMove.Move)
            {
                // Generate undo instructions (need to add back to source)
                var oldEvtSimple = new SimplifiedEvent(eventToModify, sourceCalendar);

                // Runs only after the insert has returned. With no catch here, a failed insert
                // ends the call before the original is deleted.
                GCalAPIHelper.Instance.DeleteEvent(eventId, sourceCalendar.Id);
                Logger.Log("Moved event " + eventId + " to " + destinationCalendar.Summary, "CopyOrMoveEvent");

                // Recreates the original in its source calendar from the snapshot taken before the
                // delete.
                var undoInstruction = new UndoInstructions(nameof(CreateEvent));
                undoInstruction.MethodParameters.Add(oldEvtSimple.ToEvent(true));  // event that we created
                undoInstruction.MethodParameters.Add(sourceCalendar);              // calendar this was taken from
                undoInstructionList.Add(undoInstruction);
            }
            else
            {
                Logger.Log("Copied event " + eventId + " to " + destinationCalendar.Summary, "CopyOrMoveEvent");
            }
            // The caller receives the new copy, with its new Id, rather than the event that was
            // passed in.
            return new EventEditResult { ResultEvent = newEvent, UndoInstructions = undoInstructionList };
        }
        /// <summary>
        /// Works out a target start from a signed interval, then hands over to the date-based
        /// overload. The copy or move therefore stays within the source calendar.
        /// </summary>
        public static EventEditResult CopyOrMoveEvent(Event eventToModify, CopyMove copyOrMove, CalendarListEntry sourceCalendar, double amount, EarlierLater direction, TimeType changeInterval)
        {
            Logger.Log("CopyOrMoveEvent called for " + eventToModify.Id, "CopyOrMoveEvent");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_CopyOrMoveByInterval");

            // Weeks are not supported by Google API so need to convert to days
            if (changeInterval == TimeType.Weeks)
            {
                // Weeks become days times seven, so 3 weeks becomes 21 days.
                changeInterval = TimeType.Days;
                amount *= 7;
            }

            // ERROR: This is an all-day event and the interval is hours or minutes (different to days)
            if (eventToModify.IsAllDay() && (changeInterval == TimeType.Hours || changeInterval == TimeType.Minutes))
            {
                Logger.LogError("Event " + eventToModify.Id + " is an all-day event and cannot be copied/moved by " + changeInterval.ToString().ToLower(), "CopyOrMoveEvent");
                GoogleAnalytics.Event(TrackCategories.Error, "Cannot copy/move: cannot change all-day event by hours/minutes");
                return new EventEditResult { ResultEvent = eventToModify };
            }

            // The amount goes on as a double without rounding. Earlier by 2 days from a 10:00
            // start gives the same time two days earlier.
            var dateToCopyTo = eventToModify.Start.Value().AddAmount(changeInterval, (direction == EarlierLater.Earlier ? -1 : 1) * amount);

            // Any checks and effects from here on are those of the date-based overload.
            return CopyOrMoveEvent(eventToModify, copyOrMove, sourceCalendar, dateToCopyTo);
        }
        /// <summary>
        /// Clones the event to a new start date in the same calendar, keeping its length. For a
        /// move, it then deletes the original.
        /// </summary>
        public static EventEditResult CopyOrMoveEvent(Event eventToModify, CopyMove copyOrMove, CalendarListEntry sourceCalendar, DateTime targetDate)
        {
            Logger.Log("CopyOrMoveEvent called for " + eventToModify.Id, "CopyOrMoveEvent");


            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_CopyOrMoveToDate");

            var eventId = eventToModify.Id;
            var oldDate = DateTime.MinValue;
            var newDate = DateTime.MinValue;

            // Duplicate the event with a blank ID so that Google treats it as a new event
            var newEvent = eventToModify.Clone();
            newEvent.Id = "";
            newEvent.ICalUID = "";

            // We need to shift the duration from the old time to the new date (start and end dates on same day)
            if (eventToModify.IsAllDay())
            {
                // An all-day event keeps its whole-day span. A three-day event copied to a target
                // date ends three days after that date, and the target's time of day is ignored.
                var days = newEvent.Duration().Days;
                oldDate = newEvent.Start.Value();
                newEvent.Start.Date = targetDate.ToString("yyyy-MM-dd");
                newEvent.End.Date = targetDate.AddDays(days).ToString("yyyy-MM-dd");
                newDate = newEvent.Start.Value();
            }
            else
            {
                var start = newEvent.Start.Value();
                var end = newEvent.End.Value();
                var duration = newEvent.Duration();

                oldDate = start;
                // A timed event starts at the target's date, hour and minute with seconds set to
                // zero, and its end is the new start plus the original duration.
                newEvent.Start.DateTime = new DateTime(targetDate.Year, targetDate.Month, targetDate.Day, targetDate.Hour, targetDate.Minute, 0);
                newEvent.End.DateTime = newEvent.Start.Value().Add(duration);
                newDate = newEvent.Start.Value();
            }

            // ADJUST RECURRENCE END
            if (Settings.Instance.AdjustRecurrenceEndWithEventMove)
            {
                if (newEvent.Recurrence != null && newEvent.Recurrence.Any(r => r.Contains(@"RRULE:")))
                {
                    // Until moves by the same amount as the start, so the series keeps the same
                    // number of repeats after the move. The rule is rewritten as the only
                    // Recurrence line.
                    var recur = new RecurrencePattern(eventToModify.Recurrence.FirstOrDefault(r => r.Contains(@"RRULE:")));
                    if (recur.Until != DateTime.MinValue)
                    {
                        var amountMoved = newDate - oldDate;
                        recur.Until = recur.Until.Add(amountMoved);
                        newEvent.Recurrence = new string[] { "RRULE:" + recur.ToString() };
                    }
                }
            }


            // Add event to the source calendar
            newEvent = GCalAPIHelper.Instance.InsertEvent(newEvent, sourceCalendar.Id);

            // Create and add UndoInstructions for Copy/Move
            var undoInstructionList = new List<UndoInstructions>();

            // The copy lives in the source calendar, so the undo deletes it from there.
            var newEvtSimple = new SimplifiedEvent(newEvent, sourceCalendar);
            var undoInstructions = new UndoInstructions();
            undoInstructions.MethodName = nameof(DeleteEvent);
            undoInstructions.MethodParameters.Add(newEvtSimple.ToEvent());           // event
            undoInstructions.MethodParameters.Add(sourceCalendar);                   // calendar
            undoInstructionList.Add(undoInstructions);

            // Delete from original because we MOVED not COPIED
            if (copyOrMove == CopyMove.Move)
            {
                // Generate undo instructions (need to add back to source)
                var oldEvtSimple = new SimplifiedEvent(eventToModify, sourceCalendar);

                // Delete and log
                GCalAPIHelper.Instance.DeleteEvent(eventId, sourceCalendar.Id, Settings.Instance.SendNotifications);
                // This delete passes the notification setting, so guests may be told about the
                // removal of the original.
                Logger.Log(string.Format("Moved event {0} from {1} to {2}", eventId, oldDate, newDate), "CopyOrMoveEvent");

                var undoInstruction = new UndoInstructions(nameof(CreateEvent));
                undoInstruction.MethodParameters.Add(oldEvtSimple.ToEvent(true));  // event that we created
                undoInstruction.MethodParameters.Add(sourceCalendar);              // calendar this was taken from
                undoInstructionList.Add(undoInstruction);
            }
            else
            {
                Logger.Log(string.Format("Copied event {0} from {1} to {2}", eventId, oldDate, newDate), "CopyOrMoveEvent");
            }
            return new EventEditResult { ResultEvent = newEvent, UndoInstructions = undoInstructionList };
        }


        // Visibility
        public static EventEditResult ChangeVisibility(Event eventToModify, CalendarVisibility visibility)
        {
            // A null visibility counts as "default" before it is parsed into the enum, so the undo
            // can restore it by name.
            var eventId = eventToModify.Id;
            var currVisibility = eventToModify.Visibility == null ? "default" : eventToModify.Visibility;
            var currCalendarVisibility = Enums.GetEnumValue<CalendarVisibility>(currVisibility);

            Logger.Log(string.Format("ChangeVisibility called for {0} (Current visibility: {1})", eventId, currCalendarVisibility), "ChangeVisibility");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_ChangeVisibiity");

            // Stored as the lower-case enum name.
            eventToModify.Visibility = visibility.ToString().ToLower();
            var newCalendarVisibility = Enums.GetEnumValue<CalendarVisibility>(eventToModify.Visibility);
            Logger.Log(string.Format("Changed visibility of event {0} to {1}", eventId, newCalendarVisibility), "ChangeVisibility");

            // Undoes by setting the visibility the event had before.
            var undoInstructions = new UndoInstructions("ChangeVisibility");
            undoInstructions.MethodParameters.Add(currCalendarVisibility);    // current visibility
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }
        public static EventEditResult ChangeAvailability(Event eventToModify, Availability availability)
        {
            var eventId = eventToModify.Id;
            // Without an explicit Transparency, all-day events count as Available and timed events
            // as Busy. An explicit value overrides this: "opaque" means Busy and anything else
            // means Available.
            var currAvailability = eventToModify.IsAllDay() ? Availability.Available : Availability.Busy;
            // Availability = Transparency + All-Day Event (Available)
            if (eventToModify.Transparency != null) currAvailability = eventToModify.Transparency == "opaque" ? Availability.Busy : Availability.Available;

            Logger.Log(string.Format("ChangeAvailability called for {0} (Current availability: {1})", eventId, currAvailability), "ChangeAvailability");
            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_ChangeAvailability");

            // A value matching neither case leaves Transparency as it was, and the log then
            // reports the existing state.
            switch (availability)
            {
                case Availability.Available:
                    eventToModify.Transparency = "transparent";
                    break;
                case Availability.Busy:
                    eventToModify.Transparency = "opaque";
                    break;
            }
            // Read back from the field, so the log shows what the event now holds rather than what
            // was asked for.
            var newAvailability = eventToModify.Transparency == "opaque" ? Availability.Busy : Availability.Available;
            Logger.Log(string.Format("Changed availability of event {0} to {1}", eventId, newAvailability), "ChangeAvailability");

            // Undoes with the availability worked out above. An event that had no Transparency
            // gets an explicit value on undo.
            var undoInstructions = new UndoInstructions("ChangeAvailability");
            undoInstructions.MethodParameters.Add(currAvailability);    // current avail
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }


        // Delete
        public static EventEditResult DeleteEvent(Event eventToDelete, CalendarListEntry sourceCalendar)
        {
            // Deletes the event from its calendar through the API and keeps a snapshot that lets
            // the undo create it again.
            Logger.Log("DeleteEvent called for " + eventToDelete.Id, "DeleteEvent");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_Delete");
            var eventId = eventToDelete.Id;

            // Create event string for Undo
            var delEvtSimple = new SimplifiedEvent(eventToDelete, sourceCalendar);

            // The snapshot above is taken before this call. The notification setting decides
            // whether guests are told.
            GCalAPIHelper.Instance.DeleteEvent(eventId, sourceCalendar.Id, Settings.Instance.SendNotifications);
            Logger.Log("Deleted event " + eventId, "DeleteEvent");

            var undoInstructions = new UndoInstructions("CreateEvent");
            undoInstructions.MethodParameters.Add(delEvtSimple.ToEvent(true));     // event that we deleted
            undoInstructions.MethodParameters.Add(sourceCalendar);                 // calendar this was on
            // No ResultEvent is set, because the event no longer exists.
            return new EventEditResult { UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }


        // Create
        public static EventEditResult CreateEvent(Event eventToCreate, CalendarListEntry targetCalendar)
        {
            // Inserts the event through the API. The result is the event as returned by the API,
            // including the Id it was given.
            Logger.Log("CreateEvent called for " + eventToCreate.Summary, "CreateEvent");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_Create");
            var newEvent = GCalAPIHelper.Instance.InsertEvent(eventToCreate, targetCalendar.Id);

            Logger.Log("Created event " + newEvent.Id, "CreateEvent");

            // The undo stores only the calendar, not the event.
            var undoInstructions = new UndoInstructions("DeleteEvent");
            undoInstructions.MethodParameters.Add(targetCalendar);    // calendar we deleted event from (with ID to delete)
            return new EventEditResult { ResultEvent = newEvent, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }


        // Colours
        public static EventEditResult EditColor(Event eventToModify, string newColorId)
        {
            // Sets the colour Id directly, and a null Id means the default colour. No check is
            // made that the Id exists.
            var eventId = eventToModify.Id;
            Logger.Log("EditColor called for " + eventId, "EditColor");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_Color");
            var oldColorID = eventToModify.ColorId;
            eventToModify.ColorId = newColorId;

            // Null is shown as "default" in the log only; the stored values are left unchanged.
            var calOldColorIdForLog = oldColorID == null ? "default" : oldColorID;
            var calNewColorIdForLog = newColorId == null ? "default" : newColorId;
            Logger.Log("Changed color of event " + eventId + " from " + calOldColorIdForLog + " to " + calNewColorIdForLog, "EditColor");

            // Restores the old Id, including null, so an event that had no colour returns to the
            // default.
            var undoInstructions = new UndoInstructions("EditColor");
            undoInstructions.MethodParameters.Add(oldColorID);    // old color id
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }


        // Recurrence
        public static EventEditResult EditEventRecurrence(Event eventToModify, string rrule, CalendarListEntry sourceCalendar)
        {
            // Replaces the event's recurrence with the given rule text. Day placeholders are
            // filled from the current rule or the start date, and "Never" removes the recurrence.
            // Missing zones are filled in as well.
            var eventId = eventToModify.Id;
            // Several recurrence lines are joined with "||" so that the undo can pass them back as
            // one string.
            var oldRec = eventToModify.Recurrence == null ? null : string.Join("||", eventToModify.Recurrence);
            Logger.Log("EditEventRecurrence called for " + eventToModify.Id + " (current RRULE: \"" + oldRec + "\", new RRULE: \"" + rrule + "\")", "EditEventRecurrence");

            GoogleAnalytics.Event(TrackCategories.Activity, "EditEvent_Recurrence");

            // If rrule is empty, an error occurred. (e.g. trying to edit an instance, or see console)
            if (string.IsNullOrEmpty(rrule))
            {
                // An empty rule leaves the event untouched and returns no undo.
                Logger.LogError("RRULE is empty - either the recurrence editor wasn't used or something went wrong", "EditEventRecurrence");
                GoogleAnalytics.Event(TrackCategories.Error, "RRULE is empty");
                return new EventEditResult { ResultEvent = eventToModify };
            }


            // Preparations for {DayOfWeek} or {DayOfWeekInstance}
            if (rrule.Contains("{DayOfWeek}"))
            {
                // If there is a current recurrence rule, get the BYDAY value from it (i.e. if currently FR,TH it will be that)
                if (eventToModify.Recurrence != null && eventToModify.Recurrence.Any(r => r.Contains(@"RRULE:")))
                {
                    // Only the first RRULE line is read for its BYDAY days.
                    var recur = new RecurrencePattern(eventToModify.Recurrence.FirstOrDefault(r => r.Contains(@"RRULE:")));
                    if (recur.ByDay.Count > 0)
                    {
                        // Each day name is cut to two capital letters, so Monday and Wednesday
                        // give "MO,WE". "BYDAY={DayOfWeek}" then becomes "BYDAY=MO,WE".
                        string days = string.Join(",", recur.ByDay.Select(d => d.DayOfWeek.ToString().ToUpper().Substring(0, 2)).ToArray());
                        rrule = rrule.Replace("{DayOfWeek}", days);
                    }
                    else
                    {
                        Logger.LogWarning("Event recurrence could not be fully translated to the new recurrence", "EditEventRecurrence");
                        // A current rule without BYDAY falls back to the start's weekday, as when
                        // there is no rule at all, and a warning is logged.
                        rrule = Regex.Replace(rrule, "{DayOfWeek}", eventToModify.Start.Value().DayOfWeek.ToString().ToUpper().Substring(0, 2));
                    }
                }
                // Start was on a MO/TU/WE/TH/FR/SA/SU format, insert it into the new recurrence
                else
                {
                    // An event that starts on a Friday fills the placeholder with "FR".
                    rrule = Regex.Replace(
                        rrule, "{DayOfWeek}",
                        eventToModify.Start.Value().DayOfWeek.ToString().ToUpper().Substring(0, 2));
                }
            }
            if (rrule.Contains("{DayOfWeekInstance}"))
            {
                // Replaced with the week-of-month number from GetInstanceOfWeekDayInMonth for the
                // event's start date, which can be -1.
                rrule = Regex.Replace(
                    rrule, "{DayOfWeekInstance}",
                    GetInstanceOfWeekDayInMonth(eventToModify.Start.Value()).ToString());
            }


            // "Never" removes the recurrence
            if (rrule == "Never")
            {
                // "Never" clears the recurrence, and it is also the undo value for an event that
                // had none.
                eventToModify.Recurrence = null;
            }
            else
            {
                // Splitting on "||" turns a combined string back into separate lines, such as an
                // RRULE line followed by other recurrence lines.
                eventToModify.Recurrence = rrule.Split(new[] { "||" }, StringSplitOptions.None);
            }


            // Grab event timezone (object does not retain it from call)
            if (eventToModify.Start.TimeZone == null || eventToModify.End.TimeZone == null)
            {
                // Only the missing side is filled: with the calendar's zone when settings choose
                // the calendar, and with the local zone's IANA name otherwise.
                Logger.Log("TimeZone is missing... getting the timezone for the event (source: " +
                    Settings.Instance.DefaultTimeZoneSource + ")", "EditEventRecurrence");

                if (eventToModify.Start.TimeZone == null)
                {
                    eventToModify.Start.TimeZone = (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar) ? sourceCalendar.TimeZone : Timezone.Local.IANA;
                }
                if (eventToModify.End.TimeZone == null)
                {
                    eventToModify.End.TimeZone = (Settings.Instance.DefaultTimeZoneSource == TimeZoneSource.Calendar) ? sourceCalendar.TimeZone : Timezone.Local.IANA;
                }
            }


            var calOldRecForLog = eventToModify.Recurrence == null ? "null" : string.Join("||", eventToModify.Recurrence);
            Logger.Log("Overwrote recurrence for " + eventToModify.Id + " (new RRULE: \"" + rrule + "\")", "EditEventRecurrence");

            var undoInstructions = new UndoInstructions("EditEventRecurrence");
            // The undo rule is the old recurrence lines joined with "||"; setting it splits them
            // back into separate lines.
            undoInstructions.MethodParameters.Add(oldRec ?? "Never");        // prev recurrence
            // The calendar goes with the undo so the zone fill works in the same way when the old
            // rule is restored.
            undoInstructions.MethodParameters.Add(sourceCalendar);         // target calendar
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }


        // Conferencing
        public static EventEditResult SetConferencing(Event eventToModify, ConferencingType conferencingType, bool overwriteExisting)
        {
            // Asks for a new conference of the given type, unless one exists and overwriting is
            // off. The undo either removes the new conference or restores the previous type.
            var eventId = eventToModify.Id;
            var currConf = eventToModify.ConferenceData?.ConferenceSolution?.Key?.Type;
            Logger.Log(string.Format("SetConferencing called for {0} (current: {1}, new: {2})", eventId, currConf, conferencingType), "SetConferencing", true);

            string conferencingTypeString = null;
            // Maps the enum to the API's key strings. A type matching neither case leaves the
            // string null.
            switch (conferencingType)
            {
                case ConferencingType.EventHangout:
                    conferencingTypeString = "eventHangout";
                    break;
                case ConferencingType.HangoutsMeet:
                    conferencingTypeString = "hangoutsMeet";
                    break;
            }

            var undoInstructions = new UndoInstructions();
            // When a conference already exists and overwrite is off, nothing changes, and the
            // returned list holds one null entry.
            if (currConf == null || overwriteExisting)
            {
                // Each call makes a fresh Guid for RequestId, so the API sees a new create request
                // every time.
                eventToModify.ConferenceData = new ConferenceData()
                {
                    CreateRequest = new CreateConferenceRequest()
                    {
                        ConferenceSolutionKey = new ConferenceSolutionKey()
                        {
                            Type = conferencingTypeString
                        },
                        RequestId = Guid.NewGuid().ToString()
                    }
                };
                Logger.Log("Set conferencing for " + eventId + " (current: " + eventToModify.ConferenceData.CreateRequest.ConferenceSolutionKey.Type + ")", "SetConferencing", true);

                if (currConf == null)
                {
                    // Set by name with no extra arguments, because the event had no conference
                    // before.
                    undoInstructions.MethodName = nameof(RemoveConferencing);
                }
                else
                {
                    undoInstructions.MethodName = nameof(SetConferencing);
                    // Any existing type other than "eventHangout" is recorded as HangoutsMeet. The
                    // true flag makes sure the undo replaces the conference created here.
                    undoInstructions.MethodParameters.Add(currConf == "eventHangout" ? ConferencingType.EventHangout : ConferencingType.HangoutsMeet);  // current conferencing type
                    undoInstructions.MethodParameters.Add(true);  // overwrite the conferencing set here
                }
            }
            else
            {
                // No change, so no undo instructions
                undoInstructions = null;
            }

            // Return result + undo instructions
            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }
        /// <summary>
        /// Clears all conference data from the event. The undo requests the earlier conference type
        /// again when there was one.
        /// </summary>
        public static EventEditResult RemoveConferencing(Event eventToModify)
        {
            var eventId = eventToModify.Id;
            var currConf = eventToModify.ConferenceData?.ConferenceSolution?.Key?.Type;
            Logger.Log("RemoveConferencing called for " + eventId + " (current: " + eventToModify.ConferenceData?.ConferenceSolution?.Key?.Type + ")", 
                "RemoveConferencing", true);

            eventToModify.ConferenceData = null;
            Logger.Log("Removed conferencing from " + eventId + " (current: " + eventToModify.ConferenceData?.CreateRequest?.ConferenceSolutionKey?.Type + ")", 
                "RemoveConferencing", true);

            var undoInstructions = new UndoInstructions();
            // With no conference before, the list returned holds one null entry instead of an undo
            // step.
            if (currConf == null)
            {
                undoInstructions = null;
            }
            else
            {
                undoInstructions.MethodName = nameof(SetConferencing);
                undoInstructions.MethodParameters.Add(currConf == "eventHangout" ? ConferencingType.EventHangout : ConferencingType.HangoutsMeet);  // current conferencing type
            }

            return new EventEditResult { ResultEvent = eventToModify, UndoInstructions = new List<UndoInstructions> { undoInstructions } };
        }

        // Other
        public static int GetInstanceOfWeekDayInMonth(DateTime inputDate)
        {
            // Counts how many whole weeks back stay in the same month. Stepping back 7 days at a
            // time, the first step that leaves the month gives the count. The 8th gives 2 (the 1st
            // is still in the month, the step before that is not) and the 15th gives 3.
            int month = inputDate.Month;

            for (int count = 1; count <= 5; count++)
            {
                // A day from the 29th on stays in the month for four steps and leaves only on the
                // fifth. That fifth occurrence returns -1 rather than 5.
                if (inputDate.AddDays(-7 * count).Month != month)
                {
                    if (count == 5)
                    {
                        return -1;
                    }
                    else
                    {
                        return count;
                    }
                }
            }

            return 0;
        }
    }
}
