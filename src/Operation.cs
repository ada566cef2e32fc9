/*
 * CHECKIN is 2 and REPLY is 4, so CHECKIN_REPLY equals 6.
 */
namespace beldeVan
{
    enum Operation
    {
        VIEW = 1,
        CHECKIN,
        CHECKOUT,
        REPLY,
        CHECKIN_REPLY = CHECKIN | REPLY
    }

}
