using PullPrintJobDeleteTool.ViewModels;
using System.Windows;

namespace PullPrintJobDeleteTool.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //**********************************************************************
        /// <summary>
        /// constructor
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        //**********************************************************************
        /// <summary>
        /// Writes the schedule and tells the user how it went.
        /// </summary>
        private void Button_Apply_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(this, ((MainViewModel)DataContext).Apply(), Properties.Resources.Messsage_Title);
        }

        //**********************************************************************
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
