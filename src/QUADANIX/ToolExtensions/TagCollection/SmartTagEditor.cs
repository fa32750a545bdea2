using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace QUADANIX.ToolExtensions.TagCollection
{
    /// <summary>
    /// Property-grid editor of a tag name: a drop-down SmartTagComboBox that starts with the
    /// current name and gives back its TagName.
    /// </summary>
    public class SmartTagEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var editorService = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (editorService == null) return value;
            using (var comboBox = new SmartTagComboBox { TagName = value as string ?? "" })
            {
                editorService.DropDownControl(comboBox);
                return comboBox.TagName;
            }
        }
    }
}
