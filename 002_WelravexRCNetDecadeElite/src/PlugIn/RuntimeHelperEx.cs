/*
 * Extends RuntimeHelper with two enum-valued properties that raise a property change notification
 * only when the value actually changes, plus static lists of every member of those two enums for
 * binding as choice sources.
 */
using Agilent.RapidControl.UI.PlugInProviderInterfaces;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class RuntimeHelperEx : RuntimeHelper, IRuntimeHelperEx {
		public RuntimeStateEnum RuntimeStateEnum {
			get { return _runtimeStateEnum; }
			set {
			    // Returning early on equal values keeps bindings from being notified of
			    // assignments that change nothing.
			    if (_runtimeStateEnum == value) return;
			    _runtimeStateEnum = value;
			    this.RaisePropertyChanged(()=>RuntimeStateEnum);
			}
		}
        private Agilent.RapidControl.UI.PlugInProviderInterfaces.RuntimeStateEnum _runtimeStateEnum;

        public TimeToCompleteModeEnum TimeToCompleteModeEnum {
			get { return _timeToCompleteModeEnum; }
			set {
			    if (_timeToCompleteModeEnum == value) return;
			    _timeToCompleteModeEnum = value;
			    this.RaisePropertyChanged(()=>TimeToCompleteModeEnum);
			}
		}
        private Agilent.RapidControl.UI.PlugInProviderInterfaces.TimeToCompleteModeEnum _timeToCompleteModeEnum;

        public static System.Collections.Generic.IEnumerable<EnumDisplayHelper<RuntimeStateEnum>>
              RuntimeStateEnumDisplayHelper {
            // Each read builds a fresh list through CreateAllEntries, so the result is not cached.
            get { return EnumDisplayHelper<RuntimeStateEnum>.CreateAllEntries(); }
        }

        public static System.Collections.Generic.IEnumerable<EnumDisplayHelper<TimeToCompleteModeEnum>>
              TimeToCompleteModeDisplayHelper {
            get { return EnumDisplayHelper<TimeToCompleteModeEnum>.CreateAllEntries(); }
        }
    }
}
