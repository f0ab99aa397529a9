/*
 * Carries the failure message for an ad that could not load.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs: EventArgs
    {
        public string Message {
            get;
            set;
        }

        public AdFailedToLoadEventArgs ()
        {
        }
    }
}
