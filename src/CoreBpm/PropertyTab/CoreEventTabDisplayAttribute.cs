/*
 * Marks an event with a flag that decides whether it shows on the extended events tab. The flag is
 * set by the constructor and can be changed through Display.
 */
using System;

namespace CoreBpm.PropertyTab
{
    /// <summary>
    /// 决定事件是否显示在扩展事件页中
    /// </summary>
    [AttributeUsage(AttributeTargets.Event)]
    public class CoreEventTabDisplayAttribute : Attribute
    {
        private bool display;
        public CoreEventTabDisplayAttribute(bool display)
        {
            this.display = display;
        }
        public bool Display
        {
            get { return display; }
            set { display = value; }
        }
    }
}
