/*
 * Runs a delegate against a Windows Forms control from any thread. It marshals the call onto the
 * control's own thread with Invoke when required, and calls it directly otherwise.
 */
using System;
using System.Windows.Forms;

namespace MAT.Application {
    public static class ControlUtil {
        
        public static object SafelyOperated(Control context, Delegate process) {
            // Passing null as the argument array means the delegate is invoked with no arguments.
            return ControlUtil.SafelyOperated(context, process, null);
        }

        /// <summary>
        ///   跨线程安全访问构件.
        /// </summary>
        /// <param name='context'>
        ///   构件实例.
        /// </param>
        /// <param name='process'>
        ///   安全访问构件的委托.
        /// </param>
        /// <param name='args'>
        ///   安全访问构件的委托所需要传递的参数.
        /// </param>
        /// <returns>
        ///   委托运行返回的结果.
        /// </returns>
        public static object SafelyOperated(Control context, Delegate process,
                                            params object[] args) {
            if (context == null) 
                throw new ArgumentNullException("context");
            if (process == null) 
                throw new ArgumentNullException("process");
            // Without a window handle there is nothing to marshal onto, so the delegate is skipped
            // and null is returned.
            if (!context.IsHandleCreated) return null;
            
            if (context.InvokeRequired) {
                // Invoke blocks until the control's thread has run the delegate, then hands back
                // its return value.
                return context.Invoke(process, args);
            }
            return process.DynamicInvoke(args);
        }
    }
}
