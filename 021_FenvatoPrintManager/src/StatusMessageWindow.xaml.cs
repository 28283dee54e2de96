namespace Fenvato.PrintManager
{
    /// <summary>
    /// StatusMessageWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StatusMessageWindow : System.Windows.Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public StatusMessageWindow()
        {
            // 初始化
            this.InitializeComponent();
        }
    }
}
