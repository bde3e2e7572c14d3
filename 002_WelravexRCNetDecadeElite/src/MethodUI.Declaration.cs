using System.Windows.Forms;
using Agilent.RapidControl;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.MethodInterfaces;
using Welravex.RCNet.DecadeElite.Helper;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Method related user interface of the control module 
    /// </summary>
    public partial class MethodUI : Helper.WinFormsControlBase, IRCUIMethodBase, IRCUIMethodBaseEvents, IRCIFBase, IRCUIMethodModifyState,
                                    IRCUIMethodModifyStateEvents, IRCUIMethodResolution, IRCUIMethodControlEvents, IRCUIMethodControl
    {
    }
}
