/*
 * Result codes of a license check, where zero (OK) means success.
 */
namespace LanleTro
{
    public enum LicenseCheckResult
    {
        OK = 0,
        FailToCreateDir = 1,
        FailToCheck = 2,
        NotFoundLicenseFile = 3
    }
}
