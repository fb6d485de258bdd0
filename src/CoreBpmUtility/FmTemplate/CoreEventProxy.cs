/*
 * Forwards a WinForms control's event, chosen by name, to a method of the same name on the target,
 * with both found by reflection. RegisterTrigger subscribes once per call. Each time the event
 * fires, Trigger looks the method up again: it tries a (sender, e) overload typed to the event
 * args' runtime type, then a parameterless one.
 */
using System;
using System.Reflection;

namespace CoreBpmUtility.FmTemplate
{
    /// <summary>
    /// 把控件的事件转给目标对象的同名方法
    /// </summary>
    public class CoreEventProxy
    {
        private const BindingFlags MethodFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private object _target;

        public CoreEventProxy(object target)
        {
            _target = target;
        }

        /// <summary>
        /// 订阅控件的 eventName 事件。事件发生时调用目标的 methodName(sender, e)，没有这个重载时调用无参的 methodName()。
        /// </summary>
        public void RegisterTrigger(System.Windows.Forms.Control ctl, string eventName, string methodName)
        {
            EventInfo eventInfo = ctl.GetType().GetEvent(eventName);
            EventHandler handler = delegate(object sender, EventArgs e) { Trigger(methodName, sender, e); };
            // CreateDelegate rebinds the anonymous method to the event's own handler type, such as
            // MouseEventHandler. This works because the method's EventArgs parameter accepts any
            // subclass.
            eventInfo.AddEventHandler(ctl, Delegate.CreateDelegate(eventInfo.EventHandlerType, handler.Target, handler.Method));
        }

        private void Trigger(string methodName, object sender, EventArgs e)
        {
            Type type = _target.GetType();
            MethodInfo method = type.GetMethod(methodName, MethodFlags, null, new Type[] { typeof(object), e.GetType() }, null);
            if (method != null)
                method.Invoke(_target, new object[] { sender, e });
            else
                type.GetMethod(methodName, MethodFlags, null, Type.EmptyTypes, null).Invoke(_target, null);
        }
    }
}
