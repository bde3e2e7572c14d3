/*
 * Wraps one EResourceResult code as an IRCResourceResult and maps it to a localized message from
 * the project's resource strings.
 */
using System;
using Welravex.RCNet.DecadeElite.Properties;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;

namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    /// <summary>
    /// <seealso cref="Agilent.RapidControl.ResourceInterfaces.IRCResourceResult"/>
    /// </summary>
    public class ResourceResult : IRCResourceResult
    {
        /// <summary>
        /// The eUnknownID default is always replaced by the constructor's argument.
        /// </summary>
        private EResourceResult result = EResourceResult.eUnknownID;

        public ResourceResult(EResourceResult result)
        {
            this.result = result;
        }

        #region IRCResourceResult Members

        /// <summary>
        /// Implemented explicitly, so the code is read only through an IRCResourceResult reference,
        /// as ResultString does with a cast.
        /// </summary>
        EResourceResult IRCResourceResult.ResourceResult
        {
            get
            {
                return this.result;
            }
        }

        public string ResultString
        {
            get
            {
                // Each of the seven listed codes has its own resource string; any other value
                // throws RCFatalException when the text is read, not when the result is built.
                switch (((IRCResourceResult)this).ResourceResult)
                {
                    case EResourceResult.eOK:
                        return Resources.ResourceResult_eOK;
                    case EResourceResult.eUnavailable:
                        return Resources.ResourceResult_eUnavailable;
                    case EResourceResult.eInvalidType:
                        return Resources.ResourceResult_eInvalidType;
                    case EResourceResult.eInvalidValue:
                        return Resources.ResourceResult_eInvalidValue;
                    case EResourceResult.eUnknownID:
                        return Resources.ResourceResult_eUnknownID;
                    case EResourceResult.eAccessDenied:
                        return Resources.ResourceResult_eAccessDenied;
                    case EResourceResult.eInvalidArgument:
                        return Resources.ResourceResult_eInvalidArgument;
                    default :
                        throw new RCFatalException(new ArgumentOutOfRangeException("ResourceResult"));
                }
            }
        }
        #endregion

    }
}
