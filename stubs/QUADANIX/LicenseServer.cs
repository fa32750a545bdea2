// Stand-in for the QUADANIX licence server, which cannot be had here. It always refuses: no
// product, key or setting gets a licence from it.
namespace QUADANIX
{
    public class LicenseServer
    {
        /// <summary>Whether the server grants a licence for the product; this stand-in never does.</summary>
        public bool RequestLicense(string product)
        {
            return false;
        }
    }
}
