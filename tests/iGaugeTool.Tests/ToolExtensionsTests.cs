/*
 * Checks that DataTool reads a tag's live value when its name matches a tag and treats the text as
 * a constant otherwise, and that SynchronizedInvokeAction runs work on the control's own thread.
 * Test parallelization is turned off for the whole assembly so these tests run one at a time.
 */
using System.Threading;
using System.Windows.Forms;
using QUADANIX;
using QUADANIX.ToolExtensions.Data;
using QUADANIX.ToolExtensions.ExtensionMethods;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iGaugeTool.Tests
{
    public class ToolExtensionsTests
    {
        [Fact]
        public void DataTool_OfATag_FollowsTheTagsValue()
        {
            var driver = new iDriver();
            ITag tag = driver.AddTag("T1", "12");
            var dataTool = new DataTool(driver, "T1");

            // The value changes after construction, so reading 34 shows DataTool follows the tag
            // rather than keeping the value it started with.
            tag.Value = "34";

            Assert.True(dataTool.IsTag);
            Assert.Same(tag, dataTool.Tag);
            Assert.Equal("34", dataTool.Value);
        }

        [Fact]
        public void DataTool_OfANameThatIsNoTag_GivesTheNameAsAConstant()
        {
            var driver = new iDriver();
            driver.AddTag("T1", "12");
            // "42.5" matches no tag in the driver, so DataTool keeps the text itself as its value.
            var dataTool = new DataTool(driver, "42.5");

            Assert.False(dataTool.IsTag);
            Assert.Null(dataTool.Tag);
            Assert.Equal("42.5", dataTool.Value);
        }

        [Fact]
        public void SynchronizedInvokeAction_FromAWorkerThread_RunsOnTheControlsThread()
        {
            using (var control = new Control())
            {
                // Reading Handle creates the window on the test thread, which ties the control to
                // that thread.
                Assert.NotEqual(System.IntPtr.Zero, control.Handle);
                int controlThread = Thread.CurrentThread.ManagedThreadId;
                int ranOn = 0;
                var worker = new Thread(() =>
                    control.SynchronizedInvokeAction(() => ranOn = Thread.CurrentThread.ManagedThreadId));

                // The test thread keeps pumping messages while the worker lives, so work sent to
                // the control's thread can be processed instead of waiting on a blocked thread.
                worker.Start();
                while (worker.IsAlive) Application.DoEvents();

                Assert.Equal(controlThread, ranOn);
            }
        }
    }
}
