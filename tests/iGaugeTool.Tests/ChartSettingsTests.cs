/*
 * Drives the bar-chart settings dialog and the tag editors through their real Windows Forms
 * controls, found by name, to check how a tag collection string is read, edited and written back.
 * Each record begins with '|' and joins tag, alias, color and symbol with '&', and Rows rebuilds
 * that shape from the list view so results compare as plain strings. EditorService plays the
 * property grid's part: it shows the editor's dialog or drop-down and runs a scripted user action
 * on it, so EditValue can run without a grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using QUADANIX.Chart;
using QUADANIX.ToolExtensions.TagCollection;
using Xunit;

namespace iGaugeTool.Tests
{
    public class ChartSettingsTests
    {
        /// <summary>
        /// The leading '|' makes an empty first record, which loading is expected to skip.
        /// </summary>
        private const string TwoTags = "|T1&Pump&Blue&None|T2&Fan&Red&Circle";

        [Fact]
        public void BarChartSettingsEditor_GivesTheNewStringAfterOk_AndTheGivenValueAfterCancel()
        {
            var editor = new BarChartSettingsEditor();
            Action<Control> addMixer = dialog =>
                Enter(dialog, "T3", "Mixer", "Green", "Square", "btnAddUpdate");

            // The service always returns DialogResult.None, so the test expects the editor's
            // result to follow the OK or Cancel button the scripted user clicks; the cancelled run
            // passes null and expects that same null back.
            object edited = editor.EditValue(null, new EditorService(dialog => { addMixer(dialog); Click(dialog, "btnOK"); }), TwoTags);
            object cancelled = editor.EditValue(null, new EditorService(dialog => { addMixer(dialog); Click(dialog, "btnCancel"); }), null);

            Assert.Equal(TwoTags + "|T3&Mixer&Green&Square", edited);
            Assert.Null(cancelled);
        }

        [Fact]
        public void Load_SkipsTheEmptyRecordAndMalformedRecords()
        {
            // Only four-field records count: "broken" has one field, "T2&Fan&Red" three and the T3
            // record five, so just T1 and T4 remain.
            using (var dialog = Open("|T1&Pump&Blue&None|broken|T2&Fan&Red|T3&Mixer&Green&Square&x|T4&Tank&Gray&Diamond"))
            {
                Assert.Equal(new[] { "T1&Pump&Blue&None", "T4&Tank&Gray&Diamond" }, Rows(dialog));
            }
        }

        [Fact]
        public void AddUpdate_AddsANewTag_AndUpdatesTheRowOfAnExistingOne()
        {
            using (var dialog = Open(TwoTags))
            {
                // Selecting row 1 is expected to load T2 into the input fields; since T2 already
                // exists, Add/Update rewrites that row in place, while the new T3 is appended at
                // the end.
                Select(dialog, 1);
                Assert.Equal("T2", Find<SmartTagComboBox>(dialog, "cbxSmartTag").TagName);
                Find<TextBox>(dialog, "txtSelectedAlias").Text = "Exhaust fan";
                Click(dialog, "btnAddUpdate");
                Enter(dialog, "T3", "Mixer", "Green", "Square", "btnAddUpdate");

                Assert.Equal(new[] { "T1&Pump&Blue&None", "T2&Exhaust fan&Red&Circle", "T3&Mixer&Green&Square" }, Rows(dialog));
            }
        }

        [Fact]
        public void AddUpdate_IgnoresIncompleteInputAndInputHoldingSeparators()
        {
            using (var dialog = Open(TwoTags))
            {
                // Missing alias, missing tag, an alias holding '|' and one holding '&' are all
                // refused; the last shows that even an update of the existing T1 is rejected.
                Enter(dialog, "T3", "", "Green", "Square", "btnAddUpdate");
                Enter(dialog, "", "Mixer", "Green", "Square", "btnAddUpdate");
                Enter(dialog, "T3", "Mix|er", "Green", "Square", "btnAddUpdate");
                Enter(dialog, "T1", "Pump&Co", "Green", "Square", "btnAddUpdate");

                Assert.Equal(new[] { "T1&Pump&Blue&None", "T2&Fan&Red&Circle" }, Rows(dialog));
            }
        }

        [Fact]
        public void Remove_RemovesTheSelectedRowOnly()
        {
            using (var dialog = Open(TwoTags + "|T3&Mixer&Green&Square"))
            {
                // Nothing is selected yet, so this first click must leave the list unchanged.
                Click(dialog, "btnRemove");
                Select(dialog, 1);
                Click(dialog, "btnRemove");

                Assert.Equal(new[] { "T1&Pump&Blue&None", "T3&Mixer&Green&Square" }, Rows(dialog));
            }
        }

        [Fact]
        public void UpAndDown_MoveTheSelectedRow_ButNotPastEitherEnd()
        {
            using (var dialog = Open("|A&a&Red&None|B&b&Red&None|C&c&Red&None"))
            {
                // Trace: Up on row 0 does nothing; Down moves A to index 1 (B, A, C); Down on the
                // last row does nothing; Up then moves C above A (B, C, A).
                Select(dialog, 0);
                Click(dialog, "btnUp");
                Assert.Equal(new[] { "A&a&Red&None", "B&b&Red&None", "C&c&Red&None" }, Rows(dialog));

                Click(dialog, "btnDown");
                Assert.Equal(new[] { "B&b&Red&None", "A&a&Red&None", "C&c&Red&None" }, Rows(dialog));

                Select(dialog, 2);
                Click(dialog, "btnDown");
                Assert.Equal(new[] { "B&b&Red&None", "A&a&Red&None", "C&c&Red&None" }, Rows(dialog));

                Click(dialog, "btnUp");
                Assert.Equal(new[] { "B&b&Red&None", "C&c&Red&None", "A&a&Red&None" }, Rows(dialog));
            }
        }

        [Fact]
        public void SmartTagEditor_StartsWithTheCurrentName_AndGivesBackTheChosenOne()
        {
            // This exercises the drop-down path: the combo box must show the current name T1, and
            // the name the user picks, T2, is returned.
            string shown = null;
            var service = new EditorService(control =>
            {
                var comboBox = (SmartTagComboBox)control;
                shown = comboBox.TagName;
                comboBox.TagName = "T2";
            });

            object chosen = new SmartTagEditor().EditValue(null, service, "T1");

            Assert.Equal("T1", shown);
            Assert.Equal("T2", chosen);
        }

        private static frmLeanChartSettings Open(string collection)
        {
            // Showing the form matters because PerformClick only raises Click on a button that can
            // be selected, which requires it to be visible.
            var dialog = new frmLeanChartSettings { DataSerialization = collection };
            dialog.Show();
            return dialog;
        }

        private static T Find<T>(Control dialog, string name) where T : Control
        {
            // Single throws when a name is missing or used twice, so a renamed control fails the
            // test at once.
            return (T)dialog.Controls.Find(name, true).Single();
        }

        private static void Click(Control dialog, string button)
        {
            Find<Button>(dialog, button).PerformClick();
        }

        private static void Select(Control dialog, int row)
        {
            // The tests rely on the dialog reacting to this selection by filling its input fields
            // from the row.
            Find<ListView>(dialog, "lstvBarChart").Items[row].Selected = true;
        }

        private static void Enter(Control dialog, string tag, string alias, string color, string symbol, string button)
        {
            Find<SmartTagComboBox>(dialog, "cbxSmartTag").TagName = tag;
            Find<TextBox>(dialog, "txtSelectedAlias").Text = alias;
            Find<ComboBox>(dialog, "cbxFillColor").Text = color;
            // The symbol text goes into the combo box named cbxLineWidth.
            Find<ComboBox>(dialog, "cbxLineWidth").Text = symbol;
            Click(dialog, button);
        }

        private static string[] Rows(Control dialog)
        {
            // Joining each row's subitems with '&' yields a stored record without its leading '|'.
            return Find<ListView>(dialog, "lstvBarChart").Items.Cast<ListViewItem>()
                .Select(item => string.Join("&", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text)))
                .ToArray();
        }

        /// <summary>The property grid's side: shows the editor's dialog or drop-down and plays the user.</summary>
        private class EditorService : IServiceProvider, IWindowsFormsEditorService
        {
            /// <summary>
            /// Runs with the editor's dialog or drop-down control, in place of a real user.
            /// </summary>
            private readonly Action<Control> user;

            public EditorService(Action<Control> user)
            {
                this.user = user;
            }

            public object GetService(Type serviceType)
            {
                // Only the editor service is offered; any other request gets null.
                return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            /// <summary>
            /// Showing the dialog non-modally lets the scripted user act on it and return, where
            /// ShowDialog would block.
            /// </summary>
            public DialogResult ShowDialog(Form dialog)
            {
                dialog.Show();
                user(dialog);
                return DialogResult.None;
            }

            public void DropDownControl(Control control)
            {
                user(control);
            }

            /// <summary>
            /// Left empty because the drop-down is never really opened.
            /// </summary>
            public void CloseDropDown()
            {
            }
        }
    }
}
