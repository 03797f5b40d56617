using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calendar;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plnnr.Tests
{
    /// <summary>
    /// frmAgenda started as Program starts it, in a new temporary folder that holds its database.
    /// Its controls and handlers are reached by reflection, and its modal dialogs answered from a
    /// WinForms Timer.
    /// </summary>
    internal sealed class Agenda : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>A Monday five weeks on, so that the week of today, which the form reads first, is another.</summary>
        public static readonly DateTime Monday = DateTime.Today.AddDays(35 - ((int) DateTime.Today.DayOfWeek + 6) % 7);

        private readonly string folder = NewFolder();

        static Agenda()
        {
            // Mono keeps the user's registry in files under the home folder: the window sizes that
            // the tests save go to a folder of the run's own.
            var registry = Path.Combine(Path.GetTempPath(), "plnnr-tests-registry");
            if (Directory.Exists(registry)) Directory.Delete(registry, true);
            typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler")
                .GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, registry);
        }

        public Agenda()
        {
            Environment.CurrentDirectory = folder;
        }

        public frmAgenda Form { get; private set; }
        public List<Appointment> Appointments => Get<List<Appointment>>("m_Appointments");

        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "plnnr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The tables, two active clients and an inactive one between them, and two staff members.</summary>
        public void Seed()
        {
            new clDB().createDataBase();
            Sql("INSERT INTO Nomi (Nome, Attivo) VALUES ('Rossi', 1), ('Bianchi', 0), ('Verdi', 1)");
            Sql("INSERT INTO Personale (Nome, Colore, Ordine) VALUES ('Giulia', @p0, 0), ('Marco', @p1, 1)",
                Color.Blue.ToArgb(), Color.Green.ToArgb());
        }

        public void AddAppointment(int idPersonale, int idNomi, DateTime dalle, DateTime alle, string trattamento)
        {
            Sql("INSERT INTO Appuntamenti (idPersonale, Personale, idNomi, Nomi, Dalle, Alle, Colore, Trattamento) " +
                "SELECT p.id, p.Nome, @p1, n.Nome, @p2, @p3, p.Colore, @p4 FROM Personale p LEFT JOIN Nomi n ON n.id = @p1 WHERE p.id = @p0",
                idPersonale, idNomi, dalle, alle, trattamento);
        }

        /// <summary>Shows the form on the week of Monday and waits until its lists are read.</summary>
        public frmAgenda Start()
        {
            Form = new frmAgenda();
            var staffRead = false;
            Get<clDB>("db").EndPersonaleRead += (sender, e) => staffRead = true;
            Form.Show();
            Pump(() => staffRead);
            Get<MonthCalendar>("monthCalendar1").SetDate(Monday);
            return Form;
        }

        public void Pump(Func<bool> until)
        {
            var end = DateTime.Now.AddSeconds(20);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for the form");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Pumps until the appointments read from the database number count.</summary>
        public void WaitAppointments(int count)
        {
            Pump(() => Appointments.Count == count);
        }

        public T Get<T>(string field)
        {
            return (T) typeof(frmAgenda).GetField(field, Private).GetValue(Form);
        }

        /// <summary>Calls a control's protected On... method, raising its event as a user would.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, Private, null, new[] {e.GetType()}, null).Invoke(control, new object[] {e});
        }

        /// <summary>
        /// Presses the left button over the cell of from, moves to the cell of to and lets go, over
        /// the view as last drawn.
        /// </summary>
        public void Drag(DateTime from, DateTime to)
        {
            var dayView = Get<DayView>("dayView1");
            dayView.Refresh();
            Raise(dayView, "OnMouseDown", Mouse(dayView, from));
            Raise(dayView, "OnMouseMove", Mouse(dayView, to));
            Raise(dayView, "OnMouseUp", Mouse(dayView, to));
            Application.DoEvents();
        }

        // The stand-in's layout: a 20 pixel header, a 40 pixel hour column, and the scroll bar on the right.
        private static MouseEventArgs Mouse(DayView dayView, DateTime at)
        {
            var scrollBar = dayView.Controls.OfType<VScrollBar>().Single();
            var dayWidth = (dayView.ClientSize.Width - 40 - scrollBar.Width) / dayView.DaysToShow;
            var x = 40 + (at.Date - dayView.StartDate.Date).Days * dayWidth + dayWidth / 2;
            var y = 20 - scrollBar.Value + (int) (at.TimeOfDay.TotalMinutes / 30 * dayView.HalfHourHeight) + 2;
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        /// <summary>Whether the day view shows colour c on the line of time at, in its day.</summary>
        public bool Shows(Color c, DateTime at)
        {
            var dayView = Get<DayView>("dayView1");
            var point = Mouse(dayView, at);
            var dayWidth = (dayView.ClientSize.Width - 40 - dayView.Controls.OfType<VScrollBar>().Single().Width) / dayView.DaysToShow;
            using (var bitmap = new Bitmap(dayView.Width, dayView.Height))
            {
                dayView.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                return Enumerable.Range(point.X - dayWidth / 2, dayWidth)
                    .Any(x => bitmap.GetPixel(x, point.Y).ToArgb() == c.ToArgb());
            }
        }

        /// <summary>Runs act, and answers with answer the modal dialog that it opens.</summary>
        public void Answering(Action<Form> answer, Action act)
        {
            Exception error = null;
            var answered = false;
            using (var timer = new System.Windows.Forms.Timer {Interval = 50})
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible);
                    if (dialog == null) return;
                    timer.Stop();
                    answered = true;
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        dialog.Close();
                    }
                };
                timer.Start();
                act();
            }
            if (error != null) throw error;
            Assert.True(answered, "no dialog was shown");
        }

        public static void Click(Form dialog, string button)
        {
            dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        public object Scalar(string sql, params object[] values)
        {
            using (var connection = new SqliteConnection("Data Source=Plnnr.db"))
            {
                connection.Open();
                using (var command = new SqliteCommand(sql, connection))
                {
                    for (var i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                    return command.ExecuteScalar();
                }
            }
        }

        public void Sql(string sql, params object[] values)
        {
            Scalar(sql, values);
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                Application.DoEvents();
            }
            Directory.Delete(folder, true);
        }
    }
}
