/*
 * Tests the clDB behaviour the Agenda window depends on: which days a read covers, times inserted
 * as text, and that createDataBase keeps existing rows. Each test seeds a disposable Agenda
 * fixture and checks what a new clDB sees, reading through ReadAppuntamenti.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace Plnnr.Tests
{
    /// <summary>The rules of clDB that the Agenda window rests on.</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Turns clDB's event-driven read into a list. Handlers are attached before the read
        /// starts, rows are kept in the order their events fire, and the test fails if the end
        /// event does not arrive within 20 seconds.
        /// </summary>
        private static List<object[]> ReadAppuntamenti(clDB db, DateTime dal, DateTime al)
        {
            var rows = new List<object[]>();
            using (var ended = new ManualResetEventSlim())
            {
                db.RowAppuntamentoRead += (sender, row) => rows.Add(row);
                db.EndAppuntamentoRead += (sender, e) => ended.Set();
                db.readAppuntamenti_async(string.Empty, dal, al);
                Assert.True(ended.Wait(TimeSpan.FromSeconds(20)));
            }
            return rows;
        }

        [Fact]
        public void DateRange_TakesBothEndDaysWholeAndNothingOutside()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                var first = Agenda.Monday;
                var last = first.AddDays(6);
                // One appointment a minute before the first day, one in the first hour, one in the
                // last half hour of the last day, and one on the day after. Only the two inside
                // the range must come back, in that order.
                agenda.AddAppointment(1, 1, first.AddMinutes(-1), first, "before");
                agenda.AddAppointment(1, 1, first, first.AddHours(1), "first");
                agenda.AddAppointment(1, 1, last.AddHours(23.5), last.AddDays(1), "last");
                agenda.AddAppointment(1, 1, last.AddDays(1), last.AddDays(1).AddHours(1), "after");

                var rows = ReadAppuntamenti(new clDB(), first, last);
                Assert.Equal(new[] {"first", "last"}, rows.ConvertAll(row => (string) row[8]));
            }
        }

        [Fact]
        public void InsertAppuntamento_TimeGivenAsText_ReadsBackAsTheSameDateTime()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                var dalle = Agenda.Monday.AddHours(9.5);
                var db = new clDB();
                // Both times go in as text from ToString. A read from dalle to dalle must find
                // exactly this appointment with the same start and end.
                var id = db.insertAppuntamento("0", 1, "Giulia", 1, "Rossi", dalle.ToString(), dalle.AddHours(1).ToString(), 0, "Taglio");

                var row = ReadAppuntamenti(db, dalle, dalle).Single();
                Assert.Equal(id, row[0]);
                Assert.Equal(dalle, Convert.ToDateTime(row[5]));
                Assert.Equal(dalle.AddHours(1), Convert.ToDateTime(row[6]));
            }
        }

        [Fact]
        public void CreateDataBase_OnAnExistingFile_KeepsItsRows()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                // Seed wrote three Nomi rows and two Personale rows, and running createDataBase
                // again must leave both counts unchanged.
                new clDB().createDataBase();
                Assert.Equal(3L, agenda.Scalar("SELECT count(*) FROM Nomi"));
                Assert.Equal(2L, agenda.Scalar("SELECT count(*) FROM Personale"));
            }
        }
    }
}
