// Stand-in for the Calendar control library, which can't be had here: the appointment and the
// event arguments that frmAgenda uses, with only the members it calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Calendar
{
    public class Appointment
    {
        public int id { get; set; }
        public int idPersonale { get; set; }
        public int idNomi { get; set; }
        public string Personale { get; set; }
        public string Nomi { get; set; }
        public string Trattamento { get; set; }
        public string Title { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Color Color { get; set; } = Color.White;
        public Color BorderColor { get; set; } = Color.Black;
    }

    /// <summary>Asks the view's owner for the appointments from StartDate to EndDate.</summary>
    public class ResolveAppointmentsEventArgs : EventArgs
    {
        public ResolveAppointmentsEventArgs(DateTime start, DateTime end)
        {
            StartDate = start;
            EndDate = end;
        }

        public DateTime StartDate { get; }
        public DateTime EndDate { get; }
        public List<Appointment> Appointments { get; set; } = new List<Appointment>();
    }

    /// <summary>A key typed over the selection: the new appointment, with its times and the character as Title.</summary>
    public class NewAppointmentEventArgs : Appointment
    {
    }

    public class MoveAppointmentEventArgs : EventArgs
    {
    }
}
