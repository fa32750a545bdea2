using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace QUADANIX.Chart
{
    /// <summary>
    /// Property-grid editor of a chart's Collection: opens frmLeanChartSettings with the current
    /// value and gives back the new string after OK, or the value it was given after Cancel.
    /// </summary>
    public class BarChartSettingsEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var editorService = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            using (var form = new frmLeanChartSettings { DataSerialization = value as string ?? "" })
            {
                if (editorService != null)
                    editorService.ShowDialog(form);
                else
                    form.ShowDialog();
                return form.IsCanceled ? value : form.DataSerialization;
            }
        }
    }
}
