/*
 * Result codes from the camera control: zero means success, the other value means failure.
 */
namespace ValneVan
{
    public enum LVIHRESULT : uint
    {
        LVHRESULT_S_OK = 0,
        LVHRESULT_E_FAIL = 0x80004005
    }
}
