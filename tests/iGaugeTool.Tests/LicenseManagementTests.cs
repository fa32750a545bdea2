/*
 * Checks that starting the license manager's single instance throws InvalidOperationException when
 * the server refuses.
 */
using System;
using QUADANIX.iGaugeTool;
using Xunit;

namespace iGaugeTool.Tests
{
    public class LicenseManagementTests
    {
        [Fact]
        public void Start_ThrowsWhenTheServerRefuses()
        {
            Assert.Throws<InvalidOperationException>(() => LicenseManagement.Instance.Start());
        }
    }
}
