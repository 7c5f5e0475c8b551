/*
 * Lists every student and opens that student's Report page, passing its IP, as soon as one is
 * selected.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WpfApp3.Entity;

namespace WpfApp3
{
    /// <summary>
    /// Логика взаимодействия для SelectStudent.xaml
    /// </summary>
    public partial class SelectStudent : Page
    {
        public SelectStudent()
        {
            InitializeComponent();
            List<Students> students = new Methods().ReturnStudents();
            Student.ItemsSource = students;
            this.DataContext = this;
        }

        private void Student_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared, and then no page is opened.
            Students student = (Students)Student.SelectedItem;
            if (student != null)
            {
                NavigationService.Navigate(new Report(student.ipStudent));
            }
        }
    }
}
