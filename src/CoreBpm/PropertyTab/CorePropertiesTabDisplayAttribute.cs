/*
 * Attribute usable only on properties, holding one boolean that is set in the constructor and then
 * read or changed through Display.
 */
using System;

namespace CoreBpm.PropertyTab
{
    /// <summary>
    /// 연결-대상속성창에 해당 속성을 Display할지의 여부를 결정하는 Attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CorePropertiesTabDisplayAttribute : Attribute
    {
        private bool display;
        /// <summary>
        /// There is no default value, so every use of the attribute must pass true or false.
        /// </summary>
        public CorePropertiesTabDisplayAttribute(bool display)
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
