/*
 * Holds shared read-only settings: a phone-number prefix string, plus lock-count, lock-minute and
 * fail-count limits for user certificates, each with minimum, maximum or default values where
 * defined.
 */
namespace EldaVio;

public static class ConstCommunication
{
    public static readonly string PhoneNumberByPassPrefix = "99";

    public static readonly int USER_CERT_MAX_LOCK_COUNT = 99999;
    public static readonly int USER_CERT_MAX_LOCK_MINUTE = 1440;
    public static readonly int USER_CERT_MIN_LOCK_MINUTE = 10;
    public static readonly int USER_CERT_DEFAULT_LOCK_MINUTE = 60;
    public static readonly int USER_CERT_MAX_FAIL_COUNT = 100;
    public static readonly int USER_CERT_MIN_FAIL_COUNT = 3;
    public static readonly int USER_CERT_DEFAULT_FAIL_COUNT = 1000;
}
