using System.Windows.Forms;

namespace QUADANIX.ToolExtensions.TagCollection
{
    /// <summary>
    /// Editable combo box for a tag's name; its text is TagName.
    /// </summary>
    public class SmartTagComboBox : ComboBox
    {
        public bool InRuntime { get; set; }

        public string TagName
        {
            get => Text;
            set => Text = value;
        }
    }
}
