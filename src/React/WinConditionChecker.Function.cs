/*
 * Action node that calls WinConditionChecker.ShowResuiltScreen with no arguments. The same
 * spelling appears in the class name, path, ReflectedMethodName literal and ToString tag, and
 * matches the method as called, so all four change together if that method is renamed.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "WinConditionChecker/Function/ShowResuiltScreen")]
    public class Function_WinConditionChecker_ShowResuiltScreen : Function<WinConditionChecker> {

        public Function_WinConditionChecker_ShowResuiltScreen() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "ShowResuiltScreen";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.ShowResuiltScreen();
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[WinConditionChecker.ShowResuiltScreen]");
        }
    }
}
