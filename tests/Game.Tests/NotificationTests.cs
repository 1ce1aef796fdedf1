/*
 * Starts the game on a temporary prefs file and checks the reminders it schedules. There are two
 * notes one and two weeks away at 17:00, the second one not repeating, and four weekly notes on
 * fixed weekdays. A second start on the same saved file must leave six pending, not twelve.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class NotificationTests
	{
		[Fact]
		public void RemindersAreClearedAndScheduledAgainAtEachStart () {
			string prefs = Path.GetTempFileName ();
			try {
				Game.Start (prefs);
				var p = AndroidNotifications.Pending;
				DateTime week = DateTime.Today.AddDays (7).AddHours (17);
				Assert.Equal (6, p.Count);
				Assert.Equal (new object[] { week, week.AddDays (7), 0L, "It's been a while", "We haven't seen you for a while.", "Stop dreaming start winning!" },
					new object[] { p [0].time, p [1].time, p [1].repeatMillis, p [1].status, p [1].title, p [1].content });
				DayOfWeek[] days = { DayOfWeek.Wednesday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
				for (int i = 0; i < 4; i++) {
					// 604800000 ms is 7 × 24 × 3600 × 1000, so each of these repeats weekly.
					Assert.Equal (new object[] { days [i], 17, 604800000L, "Play now!" }, new object[] { p [i + 2].time.DayOfWeek, p [i + 2].time.Hour, p [i + 2].repeatMillis, p [i + 2].content });
					// Less than four hours away moves it a week on.
					Assert.InRange ((p [i + 2].time - DateTime.Now).TotalHours, 3.9, 7 * 24 + 4);
				}
				PlayerPrefs.Save ();
				Game.Start (prefs);
				Assert.Equal (6, AndroidNotifications.Pending.Count);
			} finally {
				File.Delete (prefs);
			}
		}
	}
}
