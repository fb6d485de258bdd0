/*
 * Supplies a property-grid events tab that lists the events of any object. Each event is regrouped
 * under a category named after its event type's full name. The service provider given to the
 * constructor provides the IEventBindingService that turns the events into editable property
 * entries.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using System.Windows.Forms.Design; //这个命名空间极其重要,说实话如果没有它根本无从定制属性窗口,除非自己手动绘制控件.
using System.Windows.Forms;

namespace CoreBpm.PropertyTab
{
    /// <summary>
    /// 重载EventsTab类,自定义事件页.
    /// </summary>
    public class CoreEventTab : EventsTab
    {
        private IServiceProvider sp;
        public CoreEventTab(IServiceProvider sp) : base(sp) { this.sp = sp; }

        public override bool CanExtend(object extendee)
        {
            // Returns true for every object, so the tab is offered for any selection.
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, Attribute[] attributes)
        {
            IEventBindingService eventBindingService = (IEventBindingService)sp.GetService(typeof(IEventBindingService));
            // Without an event binding service the tab gets an empty collection and shows no
            // events.
            if (eventBindingService == null) return new PropertyDescriptorCollection(null);

            EventDescriptorCollection events = TypeDescriptor.GetEvents(component, attributes);
            EventDescriptor[] ed = new EventDescriptor[events.Count];
            for (int i = 0; i < events.Count; i++)
                ed[i] = TypeDescriptor.CreateEvent(events[i].ComponentType, events[i], new Attribute[] { new CategoryAttribute(events[i].EventType.FullName) });

            events = new EventDescriptorCollection(ed);

            // The binding service converts the re-categorised events into property descriptors
            // that the grid can show.
            return eventBindingService.GetEventProperties(events);
        }

        public override string TabName
        {
            get { return "CoreBPM扩展事件"; }
        }

        public override Bitmap Bitmap
        {   
             get
            {
                return CoreBpm.Resource.Res_Dev_FormModel.CoreEventsTab;
            }
        }
    }
}
