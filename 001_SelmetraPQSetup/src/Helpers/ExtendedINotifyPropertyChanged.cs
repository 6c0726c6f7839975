/*
 * Base class for bindable models. It implements INotifyPropertyChanged with an explicit interface
 * event that forwards to a private event, so handlers added through the interface receive what
 * RaisePropertyChanged fires. Each SetProperty overload compares the old and new values. Only when
 * they differ does it call OnPropertyChanging, apply the change and raise PropertyChanged, and it
 * returns whether anything changed. OnPropertyChanging has an empty body, so the changing step has
 * no effect.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Selmetra.PQSetup.Helpers
{
    internal class ExtendedINotifyPropertyChanged : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        event PropertyChangedEventHandler PropertyChanged; event PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add { this.PropertyChanged += value; }
            remove { this.PropertyChanged -= value; }
        }

        /// <summary>
        /// When called from a property setter, CallerMemberName fills in that property's name.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A null array throws ArgumentNullException; otherwise each name is raised separately, in
        /// order.
        /// </summary>
        protected void RaisePropertyChanged(params string[] propertyNames)
        {
            if (propertyNames == null)
                throw new ArgumentNullException("propertyNames");

            foreach (string propertyName in propertyNames)
                this.RaisePropertyChanged(propertyName);
        }

        #endregion // INotifyPropertyChanged Members

        #region An Alternative to OnPropertyChanged()

        protected void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
        }

        protected void OnPropertyChanging(params string[] propertyNames)
        {
            if (propertyNames == null)
                throw new ArgumentNullException("propertyNames");

            foreach (string propertyName in propertyNames)
                this.OnPropertyChanging(propertyName);
        }

        #endregion // An Alternative to OnPropertyChanged()

        #region OnPropertySet Helper Methods

        /// <summary>
        /// object.Equals treats null as equal to null. When the values are equal, no event fires
        /// and false is returned. The propertyName default comes from the calling setter, not from
        /// this method.
        /// </summary>
        protected bool SetProperty<TProp>(ref TProp currentValue, TProp newValue, [CallerMemberName] string propertyName = null)
        {
            if (!object.Equals(currentValue, newValue))
            {
                this.OnPropertyChanging(propertyName);
                currentValue = newValue;
                this.RaisePropertyChanged(propertyName);
                return true;
            }
            return false;
        }

        protected bool SetProperty<TProp>(ref TProp currentValue, TProp newValue, params string[] propertyNames)
        {
            if (!object.Equals(currentValue, newValue))
            {
                this.OnPropertyChanging(propertyNames);
                currentValue = newValue;
                this.RaisePropertyChanged(propertyNames);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The lambda form lets callers compare and assign values that cannot be passed by ref,
        /// such as properties of another object. A call with only two lambdas binds to this
        /// overload, not the params one, because the params form would need expansion; the calling
        /// setter's name is therefore raised.
        /// </summary>
        protected bool SetProperty(Func<bool> equal, Action action, [CallerMemberName] string propertyName = null)
        {
            if (equal())
                return false;

            this.OnPropertyChanging(propertyName);
            action();
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        protected bool SetProperty(Func<bool> equal, Action action, params string[] propertyNames)
        {
            if (equal())
                return false;

            this.OnPropertyChanging(propertyNames);
            action();
            this.RaisePropertyChanged(propertyNames);
            return true;
        }

        #endregion // OnPropertySet Helper Methods
    }
}
