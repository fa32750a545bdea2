/*
 * Enumerates three license outcomes named OK, NOTFOUND and FAIL.
 */
namespace QUADANIX.iGaugeTool
{
    public enum LicenseCode
    {
        OK,
        NOTFOUND,
        FAIL
    }
}
