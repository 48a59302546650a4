/*
 * Base for mediation extras: subclasses supply the Android and iOS builder class names, and only
 * they can set the string Extras dictionary.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    public abstract class MediationExtras
    {
        protected MediationExtras()
        {
        }

        public Dictionary<string, string> Extras { get; protected set; }

        public abstract string AndroidMediationExtraBuilderClassName
        {
            get;
        }

        public abstract string IOSMediationExtraBuilderClassName
        {
            get;
        }
    }
}
