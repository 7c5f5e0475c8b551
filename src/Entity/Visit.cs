/*
 * Two shapes of a visit record. Visit parses time and date into DateTime and status into an int,
 * where 0 means entry; VisitReborn keeps all three as text.
 */
using System;

namespace WpfApp3.Entity
{
    public class VisitReborn
    {
        public int IdVisit { get; set; }
        public string IpUser { get; set; }
        public string Time { get; set; }
        public string Date { get; set; }
        public int Audience { get; set; }
        public string EntryStatus { get; set; }
    }
    public class Visit
    {
        public int IdVisit { get; set; }
        public string IpUser { get; set; }
        public DateTime Time { get; set; }
        public DateTime Date { get; set; }
        public int Audience { get; set; }
        public int EntryStatus { get; set; }
    }
}
