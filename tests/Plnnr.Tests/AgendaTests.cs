/*
 * Drives the agenda window end to end. Each test makes an Agenda with its own temporary folder,
 * writes rows with SQL, and starts the form. It then works the form's controls and checks both the
 * database and what the form shows. Appointments arrive from a background read, so tests wait for
 * them with WaitAppointments before looking. Dialogs that the form opens are answered through
 * Answering.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Calendar;
using Microsoft.Win32;
using Xunit;

namespace Plnnr.Tests
{
    /// <summary>One test for each thing the Agenda window does, each through the started form.</summary>
    public class AgendaTests
    {
        /// <summary>
        /// Agenda.Monday lies 29 to 35 days ahead, so today's week never holds Wednesday. For
        /// example, on a Thursday (DayOfWeek 4) the code gives (4 + 6) % 7 = 3, and 35 - 3 = 32
        /// days ahead, which is a Monday.
        /// </summary>
        private static readonly DateTime Wednesday = Agenda.Monday.AddDays(2);

        [Fact]
        public void Start_CreatesTheDatabaseAndFillsTheListsFromIt()
        {
            using (var agenda = new Agenda())
            {
                // The folder starts empty, so any tables found after this first start and close
                // were created by the form itself.
                agenda.Start().Close();
                Assert.Equal(3L, agenda.Scalar(
                    "SELECT count(*) FROM sqlite_master WHERE name IN ('Nomi', 'Personale', 'Appuntamenti')"));

                // Bianchi goes in with Attivo 0. Giulia has id 1, matching AddAppointment(1, 1,
                // ...), and Rossi is client 1.
                agenda.Sql("INSERT INTO Nomi (Nome, Attivo) VALUES ('Rossi', 1), ('Bianchi', 0), ('Verdi', 1)");
                agenda.Sql("INSERT INTO Personale (Nome, Colore, Ordine) VALUES ('Giulia', @p0, 0)", Color.Blue.ToArgb());
                // The appointment is dated today, in today's week rather than the week of
                // Agenda.Monday.
                agenda.AddAppointment(1, 1, DateTime.Today.AddHours(9), DateTime.Today.AddHours(10), "Taglio");
                agenda.Start();
                agenda.WaitAppointments(1);

                var clienti = agenda.Get<ListView>("lvClienti");
                // Bianchi (id 2, inactive) is left out, so only ids 1 and 3 are listed.
                Assert.Equal(new[] {"1 Rossi", "3 Verdi"},
                    clienti.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                // Each client row has exactly two subitems, id and Nome, with no Attivo column.
                Assert.Equal(2, clienti.Items[0].SubItems.Count);
                Assert.Equal(new[] {Color.White, Color.LightGray}, clienti.Items.Cast<ListViewItem>().Select(i => i.BackColor));
                var personale = agenda.Get<ListView>("lvPersonale").Items[0];
                Assert.Equal("Giulia", personale.SubItems[1].Text);
                // Colore stores Color.ToArgb(), so colours are compared by ARGB value. A Color
                // rebuilt from a number never Equals the named Color.Blue.
                Assert.Equal(Color.Blue.ToArgb(), personale.BackColor.ToArgb());
                Assert.Equal("Taglio", agenda.Appointments.Single().Title);
            }
        }

        [Fact]
        public void Browse_ShowsTheWeekOfThePickedDayAndReadsTheDaysOnShow()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                // This is the Friday of the week after Monday's, at 7 + 4 days.
                var nextFriday = Agenda.Monday.AddDays(11);
                agenda.AddAppointment(2, 1, nextFriday.AddHours(10), nextFriday.AddHours(11), "Piega");
                agenda.Start();
                var calendar = agenda.Get<MonthCalendar>("monthCalendar1");
                var dayView = agenda.Get<DayView>("dayView1");

                // Any day of the week, whether Wednesday or Sunday (Monday + 6), starts the view
                // on that week's Monday.
                calendar.SetDate(Wednesday);
                Assert.Equal(Agenda.Monday, dayView.StartDate);
                calendar.SetDate(Agenda.Monday.AddDays(6));
                Assert.Equal(Agenda.Monday, dayView.StartDate);

                // With one day on show, the view starts on the picked day itself: next week's
                // Wednesday, nextFriday - 2.
                agenda.Get<RadioButton>("rbVisGio1").PerformClick();
                calendar.SetDate(nextFriday.AddDays(-2));
                Assert.Equal(1, dayView.DaysToShow);
                Assert.Equal(nextFriday.AddDays(-2), dayView.StartDate);

                // Switching back to seven days starts the view on the Monday of the picked day's
                // week, Monday + 7, which holds nextFriday.
                agenda.Get<RadioButton>("rbVisGio7").PerformClick();
                Assert.Equal(7, dayView.DaysToShow);
                Assert.Equal(Agenda.Monday.AddDays(7), dayView.StartDate);
                agenda.WaitAppointments(1);
                // Marco, staff id 2, is green, and the appointment runs from 10:00 to 11:00. So
                // green shows at 10:30 and not at 12:00.
                Assert.True(agenda.Shows(Color.Green, nextFriday.AddHours(10.5)));
                Assert.False(agenda.Shows(Color.Green, nextFriday.AddHours(12)));

                var trackBar = agenda.Get<TrackBar>("trackBar1");
                // Setting Value from code does not raise Scroll, so OnScroll is called as a user's
                // drag would call it. The value is taken as the half-hour height in pixels.
                trackBar.Value = 30;
                Agenda.Raise(trackBar, "OnScroll", EventArgs.Empty);
                Assert.Equal(30, dayView.HalfHourHeight);
            }
        }

        [Fact]
        public void NewAppointment_DragChooseAndSave_StoresItOnceAndUpdatesItAfter()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                agenda.Start();
                var salva = agenda.Get<Button>("bSalvaAppuntamento");
                var dalle = agenda.Get<DateTimePicker>("tpAppDa");
                var alle = agenda.Get<DateTimePicker>("tpAppA");

                // Dragging from the 9:00 cell to the 10:00 cell selects both cells. The selection
                // ends where the last cell ends, at 10:30.
                agenda.Drag(Wednesday.AddHours(9), Wednesday.AddHours(10));
                Assert.Equal(Wednesday, agenda.Get<DateTimePicker>("dtAppuntamento").Value.Date);
                Assert.Equal(Wednesday.AddHours(9), dalle.Value);
                Assert.Equal(Wednesday.AddHours(10.5), alle.Value);

                // Items[1] is Verdi, id 3, because Bianchi is not listed. A client and a treatment
                // alone leave Salva off until a staff member is chosen too.
                agenda.Get<ListView>("lvClienti").Items[1].Selected = true;
                agenda.Get<TextBox>("tbTrattamento").Text = "Taglio";
                Assert.False(salva.Enabled);
                // Items[1] here is Marco, whose Ordine is 1.
                agenda.Get<ListView>("lvPersonale").Items[1].Selected = true;
                Assert.True(salva.Enabled);
                // An appointment whose end equals its start turns Salva off again.
                alle.Value = dalle.Value;
                Assert.False(salva.Enabled);
                alle.Value = Wednesday.AddHours(10.5);

                salva.PerformClick();
                // The stored row takes its names from the selected client and staff member, and
                // its colour from Marco (green).
                Assert.Equal("3|Verdi|2|Marco|Taglio|" + Color.Green.ToArgb(), agenda.Scalar(
                    "SELECT idNomi || '|' || Nomi || '|' || idPersonale || '|' || Personale || '|' || Trattamento || '|' || Colore FROM Appuntamenti"));
                Assert.Equal(Wednesday.AddHours(9), agenda.Appointments.Single().StartDate);
                Assert.True(agenda.Shows(Color.Green, Wednesday.AddHours(9.5)));

                // A second save after the first one updates the same row instead of adding
                // another: one row remains, holding the new treatment.
                agenda.Get<TextBox>("tbTrattamento").Text = "Taglio e piega";
                salva.PerformClick();
                Assert.Equal("1 Taglio e piega", agenda.Scalar("SELECT count(*) || ' ' || max(Trattamento) FROM Appuntamenti"));
            }
        }

        [Fact]
        public void EditAppointment_ClickFillsTheFormAndSaveUpdatesIt()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                agenda.AddAppointment(2, 3, Wednesday.AddHours(9), Wednesday.AddHours(10), "Taglio");
                agenda.AddAppointment(1, 2, Wednesday.AddHours(14), Wednesday.AddHours(15), "Colore");
                agenda.Start();
                agenda.WaitAppointments(2);
                var clienti = agenda.Get<ListView>("lvClienti");
                var personale = agenda.Get<ListView>("lvPersonale");

                // A press and release in one cell over the 9:00 appointment selects it and fills
                // the editor. Client 3 is Verdi and staff 2 is Marco.
                agenda.Drag(Wednesday.AddHours(9), Wednesday.AddHours(9));
                Assert.Equal(Wednesday.AddHours(9), agenda.Get<DateTimePicker>("tpAppDa").Value);
                Assert.Equal(Wednesday.AddHours(10), agenda.Get<DateTimePicker>("tpAppA").Value);
                Assert.Equal("Taglio", agenda.Get<TextBox>("tbTrattamento").Text);
                Assert.Equal("Verdi", clienti.SelectedItems.Cast<ListViewItem>().Single().SubItems[1].Text);
                Assert.Equal("Marco", personale.SelectedItems.Cast<ListViewItem>().Single().SubItems[1].Text);

                // Its client is inactive, so not listed: no client is selected and Salva stays off.
                agenda.Drag(Wednesday.AddHours(14), Wednesday.AddHours(14));
                // Client 2, Bianchi, is inactive and therefore not listed, so no row can be
                // selected for it.
                Assert.Empty(clienti.SelectedItems);
                Assert.Equal("Giulia", personale.SelectedItems.Cast<ListViewItem>().Single().SubItems[1].Text);
                Assert.False(agenda.Get<Button>("bSalvaAppuntamento").Enabled);

                // Only the 9:00 appointment changes. In id order the rows read Piega, then the
                // untouched Colore.
                agenda.Drag(Wednesday.AddHours(9), Wednesday.AddHours(9));
                agenda.Get<TextBox>("tbTrattamento").Text = "Piega";
                agenda.Get<Button>("bSalvaAppuntamento").PerformClick();
                Assert.Equal("Piega,Colore", agenda.Scalar("SELECT group_concat(Trattamento) FROM (SELECT Trattamento FROM Appuntamenti ORDER BY id)"));
            }
        }

        [Fact]
        public void DeleteAppointment_AsksAndRemovesItOnlyOnYes()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                agenda.AddAppointment(2, 3, Wednesday.AddHours(9), Wednesday.AddHours(10), "Taglio");
                agenda.Start();
                agenda.WaitAppointments(1);
                agenda.Drag(Wednesday.AddHours(9), Wednesday.AddHours(9));
                var cancella = agenda.Get<Button>("bCancellaAppuntamento");

                // Answering No leaves the row both in the database and in the form's list.
                agenda.Answering(dialog => Agenda.Click(dialog, "No"), cancella.PerformClick);
                Assert.Equal(1L, agenda.Scalar("SELECT count(*) FROM Appuntamenti"));
                Assert.Single(agenda.Appointments);

                // Answering Yes removes the row from the database, from the list and from the
                // drawing.
                agenda.Answering(dialog => Agenda.Click(dialog, "Yes"), cancella.PerformClick);
                Assert.Equal(0L, agenda.Scalar("SELECT count(*) FROM Appuntamenti"));
                Assert.Empty(agenda.Appointments);
                Assert.False(agenda.Shows(Color.Green, Wednesday.AddHours(9.5)));
            }
        }

        [Fact]
        public void Staff_NewRenameDeleteAndColourAreStored()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                // Anna, with Ordine 2, makes three staff members, listed as Giulia, Marco, Anna.
                agenda.Sql("INSERT INTO Personale (Nome, Colore, Ordine) VALUES ('Anna', @p0, 2)", Color.Yellow.ToArgb());
                agenda.Start();
                var personale = agenda.Get<ListView>("lvPersonale");
                // Each menu item is a field named by its action followed by ToolStripMenuItem.
                Func<string, ToolStripMenuItem> menu = name => agenda.Get<ToolStripMenuItem>(name + "ToolStripMenuItem");
                Func<string> stored = () => (string) agenda.Scalar(
                    "SELECT group_concat(Nome || ':' || Colore) FROM (SELECT Nome, Colore FROM Personale ORDER BY Ordine, id)");

                // Items[0] is Giulia (Ordine 0). After Yes she is gone, and the others keep their
                // order.
                personale.Items[0].Selected = true;
                agenda.Answering(dialog => Agenda.Click(dialog, "Yes"), menu("cancella").PerformClick);
                Assert.Equal($"Marco:{Color.Green.ToArgb()},Anna:{Color.Yellow.ToArgb()}", stored());

                // The new member Sara is stored last and in red, and her list row shows red too.
                agenda.Answering(dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "Sara";
                    Agenda.Click(dialog, "OK");
                }, menu("nuovo").PerformClick);
                Assert.Equal($"Marco:{Color.Green.ToArgb()},Anna:{Color.Yellow.ToArgb()},Sara:{Color.Red.ToArgb()}", stored());
                Assert.Equal(Color.Red.ToArgb(), personale.Items.Cast<ListViewItem>().Last().BackColor.ToArgb());

                // Items[0] is now Marco. The rename keeps his colour.
                personale.Items[0].Selected = true;
                agenda.Answering(dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "Marco B.";
                    Agenda.Click(dialog, "OK");
                }, menu("modifica").PerformClick);
                Assert.StartsWith($"Marco B.:{Color.Green.ToArgb()},", stored());

                var colorDialog = agenda.Get<ColorDialog>("colorDialog1");
                // Accepting the colour dialog without choosing a colour leaves Marco B. green.
                // Choosing orange stores orange.
                agenda.Answering(dialog => Agenda.Click(dialog, "OK"), menu("colore").PerformClick);
                Assert.StartsWith($"Marco B.:{Color.Green.ToArgb()},", stored());
                agenda.Answering(dialog =>
                {
                    colorDialog.Color = Color.Orange;
                    Agenda.Click(dialog, "OK");
                }, menu("colore").PerformClick);
                Assert.StartsWith($"Marco B.:{Color.Orange.ToArgb()},", stored());
                // With the row deselected, its BackColor is checked for the new orange.
                personale.Items[0].Selected = false;
                Assert.Equal(Color.Orange.ToArgb(), personale.Items[0].BackColor.ToArgb());
            }
        }

        [Fact]
        public void Sort_ByTheClickedColumnThenReversed_ShownOnTheHeader()
        {
            using (var agenda = new Agenda())
            {
                agenda.Seed();
                // All three clients are made active, so all are listed: Rossi, Bianchi, Verdi.
                agenda.Sql("UPDATE Nomi SET Attivo = 1");
                agenda.Start();
                var clienti = agenda.Get<ListView>("lvClienti");
                Func<string> names = () => string.Join(",", clienti.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                // A first click on a column sorts ascending and marks ▲. A second click on the
                // same column reverses the order and marks ▼.
                Agenda.Raise(clienti, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("Bianchi,Rossi,Verdi", names());
                Assert.Equal("Nome ▲", clienti.Columns[1].Text);
                Agenda.Raise(clienti, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("Verdi,Rossi,Bianchi", names());
                Assert.Equal("Nome ▼", clienti.Columns[1].Text);
                // A click on another column sorts ascending again and clears the old header's
                // mark. Ids 1, 2 and 3 sort the same as text or as numbers.
                Agenda.Raise(clienti, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal("Rossi,Bianchi,Verdi", names());
                Assert.Equal(new[] {"id ▲", "Nome"}, clienti.Columns.Cast<ColumnHeader>().Select(c => c.Text));

                var personale = agenda.Get<ListView>("lvPersonale");
                // Two clicks on Nome sort it descending, so Marco comes before Giulia.
                Agenda.Raise(personale, "OnColumnClick", new ColumnClickEventArgs(1));
                Agenda.Raise(personale, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] {"Marco", "Giulia"}, personale.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Assert.Equal("Nome ▼", personale.Columns[1].Text);
            }
        }

        [Fact]
        public void Close_KeepsTheWindowSizeAndPlaceForTheNextStart()
        {
            using (var agenda = new Agenda())
            {
                // With the Plnnr key gone, the form opens at its designer size. A new frmAgenda
                // that is never shown gives that size for comparison.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Plnnr", false);
                var designed = new frmAgenda().Size;
                var form = agenda.Start();
                Assert.Equal(designed, form.Size);

                form.Bounds = new Rectangle(60, 40, 900, 650);
                // button1 closes the form, and the bounds set just before are stored on the way.
                // The next start must open exactly there.
                agenda.Get<Button>("button1").PerformClick();
                Assert.True(form.IsDisposed);

                Assert.Equal(new Rectangle(60, 40, 900, 650), agenda.Start().Bounds);
            }
        }
    }
}
