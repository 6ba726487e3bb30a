using System.Windows.Forms;

namespace DaldaDor
{
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }

        // Form1 shows the splash and then sleeps on the UI thread, so it paints itself once shown.
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (value)
                Application.DoEvents();
        }
    }
}
