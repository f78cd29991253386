using System;

namespace EntityModel.Models
{
    public static class DateHelper
    {
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The seconds since 1970-01-01 00:00 UTC; a local or unspecified time is taken as local
        /// </summary>
        public static double DateTimeToUnixTimestamp(DateTime dateTime)
        {
            // An Unspecified kind counts as local here; a UTC time one billion seconds past the
            // epoch gives 1000000000.
            return (dateTime.ToUniversalTime() - epoch).TotalSeconds;
        }
    }
}
