/*
 * Page for one student, found by IP. The constructor shows the student's name, and the report
 * button writes all of that student's visits, for every date, to an Excel workbook with Spire.Xls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WpfApp3.Entity;
using Spire.Xls;

namespace WpfApp3
{
    /// <summary>
    /// Логика взаимодействия для Report.xaml
    /// </summary>
    public partial class Report : Page
    {
        public string ipStudent = "";
        public Report(string ip)
        {
            ipStudent = ip;
            InitializeComponent();
            // Takes the first student with this IP; if none matches, indexing the empty list
            // throws and the page is not created.
            lName.Content = (new Methods().ReturnStudents().Where(s => s.ipStudent == ip).ToList())[0].FullName.ToString() ;
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            string[] Title = { "Имя", "Аудитория", "Дата", "Время", "Состояние" };
            //Создание Excel
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            //Заполнение заголовков
            for (int i = 1; i <= Title.Length; i++)
            {
                // Spire ranges are 1-based, so header i goes to row 1, column i.
                sheet.Range[1, i].Value = Title[i - 1];
            }
            CellStyle cellStyle = workbook.Styles.Add("newStyle");
            cellStyle.Font.IsBold = true;
            sheet.Range[1, 1, 1, Title.Length].Style = cellStyle;
            // Visit rows start on row 2, below the bold header row.
            int Count = 2;
            foreach (Visit visit in new Methods().ReturnVisits().Where(v => v.IpUser == ipStudent))
            {
                sheet.Range[Count, 1].Value = lName.Content.ToString();
                sheet.Range[Count, 2].Value = visit.Audience.ToString();
                // Time goes to column 4 and date to column 3, matching the header order. The
                // status is written as the raw number, with 0 for an entry.
                sheet.Range[Count, 4].Value = visit.Time.ToShortTimeString();
                sheet.Range[Count, 3].Value = visit.Date.ToShortDateString();
                sheet.Range[Count, 5].Value = visit.EntryStatus.ToString();
                Count++;
            }
            sheet.AllocatedRange.AutoFitColumns();
            // A relative path, so the file is written to the process's current working directory.
            workbook.SaveToFile("WriteToCells.xlsx");
        }
    }
}
