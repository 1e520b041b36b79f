/*
 * Holds the user-facing strings of the tool and options windows as settable English defaults, read
 * everywhere through the one shared instance FormTexts.Current.
 */
using Sunny.UI;

namespace Obsalin
{
    /// <summary>
    /// BaseConfig&lt;FormTexts&gt; supplies Current; the tests compare the tool's warning, button
    /// caption and log entries with these values, so changing a default changes what they expect.
    /// </summary>
    public class FormTexts : BaseConfig<FormTexts>
    {
        /// <summary>
        /// The tests expect this as the warning when Start is pressed with no lead list ticked.
        /// </summary>
        public string SelectListBeforeStart { get; set; } = "Select a lead list before you start.";
        /// <summary>
        /// Start and Stop are the button captions before and during a run, and Starting is the log
        /// message when a run begins, as the tests check.
        /// </summary>
        public string Start { get; set; } = "Start";
        public string Starting { get; set; } = "Starting";
        public string Stop { get; set; } = "Stop";
        public string LimitResults { get; set; } = "Limit of results reached";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads that have a phone";
        public string Interval { get; set; } = "Interval";
        public string GetList { get; set; } = "Get list";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Get detail";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs";
        public string ResetDefault { get; set; } = "Reset default";
        public string PhoneInitial { get; set; } = "phone initial";
    }
}
