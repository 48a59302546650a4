/*
 * Event data for a reward, holding a type string and a double amount.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public Reward()
        {
        }

        public string Type { get; set; }

        public double Amount { get; set; }
    }
}
