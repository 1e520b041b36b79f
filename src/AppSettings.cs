/*
 * Per-tool options held in AppSession.Settings and written with the session file; LoadSession puts
 * in a new AppSettings when a saved session has none.
 */
namespace Obsalin
{
    public class AppSettings
    {
        public string Username { get; set; } = "";
        /// <summary>Stored encrypted with StringHelper.EncryptRSA.</summary>
        public string Password { get; set; } = "";
        public bool IsSaveOnlyHasPhone { get; set; } = false;
        public string PhoneFormat { get; set; } = "United Arab Emirates {+971}";
        public string FilterPhoneInitial { get; set; } = "";
        /// <summary>
        /// Each Min/Max pair is a range in seconds, as the options dialog labels them.
        /// </summary>
        public int IntervalListMin { get; set; } = 2;
        public int IntervalListMax { get; set; } = 5;
        public int IntervalNextPageMin { get; set; } = 3;
        public int IntervalNextPageMax { get; set; } = 6;
        public int IntervalDetailMin { get; set; } = 2;
        public int IntervalDetailMax { get; set; } = 5;
        public string FilterUrls { get; set; } = "";
    }
}
