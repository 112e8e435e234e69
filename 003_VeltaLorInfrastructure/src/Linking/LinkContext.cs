/*
 * Describes one link context, identified by an integer ID, with a localized display name, icons
 * and a background colour. When no name has been set, the name is read lazily from the
 * LinkingManagerModule resource set through ResourceKey. UpdateName forces that lookup again and
 * raises the change. Equality and hashing use ID alone, so two contexts with the same ID but
 * different names count as the same.
 */
using System;
using VeltaLor.Infrastructure.DataStructures;
using System.ComponentModel;

namespace VeltaLor.Infrastructure.Linking
{
    [Serializable]
    public class LinkContext : INotifyPropertyChanged
    {
        public int ID { get; set; }

        string _name;
        object icon;
        public string ResourceKey { get; set; }

        /// <summary>
        /// An empty name triggers the lookup on each read until a non-empty value comes back; the
        /// getter itself raises no change notification.
        /// </summary>
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(_name))
                {
                    _name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.LinkingManagerModule.Properties.Resources", ResourceKey, null);
                }
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Unlike Name, Icon and MainIcon raise no PropertyChanged, so bindings do not see later
        /// changes to them.
        /// </summary>
        public object Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
            }
        }

        object mainicon;
        public object MainIcon { get { return mainicon; } set { mainicon = value; } }
        public ColorInfo BackgroundBrush { get; set; }

        /// <summary>
        /// Over ridden GetHashCode method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Over ridden Equals method
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Subclass instances pass the is check, so any LinkContext with the same ID is equal;
            // this agrees with GetHashCode, which also uses ID alone.
            if ((obj == null) || !(obj is LinkContext))
            {
                return false;
            }

            return ((LinkContext)obj).ID.Equals(this.ID);
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// NonSerialized so handlers are not carried into serialized copies.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        /// <summary>
        /// Replaces the cached name with a fresh lookup and raises Name, so displays follow a
        /// change in the active resources.
        /// </summary>
        public void UpdateName()
        {
            Name = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.LinkingManagerModule.Properties.Resources", ResourceKey, null);
        }
        #endregion
    }
}
