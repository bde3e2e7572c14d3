/*
 * Plain property holders implementing the RapidControl driver request interfaces: each request
 * carries an identifier and a return value, and the boolean variant adds a RequestValue flag. The
 * code here only stores these values.
 */
using Agilent.RapidControl.DataInterfaces;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class DriverRequest : IRCDriverRequest
    {
        public DriverRequest()
        {
        }

        public DriverRequest(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; set; }

        public EDriverRequestReturnValue ReturnValue { get; set; }
    }

    public class DriverRequestBoolean : IRCDriverRequestBoolean
    {
        public DriverRequestBoolean()
        {
        }

        public DriverRequestBoolean(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; set; }

        public EDriverRequestReturnValue ReturnValue { get; set; }

        public bool RequestValue { get; set; }
    }
}
