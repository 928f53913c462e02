/*
 * The Changed events exist only as descriptors: the provider named by the attribute wraps the
 * default reflection descriptor and adds one event per property lacking a real event of that name.
 * Subscribing through such a descriptor stores the handler in a per-instance dictionary keyed by
 * property name. OnPropertyChanged raises PropertyChanged first and then the stored handler, and
 * both SetField overloads reach it only when the value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Dradatia
{
    /// <summary>
    /// Base of the models: raises PropertyChanged through the virtual OnPropertyChanged(string).
    /// Each property also shows a "&lt;Property&gt;Changed" event to data bindings: Mono's bindings listen
    /// only to such events, not to PropertyChanged.
    /// </summary>
    [TypeDescriptionProvider(typeof(ChangedEventsProvider))]
    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Holds one combined delegate per property name and is locked on every access, here and in
        /// the descriptor.
        /// </summary>
        private readonly Dictionary<string, EventHandler> _ChangedHandlers = new Dictionary<string, EventHandler>();

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            EventHandler changed;
            lock (_ChangedHandlers)
                _ChangedHandlers.TryGetValue(propertyName ?? "", out changed);
            // Invoked after the lock is released, so handlers run without holding it.
            changed?.Invoke(this, EventArgs.Empty);
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> selectorExpression)
        {
            OnPropertyChanged(PropertyName(selectorExpression));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            // When EqualityComparer<T>.Default reports equal values, nothing is stored and no
            // event is raised; setting 5 over 5 returns false.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected bool SetField<T>(ref T field, T value, Expression<Func<T>> selectorExpression)
        {
            return SetField(ref field, value, PropertyName(selectorExpression));
        }

        private static string PropertyName<T>(Expression<Func<T>> selectorExpression)
        {
            // For () => Name the result is "Name", and for () => Name.Length it is "Length", the
            // last member; a method call throws.
            var body = selectorExpression.Body as MemberExpression;
            if (body == null)
                throw new ArgumentException("The body must be a member expression");
            return body.Member.Name;
        }

        private class ChangedEventsProvider : TypeDescriptionProvider
        {
            /// <summary>
            /// Built on the provider for object, so everything except the added events comes from
            /// ordinary reflection.
            /// </summary>
            public ChangedEventsProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
            {
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                return new ChangedEventsDescriptor(base.GetTypeDescriptor(objectType, instance));
            }
        }

        private class ChangedEventsDescriptor : CustomTypeDescriptor
        {
            public ChangedEventsDescriptor(ICustomTypeDescriptor parent) : base(parent)
            {
            }

            public override EventDescriptorCollection GetEvents()
            {
                return GetEvents(null);
            }

            public override EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                // Real events are kept, and a Changed event is added for each property unless one
                // with that name already exists, so a declared XChanged event is not shadowed.
                var events = new List<EventDescriptor>(base.GetEvents(attributes).Cast<EventDescriptor>());
                foreach (PropertyDescriptor property in GetProperties())
                    if (!events.Any(e => e.Name == property.Name + "Changed"))
                        events.Add(new ChangedEventDescriptor(property.Name));
                return new EventDescriptorCollection(events.ToArray());
            }
        }

        private class ChangedEventDescriptor : EventDescriptor
        {
            private readonly string _PropertyName;

            public ChangedEventDescriptor(string propertyName) : base(propertyName + "Changed", null)
            {
                _PropertyName = propertyName;
            }

            public override Type ComponentType => typeof(NotifyPropertyChangedBase);

            public override Type EventType => typeof(EventHandler);

            public override bool IsMulticast => true;

            public override void AddEventHandler(object component, Delegate value)
            {
                var handlers = ((NotifyPropertyChangedBase)component)._ChangedHandlers;
                lock (handlers)
                {
                    handlers.TryGetValue(_PropertyName, out EventHandler existing);
                    // Delegate addition treats a missing entry as null, so the first handler is
                    // stored as is and later ones are combined.
                    handlers[_PropertyName] = existing + (EventHandler)value;
                }
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                var handlers = ((NotifyPropertyChangedBase)component)._ChangedHandlers;
                lock (handlers)
                {
                    handlers.TryGetValue(_PropertyName, out EventHandler existing);
                    // Removing the last handler leaves a null entry, which OnPropertyChanged
                    // skips.
                    handlers[_PropertyName] = existing - (EventHandler)value;
                }
            }
        }
    }
}
