/*
 * Main window that loads FirstStage into the FrmMain frame, so FirstStage's downloads run while
 * the window is being built.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfApp3
{
    public partial class MainWindow : Window
    {
        public string NameStudentFromWindow { get; set; }

        public MainWindow()
        {
            InitializeComponent();
            FrmMain.Navigate(new FirstStage());
        }
    }
}
