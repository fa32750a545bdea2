using System;

namespace QUADANIX.iGaugeTool
{
    /// <summary>
    /// The licence check that each control makes before it binds to its tags.
    /// </summary>
    public class LicenseManagement
    {
        public static LicenseManagement Instance { get; } = new LicenseManagement();

        private LicenseManagement()
        {
        }

        /// <summary>
        /// Asks the licence server for this library's licence and throws unless it is granted.
        /// </summary>
        public void Start()
        {
            LicenseCode code;
            try
            {
                code = new LicenseServer().RequestLicense("iGaugeTool") ? LicenseCode.OK : LicenseCode.NOTFOUND;
            }
            catch (Exception)
            {
                code = LicenseCode.FAIL;
            }
            if (code != LicenseCode.OK)
                throw new InvalidOperationException("No iGaugeTool licence: " + code);
        }
    }
}
