/*
 * Raises INotifyPropertyChanged events for derived classes and reuses one PropertyChangedEventArgs
 * per property name. A lambda such as () => this.Temperature is reduced to its member name. The
 * name is then looked up in, or added to, a cache, and the cached args go to the overridable
 * raiser, which invokes PropertyChanged. The event starts with an empty handler, so raising it
 * needs no null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Welravex.RCNet.DecadeElite
{
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        /// <summary>
        /// The lambda body must be a member access; any other expression makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            // From MSDN: Expression.Body Property
            // "Gets the body of this lambda expression."
            // Since the body is a MemberExpression we can safely cast to it
#pragma warning disable 168
            string memberName = ((MemberExpression)property.Body).Member.Name;
#pragma warning restore 168

            // Raise the event using the string member name
            RaisePropertyChanged(memberName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // A null or empty name returns without raising anything.
            if (this.propertyArgsCache == null || string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            PropertyChangedEventArgs propertyArgs;
            // A missing entry or a stored null gets new args, so later raises of that name reuse
            // the same object.
            if (!this.propertyArgsCache.TryGetValue(propertyName, out propertyArgs) || propertyArgs == null)
            {
                propertyArgs = new PropertyChangedEventArgs(propertyName);
                this.propertyArgsCache[propertyName] = propertyArgs;
            }

            this.RaisePropertyChanged(propertyArgs);
        }

        protected virtual void RaisePropertyChanged(PropertyChangedEventArgs propertyChangedEventArgs)
        {
            this.PropertyChanged(this, propertyChangedEventArgs);
        }

        private readonly Dictionary<string, PropertyChangedEventArgs> propertyArgsCache = new Dictionary<string, PropertyChangedEventArgs>();

        public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };
    }
}
