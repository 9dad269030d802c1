using System.Windows.Forms;

namespace TORTEZA.MailConvertor.Common
{
    /// <summary>
    /// A Panel that paints double-buffered.
    /// </summary>
    internal class NonFlickeringPanel : Panel
    {
        public NonFlickeringPanel()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>
    /// A TableLayoutPanel that paints double-buffered.
    /// </summary>
    internal class NonFlickeringTable : TableLayoutPanel
    {
        public NonFlickeringTable()
        {
            DoubleBuffered = true;
        }
    }
}
