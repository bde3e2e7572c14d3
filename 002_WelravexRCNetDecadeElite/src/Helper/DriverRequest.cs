using System;
using Agilent.RapidControl.DataInterfaces;

namespace Welravex.RCNet.DecadeElite.Helper
{


    /// <summary>
    /// this is a simple class being used to deliver request subjects to the driver
    /// </summary>
    public class DriverRequest : IRCDriverRequest
    {

        /// <summary>
        /// EmptyConstructor. Included just for Serialization. Otherwise we would not
        /// need it, because there are no other constructors defined.
        /// </summary>
        public DriverRequest()
        {
        }


        /// <summary>
        /// Constructor, creates an DriverRequest object initialized with the passed arguments.
        /// </summary>
        /// <param name="identifier">The identifier of the message</param>
        public DriverRequest(string identifier)
        {
            // Stored as given, null included. ReturnValue keeps the enum default until the driver
            // fills it in.
            this.Identifier = identifier;
        }


        #region IRCDriverRequest Members

        /// <summary>
        /// request identifier
        /// </summary>
        public String Identifier { get; set; }

        /// <summary>
        /// return code from driver, to be filled by the driver
        /// </summary>
        public EDriverRequestReturnValue ReturnValue { get; set; }

        #endregion

    }
}
