/*
 * Checks two free-text parsers through their public entry points. One is the keyword matcher,
 * which takes a text and a query. The other is the recurrence rule helper, which turns a phrase, a
 * quantity and a start into dated occurrences. The last test swaps the shared dialog manager for a
 * fake, so a rule that cannot be read records its message instead of opening a window.
 */
using System;
using System.Globalization;
using System.Linq;
using Base;
using Xunit;

namespace Base.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Each row gives a text, a query and whether it should match. Quoted phrases, in double or
        /// single quotes, must appear, and phrase text is not read as a pattern. Words or phrases
        /// after a minus sign reject the text, and a hyphen inside such a phrase stays part of it.
        /// Otherwise one plain word is enough, and a blank query matches nothing.
        /// </summary>
        [Theory]
        [InlineData("Weekly team meeting", "\"team meeting\"", true)]
        [InlineData("Weekly team sync", "\"team meeting\" sync", false)]           // a quoted phrase is required
        [InlineData("Weekly team meeting", "team -Weekly", false)]                  // an excluded word
        [InlineData("team meeting cancelled", "meeting -\"meeting cancelled\"", false)] // an excluded phrase
        [InlineData("lunch with Ann", "dinner lunch", true)]                        // any one of the words
        [InlineData("dinner cancelled", "-drinks -cancelled dinner", false)]        // every excluded word counts
        [InlineData("follow-up call", "call -\"follow-up call\"", false)]           // an excluded phrase keeps its hyphen
        [InlineData("C++ review", "\"C++ review\"", true)]                          // a phrase is text, not a regex
        [InlineData("Weekly team meeting", "'team meeting'", true)]                 // single quotes work as double quotes do
        [InlineData("Weekly team meeting", " ", false)]                             // an empty query matches nothing
        public void KeywordQueriesMatchPhrasesExclusionsAndAnyWord(string text, string query, bool matches)
        {
            Assert.Equal(matches, CommonBase.KeywordMatch(text, query));
        }

        /// <summary>
        /// Each row gives a phrase, a quantity, a start and the expected occurrences joined by
        /// commas. Weekday-ordinal rows land at 00:00, while the others keep the start's clock
        /// time. The quantity is not always the count returned: the 2on1off row gives four dates
        /// for 2, and the holiday rows give four for 7 and two for 3.
        /// </summary>
        [Theory]
        [InlineData("every tuesday", 3, "2026-01-07 09:00", "2026-01-13 09:00,2026-01-20 09:00,2026-01-27 09:00")]
        [InlineData("every other tuesday", 2, "2026-01-06 09:00", "2026-01-06 09:00,2026-01-20 09:00")]
        [InlineData("3rd monday", 2, "2026-01-01 09:00", "2026-01-19 00:00,2026-02-16 00:00")]
        [InlineData("2nd tuesday of the month", 2, "2026-01-01 09:00", "2026-01-13 00:00,2026-02-10 00:00")] // "month" holds "mon"
        [InlineData("every 31st", 3, "2026-03-10 09:00", "2026-03-31 09:00,2026-04-30 09:00,2026-05-31 09:00")] // short months: their last day
        [InlineData("every 90 minutes", 2, "2026-01-05 09:00", "2026-01-05 10:30,2026-01-05 12:00")]
        [InlineData("every day 2on1off pattern", 2, "2026-01-05 09:00", "2026-01-06 09:00,2026-01-07 09:00,2026-01-09 09:00,2026-01-10 09:00")]
        [InlineData("every month", 2, "2026-01-31 09:00", "2026-02-28 09:00,2026-03-31 09:00")]
        // Thanksgiving (27th), Christmas and New Year's Day fall on Thursdays
        [InlineData("every thursday except holidays", 7, "2025-11-20 09:00", "2025-11-20 09:00,2025-12-04 09:00,2025-12-11 09:00,2025-12-18 09:00")]
        [InlineData("every week except holidays", 3, "2025-11-20 09:00", "2025-12-04 09:00,2025-12-11 09:00")]
        public void RulesGiveTheirDates(string rule, int quantity, string start, string expected)
        {
            var helper = new CreatorRuleHelper
            {
                RulePhrase = rule,
                RuleQuantity = quantity,
                StartDate = DateTime.ParseExact(start, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
                CreateAllDayEvents = true
            };
            var dates = helper.ProcessRule();
            Assert.Equal(expected, string.Join(",", dates.Select(d => d.DateTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture))));
            // The helper was told to make all-day events, so every returned date must carry
            // IsAllDay.
            Assert.All(dates, d => Assert.True(d.IsAllDay));
        }

        [Fact]
        public void UnknownRuleShowsHelpAndGivesNoDates()
        {
            var dialogs = new FakeDialogs();
            CommonBase.DialogManager = dialogs;
            // A rule the helper cannot read must return an empty list and hand its message to the
            // dialog manager set just above.
            var dates = new CreatorRuleHelper { RulePhrase = "now and then", RuleQuantity = 3, StartDate = new DateTime(2026, 1, 5) }.ProcessRule();
            Assert.Empty(dates);
            Assert.Contains("Could not process rule", dialogs.Shown);
        }
    }
}
