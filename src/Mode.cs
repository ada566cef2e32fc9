/*
 * Window modes; every value after LOGON is a distinct bit, so they can combine.
 */
namespace beldeVan
{
    enum Mode
    {
        LOGON               = 0x00,
        DOCUMENT_VIEW       = 0x01,
        DOCUMENT_DOWNLOAD   = 0x02,
        DOCUMENT_UPLOAD     = 0x04,
        DOCUMENT_ERROR = 0x08
    };
}
