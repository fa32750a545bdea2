/*
 * Lets the user build an ordered list of chart rows, each holding a tag name, an alias, a fill
 * color name and a symbol type, and passes that list to and from the caller through
 * DataSerialization. The caller sets DataSerialization before the form first loads. Load parses it
 * into the list view, the editor controls and buttons change the rows, and OK writes the rows back
 * in the same format. The list view is the only state the handlers share. After the form hides,
 * the caller reads IsCanceled to decide whether to use the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace QUADANIX.Chart
{
    public partial class frmLeanChartSettings : Form
    {
        /// <summary>
        /// Set to false by OK and true by Cancel; stays at its default false if neither button was
        /// pressed.
        /// </summary>
        public bool IsCanceled { get; set; }
        /// <summary>
        /// Rows are separated by '|' and fields are joined by '&amp;' in the order tag, alias,
        /// color, symbol, e.g. '|T1&amp;Flow&amp;Blue&amp;Circle|T2&amp;Temp&amp;Red&amp;None'
        /// holds two rows.
        /// </summary>
        public string DataSerialization { get; set; } = "";

        public frmLeanChartSettings()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent because the controls do not exist
            // before it runs.
            Load += FrmLeanChartSettings_Load;
            lstvBarChart.SelectedIndexChanged += LstvBarChart_SelectedIndexChanged;
            btnAddUpdate.Click += BtnAddUpdate_Click;
            btnRemove.Click += BtnRemove_Click;
            btnUp.Click += BtnUp_Click;
            btnDown.Click += BtnDown_Click;
            btnOK.Click += BtnOK_Click;
            btnCancel.Click += BtnCancel_Click;
            InitToolTip();
        }

        private void InitToolTip()
        {
            ToolTip toolTip1 = new ToolTip
            {
                ToolTipTitle = "Help",
                ToolTipIcon = ToolTipIcon.Info,
                IsBalloon = true,
                AutoPopDelay = 10000,
                InitialDelay = 1000
            };
            toolTip1.SetToolTip(this.cbxSmartTag, "Select the tag name.");
            toolTip1.SetToolTip(this.txtSelectedAlias, "Enter the alias of tag.");
            toolTip1.SetToolTip(this.cbxFillColor, "Select the fill color of tag's chart");
            toolTip1.SetToolTip(this.cbxLineWidth, "Select symbol type of tag's chart");
        }

       
        private void FrmLeanChartSettings_Load(object sender, EventArgs e)
        {
            cbxFillColor.DrawItem += Color_DrawItem;
            // DeclaredOnly with Static and Public picks the named color properties declared on
            // Color, so the list holds color names rather than values.
            var propertyInfos = typeof(Color).GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                cbxFillColor.Items.Add(propertyInfo.Name);
                // Makes Blue the default fill color; the combo text is what Add/Update stores.
                cbxFillColor.Text = "Blue";
            }
            cbxLineWidth.Items.Add("None");
            cbxLineWidth.Items.Add("Triangle");
            cbxLineWidth.Items.Add("Diamond");
            cbxLineWidth.Items.Add("Circle");
            cbxLineWidth.Items.Add("Square");
            cbxLineWidth.Text = cbxLineWidth.Items[0].ToString();

            //Load to list
            lstvBarChart.Items.Clear();
            // An empty string means there are no saved rows.
            if (DataSerialization == "") return;
            // Because BtnOK_Click starts each row with '|', the first piece is empty; it splits
            // into one field and the length check skips it.
            string[] lstSerialization = DataSerialization.Split('|');
            int length = lstSerialization.Length;
            if (length == 0) return;
            for (int i = 0; i < length; i++)
            {
                string[] split = lstSerialization[i].Split('&');
                // Only pieces with exactly four fields become rows, in the list view's column
                // order.
                if (split.Length != 4) continue;
                lstvBarChart.Items.Add(new ListViewItem(split));
            }
        }

        /// <summary>
        /// Owner-draws each fill-color entry as its name in black, followed by a swatch of that
        /// color starting 110 pixels to the right. Any drawing error is ignored.
        /// </summary>
        private void Color_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                var g = e.Graphics;
                var colorRect = e.Bounds;
                // Index is negative when there is no item to draw.
                if (e.Index >= 0)
                {
                    string colorString = ((ComboBox)sender).Items[e.Index].ToString();
                    var drawFont = new Font("Microsoft Sans Serif", 9);
                    var c = Color.FromName(colorString);
                    Brush boxFill = new SolidBrush(c);
                    g.DrawString(colorString, drawFont, Brushes.Black, colorRect.X, colorRect.Top);
                    g.FillRectangle(boxFill, colorRect.X + 110, colorRect.Y + 5, colorRect.Width - 10, colorRect.Height - 10);
                    drawFont.Dispose();
                    boxFill.Dispose();
                }
            }
            catch { }
        }

        private void LstvBarChart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstvBarChart.SelectedItems.Count <= 0) return;
            // Copies the row back into the editors, so pressing Add/Update after editing replaces
            // this row, because rows are matched by tag name.
            cbxSmartTag.TagName = lstvBarChart.SelectedItems[0].SubItems[0].Text;
            txtSelectedAlias.Text = lstvBarChart.SelectedItems[0].SubItems[1].Text;
            cbxFillColor.Text = lstvBarChart.SelectedItems[0].SubItems[2].Text;
            cbxLineWidth.Text = lstvBarChart.SelectedItems[0].SubItems[3].Text;
        }

        private void BtnAddUpdate_Click(object sender, EventArgs e)
        {
            //Check Empty
            string selectedTag = cbxSmartTag.TagName;
            string alias = txtSelectedAlias.Text.Trim();
            string colorFill = cbxFillColor.Text.Trim();
            string lineWidth = cbxLineWidth.Text.Trim();
            // Empty fields, or fields containing the '|' or '&' separators, make the click do
            // nothing, which keeps every stored row parseable by Load.
            if (string.IsNullOrEmpty(selectedTag)
                || string.IsNullOrEmpty(alias)
                || string.IsNullOrEmpty(colorFill)
                || string.IsNullOrEmpty(lineWidth)) return;
            //Check contains
            if (selectedTag.Contains("|") || selectedTag.Contains("&")
                || alias.Contains("|") || alias.Contains("&")
                || colorFill.Contains("|") || colorFill.Contains("&")
                || lineWidth.Contains("|") || lineWidth.Contains("&")) return;
            //Check Exist
            foreach (ListViewItem item in lstvBarChart.Items)
            {
                //Update
                if (item.SubItems[0].Text == selectedTag)
                {
                    // A row with the same tag is updated in place, so this path never adds a
                    // second row for a tag.
                    item.SubItems[1].Text = alias;
                    item.SubItems[2].Text = colorFill;
                    item.SubItems[3].Text = lineWidth;
                    return;
                }
            }
            //Add new
            var newRow = new ListViewItem(new[] { selectedTag, alias, colorFill, lineWidth });
            // A new tag is appended at the end, which is also its position in the serialized
            // string.
            lstvBarChart.Items.Add(newRow);
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            if (lstvBarChart.SelectedItems.Count <= 0) return;
            // MultiSelect is off in the designer, so at most one row is removed.
            foreach (ListViewItem item in lstvBarChart.SelectedItems) lstvBarChart.Items.Remove(item);
        }

        private void BtnUp_Click(object sender, EventArgs e)
        {
            if (lstvBarChart.SelectedItems.Count <= 0) return;
            ListViewItem myItem = lstvBarChart.SelectedItems[0];
            int index = myItem.Index;
            if (index > 0)
            {
                lstvBarChart.Items.RemoveAt(index);
                // Removing the item and reinserting it at index - 1 swaps it with the row above;
                // the top row stays put.
                lstvBarChart.Items.Insert(index - 1, myItem);
            }
        }

        private void BtnDown_Click(object sender, EventArgs e)
        {
            if (lstvBarChart.SelectedItems.Count <= 0) return;
            ListViewItem myItem = lstvBarChart.SelectedItems[0];
            int index = myItem.Index;
            if (index < lstvBarChart.Items.Count - 1)
            {
                lstvBarChart.Items.RemoveAt(index);
                // Moves the row one place down the same way; the last row stays put.
                lstvBarChart.Items.Insert(index + 1, myItem);
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DataSerialization = "";
            foreach (ListViewItem item in lstvBarChart.Items)
            {
                // Each row gets a leading '|', so an empty list leaves DataSerialization empty.
                string line = $"|{item.SubItems[0].Text}&{item.SubItems[1].Text}&{item.SubItems[2].Text}&{item.SubItems[3].Text}";
                DataSerialization += line;
            }
            IsCanceled = false;
            // Hide rather than Close keeps the form and its properties readable by the caller.
            this.Hide();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // DataSerialization is left unchanged, so it still holds the caller's input.
            IsCanceled = true;
            this.Hide();
        }
    }
}
