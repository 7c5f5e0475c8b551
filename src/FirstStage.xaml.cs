/*
 * Shows one student's room visits for a chosen date on a floor plan made of a grid of rich text
 * boxes named after rooms, three floor buttons and labels. A student list can be filtered by group
 * or by name. Every change of student, date or floor runs Clear first; a floor change then runs
 * Fill to rename boxes and labels. Info then downloads visits, turns the buttons of visited floors
 * green and writes each visited room's entry and exit times into the box whose name ends in that
 * room number. ipStudent holds the shared selection, and students, groups and visits are
 * downloaded again on most actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using WpfApp3.Entity;

namespace WpfApp3
{
    /// <summary>
    /// Логика взаимодействия для FirstStage.xaml
    /// </summary>
    public partial class FirstStage : Page
    {
        /// <summary>
        /// IP of the selected student, compared with Visit.IpUser; it stays "non" until a student
        /// is chosen, and Info does nothing while it is.
        /// </summary>
        string ipStudent = "non";
        /// <summary>
        /// A field initializer, so this download runs before the constructor body and
        /// InitializeComponent.
        /// </summary>
        List<Students> students = new Methods().ReturnStudents();
        public FirstStage()
        {
            InitializeComponent();
            Fill(1);
            AddGroups();
            Clear();
            Aligment();
            Student.ItemsSource = students;
            this.DataContext = this;
            // This raises dpDate_SelectedDateChanged and so Info, which does nothing yet because
            // ipStudent is still "non".
            dpDate.SelectedDate = DateTime.Now;
            Check();
        }
        /// <summary>
        /// Sets AudienceTitle of each listed student that has a visit dated differently from the
        /// picker's display date to that visit's date. With several such visits, the last in
        /// download order wins; students with none keep the default text.
        /// </summary>
        public void Check()
        {
            foreach (Students s1 in Student.Items)
            {
                List<Visit> visits = new Methods().ReturnVisits();
                foreach (Students s in Student.Items)
                {
                    foreach (Visit v in visits)
                    {
                        if (s.ipStudent == v.IpUser)
                        {
                            if (v.Date != dpDate.DisplayDate) s.AudienceTitle = "Последнее посещение: " + v.Date.ToShortDateString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lists this student's visits to one room on the given date, one line each. Visits at 9:00
        /// with status 0 and 9:40 with status 1 give "9:00(Вошел)\n9:40(Вышел)\n" (time format
        /// follows the culture).
        /// </summary>
        public string GetTimeVisit(int Audience, DateTime date)
        {
            string result = "";
            // Downloads the whole visit list on each call, and Info calls this once per matching
            // box and visit.
            List<Visit> p = new Methods().ReturnVisits();
            foreach(Visit v in p)
            {
                if(v.Audience == Audience && v.IpUser == ipStudent && v.Date == date)
                {
                    
                    result += v.Time.ToShortTimeString();
                    // Status 0 is shown as an entry; any other value is shown as an exit.
                    if (v.EntryStatus == 0)
                        result += "(Вошел)" + "\n";
                    else
                        result += "(Вышел)" + "\n";
                }
            }
            return result;
        }
        /// <summary>
        /// Clear, then Fill, then Info: boxes are emptied and renamed for the floor before times
        /// are written. With no date picked Info is skipped; the time part of the date is dropped.
        /// </summary>
        private void btnFirst_Click(object sender, RoutedEventArgs e)
        {
            Clear();
            Fill(1);
            if (dpDate.SelectedDate != null) Info(dpDate.SelectedDate.Value.Date);
        }

        private void btnSecond_Click(object sender, RoutedEventArgs e)
        {
            Clear();
            Fill(2);
            if (dpDate.SelectedDate != null) Info(dpDate.SelectedDate.Value.Date);
        }

        private void btnThird_Click(object sender, RoutedEventArgs e)
        {
            Clear();
            Fill(3);
            if (dpDate.SelectedDate != null) Info(dpDate.SelectedDate.Value.Date);
        }

        /// <summary>
        /// Empties every rich text box and paints every button in the grid red, which resets the
        /// floor buttons Info turns green. Each element's DataContext is set to itself, and labels
        /// and box names are left unchanged.
        /// </summary>
        public void Clear()
        {
            foreach (FrameworkElement ch1 in grid.Children)
            {
                if (ch1 is RichTextBox)
                {
                    RichTextBox ch = (RichTextBox)ch1;
                    ch.Document.Blocks.Clear();
                    ch1.DataContext = ch;
                }
                else if (ch1 is Button)
                {
                    Button btn = (Button)ch1;
                    btn.Background = Brushes.Red;
                    ch1.DataContext = btn;
                }
            }
        }
        /// <summary>
        /// Renames the labels, then renames each box to "f", the floor and one character of its old
        /// name, so Info can match it by room number. A three-character name "f13" with Floor 2
        /// becomes "f23". Any other length uses the second character, so "f5" becomes "f25".
        /// </summary>
        public void Fill(int Floor)
        {
            RenameFloor(Floor);
            foreach (FrameworkElement ch1 in grid.Children)
            {
                if (ch1 is RichTextBox)
                {
                    RichTextBox ch = (RichTextBox)ch1;
                    if (ch1.Name.Length != 3)
                    {
                        ch.Name = "f" + Floor.ToString() + ch.Name.Substring(1, 1);
                        ch1.DataContext = ch;
                    }
                    else
                    {
                        ch.Name = "f" + Floor.ToString() + ch.Name.Substring(2, 1);
                        ch1.DataContext = ch;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the plan on every selection change, even when the list is refilled and nothing
        /// stays selected; ipStudent then keeps the previous student.
        /// </summary>
        private void Student_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Clear();
            Students student = (Students)Student.SelectedItem;
            if (student != null)
            {
                ipStudent = student.ipStudent;
                if (dpDate.SelectedDate != null) Info(dpDate.SelectedDate.Value.Date);
            }
        }
        /// <summary>
        /// Does not clear boxes or buttons itself, so every caller runs Clear first.
        /// </summary>
        public void Info(DateTime dateTime)
        {
            if (ipStudent == "non") return;
            List<Visit> visits = new Methods().ReturnVisits().Where(p => p.IpUser == ipStudent).ToList();
            visits = visits.Where(d => d.Date == dateTime).ToList();
            foreach (Visit v in visits)
            {
                // The first digit of the room number is its floor, so room 21 turns btnSecond
                // green. Rooms starting with another digit colour no button.
                if (v.Audience.ToString().Substring(0, 1) == "1") btnFirst.Background = Brushes.Green;
                if (v.Audience.ToString().Substring(0, 1) == "2") btnSecond.Background = Brushes.Green;
                if (v.Audience.ToString().Substring(0, 1) == "3") btnThird.Background = Brushes.Green;
            }
            // Pairs every box with every visit. A box whose name after the first character equals
            // the room number, such as "f21" for room 21, receives that room's times.
            foreach (FrameworkElement ch in grid.Children)
            {
                foreach (Visit g in visits)
                {
                    if (ch is RichTextBox)
                    {
                        // Any exception here, such as Substring on an empty name, is ignored and
                        // the loops go on.
                        try
                        {
                            if (ch.Name.Substring(1) == g.Audience.ToString())
                            {
                                RichTextBox p = ch as RichTextBox;
                                p.Document.Blocks.Clear();
                                if (g.Date == dateTime)
                                {
                                    // GetTimeVisit returns all of this student's visits to that
                                    // room on that date. A box matching several visits is
                                    // therefore cleared and rewritten with the same text each
                                    // time.
                                    p.AppendText(GetTimeVisit(g.Audience, dateTime));
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps each label's second character and replaces the first with the floor, so "13" on
        /// floor 2 becomes "23". Each label's content needs at least two characters.
        /// </summary>
        public void RenameFloor(int Floor)
        {
            foreach (FrameworkElement ch in grid.Children)
            {
                if (ch is Label)
                {
                    Label label = ch as Label;
                    label.Content = Floor.ToString() + label.Content.ToString()[1];
                }

            }
        }
        /// <summary>
        /// Centres every rich text box horizontally in its grid cell.
        /// </summary>
        public void Aligment()
        {
            foreach (FrameworkElement ch in grid.Children)
            {
                if (ch is RichTextBox)
                {
                    RichTextBox box = ch as RichTextBox;
                    box.HorizontalAlignment = HorizontalAlignment.Center;
                }
            }
        }
        /// <summary>
        /// Adds titles in download order; cbGroups_SelectionChanged takes the selected index plus
        /// one as the group's IdGroup.
        /// </summary>
        public void AddGroups()
        {
            foreach (Group p in new Methods().ReturnGroups())
            {
                cbGroups.Items.Add(p.Title);
            }
        }

        private void cbGroups_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Index 0 maps to IdGroup 1. At SelectedIndex -1, as tbSearch sets it, no group
                // has IdGroup 0, so indexing the empty list throws ArgumentOutOfRangeException.
                // The catch then leaves the student list as it was.
                string Title = new Methods().ReturnGroups().Where(g => g.IdGroup == cbGroups.SelectedIndex + 1).ToList()[0].Title;
                List<Students> students = new Methods().ReturnStudents().Where(s => s.Title == Title).ToList();
                Student.ItemsSource = students;
            }
            catch (ArgumentOutOfRangeException) { }
        }

        private void tbSearch_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Case-insensitive substring match on FullName over a fresh download; an empty search
            // box matches every student.
            List<Students> students = new Methods().ReturnStudents().Where(n => n.FullName.ToLower().Contains(tbSearch.Text.ToLower())).ToList();
            // Drops the group filter. Its handler then finds no group and changes nothing, so the
            // search result set next stays in place.
            cbGroups.SelectedIndex = -1;
            Student.ItemsSource = students;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void dpDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clears first so the previous date's times and green buttons don't remain.
            Clear();
            // With the date cleared, the plan stays empty.
            if (dpDate.SelectedDate == null) return;
            Info(dpDate.SelectedDate.Value.Date);
        }
        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            // The button sits in a list row, so its DataContext is that row's student; clicking it
            // does not select the row.
            NavigationService.Navigate(new Report(((Students)((Button)sender).DataContext).ipStudent));

        }
    }
}
