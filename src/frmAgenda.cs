/*
 * Runs an appointment agenda window. A day view draws appointments from the in-memory
 * m_Appointments list, and a side panel edits one appointment picked from a client list and a
 * staff list. The constructor requests appointments for the visible range. Load starts the client
 * read, and its end handler starts the staff read, so the two lists fill one after the other. The
 * list helpers check InvokeRequired, and an empty ListViewItem acts as an end-of-read marker. The
 * panel's Tag holds the edited appointment id, or -1 for a new one, and save, delete and SetButton
 * all branch on it.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Calendar;

#endregion

namespace Plnnr
{
    public partial class frmAgenda : Form
    {
        /// <summary>
        /// Its row and end events are subscribed in the constructor. The form calls Set with a
        /// table before each use of Fields and before each read.
        /// </summary>
        private readonly clDB db;
        private readonly clWnd w;
        /// <summary>
        /// Caches every appointment read or saved while the form is open. The day view asks for a
        /// range through ResolveAppointments. Reading another range adds to this list rather than
        /// clearing it.
        /// </summary>
        private List<Appointment> m_Appointments;
        /// <summary>
        /// Holds the last clicked column index and is shared by both column-click handlers.
        /// Clicking the same index again flips the order, and clicking another index resets to
        /// ascending. Because it is shared, a click in one list is compared with the last column
        /// clicked in the other.
        /// </summary>
        private int sortColumn = -1;
        /// <summary>
        /// Shows the edited appointment id, or "New", on the client label.
        /// </summary>
        private readonly ToolTip tt;
        private bool bDateChange;

        public frmAgenda()
        {
            db = new clDB();
            w = new clWnd();
            tt = new ToolTip();

            // The handlers are attached before any read is started, so no row or end event from
            // the reads below is missed.
            db.RowNomeRead += db_RowNomeRead;
            db.RowPersonaleRead += db_RowPersonaleRead;
            db.RowAppuntamentoRead += db_RowAppuntamentoRead;
            db.EndNomeRead += db_EndNomeRead;
            db.EndPersonaleRead += db_EndPersonaleRead;
            db.EndAppuntamentoRead += db_EndAppuntamentoRead;

            InitializeComponent();
            m_Appointments = new List<Appointment>();

            dayView1.SelectionChanged += dayView1_SelectionChanged;

            // Set the rendered hours with heigth 15px. Between 5, and 80. Set on track bar 
            dayView1.HalfHourHeight = trackBar1.Value;

            // posDayView replaces this at once with the month calendar's selection. The 7-day
            // button starts checked, so the first view is aligned to a week.
            dayView1.StartDate = DateTime.Now;

            posDayView();

            dayView1.NewAppointment += dayView1_NewAppointment;
            dayView1.ResolveAppointments += dayView1_ResolveAppointments;
            // The database is created before the first appointment read.
            db.createDataBase();
            loadAppointment();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmAgenda_Load(object sender, EventArgs e)
        {
            w.SizeLoad(this);
            lvPersonale.GridLines = true;
            lvPersonale.View = View.Details;
            lvPersonale.FullRowSelect = true;
            // Personale is selected here only to take its field names for the staff columns.
            // loadNomi then switches to Nomi for the client read, and loadPersonale switches back
            // when that read ends.
            db.Set(clDB.tablesName.Personale);
            lvPersonale.Columns.Add(db.Fields[0].Key);
            lvPersonale.Columns.Add(db.Fields[1].Key);
            lvPersonale.Columns.Add(db.Fields[2].Key);
            lvClienti.ColumnClick += lvClienti_ColumnClick;
            lvClienti.ItemSelectionChanged += lvClienti_ItemSelectionChanged;
            lvPersonale.ColumnClick += lvPersonale_ColumnClick;
            lvPersonale.ItemSelectionChanged += lvPersonale_ItemSelectionChanged;
            loadNomi();
        }

        /// <summary>
        /// Chooses the first day shown. For 5- or 7-day views it moves back to Monday, because
        /// DayOfWeek counts from Sunday as 0. A Wednesday (3) goes back 3 days to Sunday and then
        /// forward 1 to Monday. A Sunday (0) stays put and then goes back 6 to the previous Monday.
        /// For 1 or 3 days the selected date itself is used.
        /// </summary>
        private void posDayView()
        {
            if (rbVisGio5.Checked || rbVisGio7.Checked)
            {
                dayView1.StartDate = monthCalendar1.SelectionStart.AddDays(-(int) monthCalendar1.SelectionStart.DayOfWeek);
                dayView1.StartDate = dayView1.StartDate.AddDays(
                    monthCalendar1.SelectionStart.DayOfWeek == DayOfWeek.Sunday ? -6 : 1);
            }
            else
            {
                dayView1.StartDate = monthCalendar1.SelectionStart;
            }
        }

        /// <summary>
        /// Requests the range from StartDate to the last shown day inclusive. With 7 days from a
        /// Monday, the end is StartDate plus 6, a Sunday. Rows come back through
        /// db_RowAppuntamentoRead.
        /// </summary>
        private void loadAppointment()
        {
            db.readAppuntamenti_async(string.Empty, dayView1.StartDate,
                dayView1.StartDate.AddDays(dayView1.DaysToShow - 1));
        }

        private void frmAgenda_FormClosing(object sender, FormClosingEventArgs e)
        {
            w.SizeSave(this);
        }

        /// <summary>
        /// Handles one client row, with e in the same order as db.Fields and column 0 as the id.
        /// Every field goes into a sub-item named after its field, so Attivo can be looked up by
        /// name. Only rows whose Attivo converts to true reach the client list, and those carry
        /// just the id and the second field.
        /// </summary>
        private void db_RowNomeRead(object sender, object[] e)
        {
            var lvi = new ListViewItem(e[0].ToString());
            for (var i = 1; i < db.Fields.Count; i++)
            {
                // Cuts the " 00.00.00" suffix off each value before it is shown.
                lvi.SubItems.Add(lvSubItem(db.Fields[i].Key, e[i].ToString().Replace(" 00.00.00", string.Empty)));
            }

            lvi.ForeColor = Color.Black;
            if (!Convert.ToBoolean(lvi.SubItems["Attivo"].Text)) lvi.ForeColor = Color.DarkGray;
            lvi.BackColor = lvClienti.Items.Count % 2 == 0 ? Color.White : Color.LightGray;

            if (Convert.ToBoolean(lvi.SubItems["Attivo"].Text))
            {
                var lviC = new ListViewItem(e[0].ToString());
                lviC.SubItems.Add(lvSubItem(db.Fields[1].Key, e[1].ToString()));
                lvClientiItemAdd(lviC); 
            }
        }

        /// <summary>
        /// Keeps the id, the second field and the colour as sub-items. The third value is an ARGB
        /// integer. It sets the row background now, and its text is read back later to restore the
        /// row after deselection and to colour appointment borders.
        /// </summary>
        private void db_RowPersonaleRead(object sender, object[] e)
        {
            var lvi = new ListViewItem(e[0].ToString());
            lvi.SubItems.Add(lvSubItem(db.Fields[1].Key, e[1].ToString()));
            lvi.SubItems.Add(lvSubItem(db.Fields[2].Key, e[2].ToString()));
            lvi.BackColor = Color.FromArgb(Convert.ToInt32(e[2]));
            lvPersonaleItemAdd(lvi);
        }

        /// <summary>
        /// Setting Name is what makes key lookups such as SubItems["Attivo"] work.
        /// </summary>
        private ListViewItem.ListViewSubItem lvSubItem(string name, string text)
        {
            return new ListViewItem.ListViewSubItem {Name = name, Text = text};
        }

        /// <summary>
        /// Sets Nomi before adding columns so that Fields gives the client field names. The rows
        /// themselves arrive through db_RowNomeRead, and db_EndNomeRead then starts the staff read.
        /// </summary>
        private void loadNomi()
        {
            db.Set(clDB.tablesName.Nomi);
            lvClienti.GridLines = true;
            lvClienti.View = View.Details;
            lvClienti.FullRowSelect = true;
            lvClienti.Items.Clear();
            lvClienti.Columns.Add(db.Fields[0].Key);
            lvClienti.Columns.Add(db.Fields[1].Key);
            db.readNomi_async(string.Empty);
        }

        /// <summary>
        /// A selected row gets a blue highlight. A deselected row goes back to the staff colour
        /// stored as ARGB text in its third sub-item, so a colour changed through the Colore menu
        /// shows once the row is deselected.
        /// </summary>
        private void lvPersonale_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                lvPersonale.Items[e.ItemIndex].BackColor = Color.DodgerBlue;
                lvPersonale.Items[e.ItemIndex].ForeColor = Color.White;
            }
            else
            {
                lvPersonale.Items[e.ItemIndex].BackColor =
                    Color.FromArgb(Convert.ToInt32(lvPersonale.Items[e.ItemIndex].SubItems[2].Text));
                lvPersonale.Items[e.ItemIndex].ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Flips or resets the order, then sorts, draws the header arrow and installs a comparer
        /// for the clicked column and order.
        /// </summary>
        private void lvPersonale_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumn)
            {
                // Set the sort column to the new column.
                sortColumn = e.Column;
                // Set the sort order to ascending by default.
                lvPersonale.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                lvPersonale.Sorting = lvPersonale.Sorting == SortOrder.Ascending
                    ? SortOrder.Descending
                    : SortOrder.Ascending;
            }
            lvPersonale.Sort();
            ListViewExtensions.SetSortIcon(lvPersonale, e.Column, lvPersonale.Sorting);
            lvPersonale.ListViewItemSorter = new ListViewItemComparer(e.Column, lvPersonale.Sorting);
        }

        /// <summary>
        /// Deselection restores the stripe by row index, white for even rows and light grey for odd
        /// ones, matching the colours given when rows were added.
        /// </summary>
        private void lvClienti_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                lvClienti.Items[e.ItemIndex].BackColor = Color.DodgerBlue;
                lvClienti.Items[e.ItemIndex].ForeColor = Color.White;
            }
            else
            {
                lvClienti.Items[e.ItemIndex].BackColor = e.ItemIndex%2==0?Color.White:Color.LightGray;
                lvClienti.Items[e.ItemIndex].ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Uses the same sort toggling as the staff list, applied to the client columns.
        /// </summary>
        private void lvClienti_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumn)
            {
                // Set the sort column to the new column.
                sortColumn = e.Column;
                // Set the sort order to ascending by default.
                lvClienti.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (lvClienti.Sorting == SortOrder.Ascending)
                    lvClienti.Sorting = SortOrder.Descending;
                else
                    lvClienti.Sorting = SortOrder.Ascending;
            }
            lvClienti.Sort();
            ListViewExtensions.SetSortIcon(lvClienti, e.Column, lvClienti.Sorting);
            lvClienti.ListViewItemSorter = new ListViewItemComparer(e.Column, lvClienti.Sorting);
        }

        private void db_EndAppuntamentoRead(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Inserts or updates one row by id, so reading a range again refreshes existing entries
        /// instead of duplicating them. The columns are, in order: id, staff id, staff name, client
        /// id, client name, start, end, ARGB border colour and treatment. The treatment also
        /// becomes the title shown in the day view.
        /// </summary>
        private void db_RowAppuntamentoRead(object sender, object[] e)
        {
            var index = m_Appointments.FindIndex(item => item.id == Convert.ToInt32(e[0]));
            Appointment appointment = null;
            if (index > -1)
            {
                appointment = m_Appointments[index];
            }
            else
            {
                appointment = new Appointment();
            }
            appointment.id = Convert.ToInt32(e[0]);
            appointment.idPersonale = Convert.ToInt32(e[1]);
            appointment.Personale = e[2].ToString();
            appointment.idNomi = Convert.ToInt32(e[3]);
            appointment.Nomi = e[4].ToString();
            appointment.StartDate = Convert.ToDateTime(e[5]);
            appointment.EndDate = Convert.ToDateTime(e[6]);
            appointment.BorderColor = Color.FromArgb(Convert.ToInt32(e[7]));
            appointment.Trattamento = e[8].ToString();
            appointment.Title = e[8].ToString();
            if (index > -1)
            {
                m_Appointments[index] = appointment;
            }
            else
            {
                m_Appointments.Add(appointment);
            }
            // Only asks for a repaint. The day view then calls ResolveAppointments and picks up
            // the changed list.
            dayView1.Invalidate();
        }
        #region Delegate
        /// <summary>
        /// When called from a thread other than the list's owner, Invoke runs the same method on
        /// the UI thread and waits for it. An item with more than one sub-item is a data row. A
        /// bare new ListViewItem has only its own text sub-item, so it is taken as the end marker
        /// and resizes the columns instead.
        /// </summary>
        private delegate void lvClientiItemAddCallback(ListViewItem lvi);
        private void lvClientiItemAdd(ListViewItem lvi)
        { 
            if (lvClienti.InvokeRequired)
            {
                var d = new lvClientiItemAddCallback(lvClientiItemAdd);
                lvClienti.Invoke(d, new object[] { lvi });
            }
            else
            {
                if (lvi.SubItems.Count > 1)
                {
                    lvClienti.Items.Add(lvi);
                    // Index is valid only after Add, so the stripe is set afterwards: index 0 is
                    // white and index 1 is light grey.
                    lvi.BackColor = lvi.Index % 2 == 0 ? Color.White : Color.LightGray;
                }
                else
                {
                    lvClienti.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    for (var i = 0; i < lvClienti.Columns.Count; i++)
                    {
                        lvClienti.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                }
            }
        }

        private delegate void lvPersonaleItemAddCallback(ListViewItem lvi);

        /// <summary>
        /// Follows the same marshaling and end-marker rule as the client list. Here the resize sets
        /// columns 0 and 2 (id and colour) to width zero, so only the second column stays visible.
        /// </summary>
        private void lvPersonaleItemAdd(ListViewItem lvi)
        {
            if (lvPersonale.InvokeRequired)
            {
                var d = new lvPersonaleItemAddCallback(lvPersonaleItemAdd);
                lvPersonale.Invoke(d, new object[] {lvi});
            }
            else
            {
                if (lvi.SubItems.Count > 1)
                {
                    lvPersonale.Items.Add(lvi);
                }
                else
                {
                    lvPersonale.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    for (var i = 0; i < lvPersonale.Columns.Count; i++)
                    {
                        if (i != 1)
                            lvPersonale.Columns[i].Width = 0;
                        else
                            lvPersonale.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the cached appointments whose start falls within the requested range, with both
        /// ends included. An appointment starting before the range is left out even if it ends
        /// inside it.
        /// </summary>
        private void dayView1_ResolveAppointments(object sender, ResolveAppointmentsEventArgs args)
        {
            var items = new List<Appointment>();
            foreach (var a in m_Appointments)
            {
                if (a.StartDate >= args.StartDate && a.StartDate <= args.EndDate)
                    items.Add(a);
            }
            args.Appointments = items;
        }

        /// <summary>
        /// Fills the side panel from the day view's selection. The panel stays disabled while the
        /// fields are filled, and both list selections are cleared first. With no appointment
        /// selected, Tag becomes -1 and the times come from the selected slot. Otherwise Tag takes
        /// the appointment id, and the client and staff rows whose column 0 matches the stored ids
        /// are selected again.
        /// </summary>
        private void dayView1_SelectionChanged(object sender, EventArgs e)
        {
            gbAppuntamento.Enabled = false;

            bSalvaAppuntamento.Enabled = false;

            bCancellaAppuntamento.Enabled = false;

            if (lvClienti.SelectedIndices.Count > 0) lvClienti.Items[lvClienti.SelectedIndices[0]].Selected = false;
            if (lvPersonale.SelectedIndices.Count > 0) lvPersonale.Items[lvPersonale.SelectedIndices[0]].Selected = false;
            if (dayView1.SelectedAppointment == null)
            {
                gbAppuntamento.Tag = -1;
                tt.SetToolTip(lblCliente, "New");
                // dtAppuntamento is set before the time pickers because its handler moves both
                // pickers to the new date. The next two lines then set the exact times.
                dtAppuntamento.Value = dayView1.SelectionStart;
                tpAppDa.Value = dayView1.SelectionStart;
                tpAppA.Value = dayView1.SelectionEnd;
                tbTrattamento.Text = string.Empty;
            }
            else
            {
                gbAppuntamento.Tag = dayView1.SelectedAppointment.id;
                tt.SetToolTip(lblCliente, dayView1.SelectedAppointment.id.ToString());
                dtAppuntamento.Value = dayView1.SelectedAppointment.StartDate;
                tpAppDa.Value = dayView1.SelectedAppointment.StartDate;
                tpAppA.Value = dayView1.SelectedAppointment.EndDate;
                tbTrattamento.Text = dayView1.SelectedAppointment.Trattamento;
                for (var i = 0; i < lvClienti.Items.Count; i++)
                {
                    if (Convert.ToInt32(lvClienti.Items[i].SubItems[0].Text) == dayView1.SelectedAppointment.idNomi)
                    {
                        lvClienti.Items[i].Selected = true;
                        break;
                    }
                }
                for (var i = 0; i < lvPersonale.Items.Count; i++)
                {
                    if (Convert.ToInt32(lvPersonale.Items[i].SubItems[0].Text) ==
                        dayView1.SelectedAppointment.idPersonale)
                    {
                        lvPersonale.Items[i].Selected = true;
                        break;
                    }
                }
                // Enabled after the matching rows are selected, which overrides whatever SetButton
                // decided while the fields were being filled.
                bCancellaAppuntamento.Enabled = true;
            }

            gbAppuntamento.Enabled = true;
        }

        private void dayView1_AppoinmentMove(object sender, MoveAppointmentEventArgs args)
        {
        }

        /// <summary>
        /// Copies the values carried by the day view's event into a fresh Appointment and caches
        /// it. Nothing is written to the database here.
        /// </summary>
        private void dayView1_NewAppointment(object sender, NewAppointmentEventArgs args)
        {
            var a = new Appointment();

            a.id = args.id;
            a.idPersonale = args.idPersonale;
            a.Personale = args.Personale;
            a.idNomi = args.idNomi;
            a.Nomi = args.Nomi;
            a.StartDate = args.StartDate;
            a.EndDate = args.EndDate;
            a.Color = args.Color;
            a.Trattamento = args.Trattamento;
            a.Title = args.Title;

            m_Appointments.Add(a);
        }

        /// <summary>
        /// The empty item triggers the client column resize. The staff read starts only now, so its
        /// Set call comes after every client row has been handled with the Nomi fields.
        /// </summary>
        private void db_EndNomeRead(object sender, EventArgs e)
        {
            lvClientiItemAdd(new ListViewItem());
            loadPersonale();
        }

        /// <summary>
        /// The empty item is the end marker that resizes the staff columns.
        /// </summary>
        private void db_EndPersonaleRead(object sender, EventArgs e)
        {
            lvPersonaleItemAdd(new ListViewItem());
        }

        private void loadPersonale()
        {
            db.Set(clDB.tablesName.Personale);
            lvPersonale.Items.Clear();
            db.readPersonale_async();
        }

        /// <summary>
        /// The radio texts are "1", "3", "5" and "7" and are parsed as the number of days to show.
        /// The start day is then recomputed for the new count before reloading.
        /// </summary>
        private void rbVisGio_Click(object sender, EventArgs e)
        {
            dayView1.DaysToShow = Convert.ToInt32(((RadioButton) sender).Text);
            posDayView();
            loadAppointment();
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            dayView1.HalfHourHeight = trackBar1.Value;
        }

        /// <summary>
        /// Any new date realigns the start day and reloads that range.
        /// </summary>
        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            posDayView();
            loadAppointment();
        }

        /// <summary>
        /// Also bound to the staff list's selection change in the designer, so picking from either
        /// list updates the buttons.
        /// </summary>
        private void lvClienti_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        /// <summary>
        /// Save needs a selected client and staff row, a start strictly before the end, and
        /// non-empty treatment text. Delete also needs Tag to hold a stored id. For example, 10:00
        /// to 10:00 fails the time check, and a new appointment (Tag -1) can be saved but not
        /// deleted.
        /// </summary>
        private void SetButton()
        {
            bSalvaAppuntamento.Enabled = lvClienti.SelectedItems.Count > 0 && lvPersonale.SelectedItems.Count > 0 &&
                                         tpAppDa.Value < tpAppA.Value && !string.IsNullOrEmpty(tbTrattamento.Text);
            bCancellaAppuntamento.Enabled = bSalvaAppuntamento.Enabled && Convert.ToInt32(gbAppuntamento.Tag) >= 0;
        }

        private void tbTrattamento_TextChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        /// <summary>
        /// Keeps each picker's time of day and moves it to the chosen date, so picking the next day
        /// turns 09:30–10:15 into 09:30–10:15 on that day. Each assignment fires ValueChanged,
        /// which reruns SetButton.
        /// </summary>
        private void dtAppuntamento_ValueChanged(object sender, EventArgs e)
        {
            tpAppDa.Value = new DateTime(dtAppuntamento.Value.Year, dtAppuntamento.Value.Month, dtAppuntamento.Value.Day,
                tpAppDa.Value.Hour, tpAppDa.Value.Minute, tpAppDa.Value.Second);
            tpAppA.Value = new DateTime(dtAppuntamento.Value.Year, dtAppuntamento.Value.Month, dtAppuntamento.Value.Day,
                tpAppA.Value.Hour, tpAppA.Value.Minute, tpAppA.Value.Second);
        }

        private void bNuovoAppuntamento_Click(object sender, EventArgs e)
        {
            nuovoAppuntamento();
        }

        /// <summary>
        /// Switches the panel to new-appointment mode: Tag -1 makes the next save insert. The
        /// client, staff and time choices are kept.
        /// </summary>
        private void nuovoAppuntamento()
        {
            tbTrattamento.Text = string.Empty;
            bSalvaAppuntamento.Enabled = false;
            gbAppuntamento.Tag = -1;
            SetButton();
        }

        /// <summary>
        /// A Tag of zero or more means edit: the cached appointment with that id is changed and
        /// updateAppuntamento rewrites its row. Otherwise insertAppuntamento adds a row, and its
        /// return value goes into both Tag and the new id. A second save on the same panel
        /// therefore updates that record instead of inserting again.
        /// </summary>
        private void bSalvaAppuntamento_Click(object sender, EventArgs e)
        {
            Appointment app = null;
            var index = -1;
            if (gbAppuntamento.Tag != null && Convert.ToInt32(gbAppuntamento.Tag) >= 0)
            {
                index = m_Appointments.FindIndex(item => item.id == Convert.ToInt32(gbAppuntamento.Tag));
                app = m_Appointments[index];
            }
            else
            {
                app = new Appointment();
            }
            app.idPersonale = Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[0].Text);
            app.Personale = lvPersonale.SelectedItems[0].SubItems[1].Text;
            app.idNomi = Convert.ToInt32(lvClienti.SelectedItems[0].SubItems[0].Text);
            app.Nomi = lvClienti.SelectedItems[0].SubItems[1].Text;
            app.StartDate = tpAppDa.Value;
            app.EndDate = tpAppA.Value;
            // The border colour is read from the staff row's ARGB text, so it matches the staff
            // colour at save time.
            app.BorderColor = Color.FromArgb(Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[2].Text));
            app.Trattamento = tbTrattamento.Text;
            app.Title = tbTrattamento.Text;

            if (gbAppuntamento.Tag != null && Convert.ToInt32(gbAppuntamento.Tag) >= 0)
            {
                db.updateAppuntamento(Convert.ToInt32(gbAppuntamento.Tag),
                    Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[0].Text),
                    lvPersonale.SelectedItems[0].SubItems[1].Text, Convert.ToInt32(lvClienti.SelectedItems[0].SubItems[0].Text),
                    lvClienti.SelectedItems[0].SubItems[1].Text, tpAppDa.Value, tpAppA.Value,
                    Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[2].Text),
                    tbTrattamento.Text);
                m_Appointments[index] = app;
            }
            else
            {
                // Start and end are passed as strings here, while updateAppuntamento takes
                // DateTime values.
                gbAppuntamento.Tag = db.insertAppuntamento("0",
                    Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[0].Text),
                    lvPersonale.SelectedItems[0].SubItems[1].Text, Convert.ToInt32(lvClienti.SelectedItems[0].SubItems[0].Text),
                    lvClienti.SelectedItems[0].SubItems[1].Text, tpAppDa.Value.ToString(), tpAppA.Value.ToString(),
                    Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[2].Text),
                    tbTrattamento.Text);
                app.id = Convert.ToInt32(gbAppuntamento.Tag);
                m_Appointments.Add(app);
            }
            dayView1.Invalidate();
            SetButton();
            dayView1.Refresh();
        }

        private void bCancellaAppuntamento_Click(object sender, EventArgs e)
        {
            DeleteAppuntamento();
        }

        /// <summary>
        /// The conditions run left to right. No dialog appears unless Tag holds a stored id, the
        /// dialog defaults to No, and the cache changes only when deleteAppuntamento returns true.
        /// Afterwards the panel returns to new-appointment mode, so a later save inserts.
        /// </summary>
        private void DeleteAppuntamento()
        {
            if (gbAppuntamento.Tag != null && Convert.ToInt32(gbAppuntamento.Tag) > -1 &&
               MessageBox.Show("Cancellando questi dati non saranno più recuperabili,\nsei sicuro di voler cancellare?",
                        "ATTENZIONE", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes &&
                    db.deleteAppuntamento(Convert.ToInt64(gbAppuntamento.Tag)))
            {
                m_Appointments.RemoveAll(item => item.id == Convert.ToInt64(gbAppuntamento.Tag));
                dayView1.Invalidate();
                nuovoAppuntamento();
                dayView1.Refresh();
            }
        }

        private void cmsPersonale_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Adds a staff member under the typed name with red as the starting colour. The id from
        /// insertPersonale goes into the first column, and the empty item that follows resizes the
        /// columns just as the end of a read does.
        /// </summary>
        private void nuovoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var nuovo = "Nuovo";
            if (clBox.InputBox("Nuovo personale", "Digita il nome :", ref nuovo) == DialogResult.OK)
            {
                var id = db.insertPersonale(lvPersonale.Items.Count, nuovo, Color.Red.ToArgb()).ToString();
                var lvi = new ListViewItem(id);
                lvi.SubItems.Add(lvSubItem(db.Fields[1].Key, nuovo));
                lvi.SubItems.Add(lvSubItem(db.Fields[2].Key, Color.Red.ToArgb().ToString()));
                lvi.BackColor = Color.Red;
                lvPersonaleItemAdd(lvi);
                lvPersonaleItemAdd(new ListViewItem());
            }
        }

        /// <summary>
        /// The name is written to the list before updatePersonale is called. The colour passed is
        /// the current value from the third sub-item, so only the name changes.
        /// </summary>
        private void modificaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvPersonale.SelectedItems.Count > 0)
            {
                var id = Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[0].Text);
                var nome = lvPersonale.SelectedItems[0].SubItems[1].Text;
                if (clBox.InputBox("Modifica", "Modifica il nome",
                        ref nome) == DialogResult.OK)
                {
                    lvPersonale.SelectedItems[0].SubItems[1].Text = nome;
                    if (!db.updatePersonale(id, nome, Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[2].Text)))
                    {
                        MessageBox.Show("", "ERRORE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// The confirmation defaults to No. The database row is deleted first, then the list item
        /// at the same index.
        /// </summary>
        private void cancellaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvPersonale.SelectedItems.Count > 0)
            {
                var index = lvPersonale.SelectedIndices[0];
                if (MessageBox.Show("Sei sicuro di voler cancellare " + lvPersonale.Items[index].Text, "Cancella",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes)
                {
                    db.deletePersonale(Convert.ToInt32(lvPersonale.Items[index].SubItems[0].Text));
                    lvPersonale.Items.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// The dialog opens on the current staff colour. The stored text changes only when
        /// updatePersonale returns true, and the row background follows on deselection through
        /// lvPersonale_ItemSelectionChanged.
        /// </summary>
        private void coloreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvPersonale.SelectedItems.Count == 0) return;
            colorDialog1.Color = Color.FromArgb(Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[2].Text));
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                if (db.updatePersonale(Convert.ToInt32(lvPersonale.SelectedItems[0].SubItems[0].Text),
                        lvPersonale.SelectedItems[0].SubItems[1].Text, colorDialog1.Color.ToArgb()))
                {
                    lvPersonale.SelectedItems[0].SubItems[2].Text = colorDialog1.Color.ToArgb().ToString();
                }
            }
        }

        /// <summary>
        /// Each time change rechecks the start-before-end rule in SetButton.
        /// </summary>
        private void tpAppDa_ValueChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        private void tpAppA_ValueChanged(object sender, EventArgs e)
        {
            SetButton();
        }
    }
}
