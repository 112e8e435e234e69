/*
 * Base data model holding an ID and English and Arabic full and short names. It exposes the name
 * for the current language and raises PropertyChanged for each name a setter affects. Equality
 * works by exact runtime type and ID, with numeric IDs optionally compared as numbers. The same
 * ID-based Equals drives list matching in UpdatePropertiesAndLists, which copies a freshly loaded
 * model's values into this instance in place. Clone makes a deep copy through binary
 * serialization, which the [Serializable] marks make possible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using System.Windows;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace VeltaLor.Infrastructure.Models
{
    [Serializable]
    public class BaseModel : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Backing field for ID; subclasses may write it directly, which bypasses the change
        /// notification raised by the ID setter.
        /// </summary>
        protected string _id;

        protected string _arabicFullName = null;

        protected string _arabicShortName = null;

        protected string _englishFullName = null;

        protected string _englishShortName = null;

        string _shortName = null;

        public BaseModel()
        {

            ThrowOnInvalidPropertyName = true;
        }

        public bool HideID { get; set; }

        /// <summary>
        /// Builds a display label. ID "15" with FullName "Cash" gives "15 - Cash", and ID "15" with
        /// an empty name gives just "15". When HideID is set, or the ID is empty, "-1" or "-2", it
        /// returns FullName alone.
        /// </summary>
        public string IdWithName
        {
            get
            {
                if (HideID || string.IsNullOrEmpty(ID) || ID == "-1" || ID == "-2")
                {
                    return FullName;
                }
                else
                    return ID + (string.IsNullOrEmpty(FullName) ? "" : " - " + FullName);
            }
        }


        public virtual String ID
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Numeric view of ID: "42" gives 42. A null, non-numeric or out-of-range ID such as "A1"
        /// gives 0, because TryParse fails and leaves zero.
        /// </summary>
        public long IdAsInt
        {
            get
            {
                long idInt = 0;
                long.TryParse(ID, out idInt);

                return idInt;

            }
        }
        /// <summary>
        /// When set by a subclass, Equals compares IDs through EqualStringOrInt instead of as exact
        /// strings.
        /// </summary>
        protected bool IdCanBeInt { get; set; }
        /// <summary>
        /// The full-name setters also raise FullName and Name, because both derive from these
        /// fields and bound views would otherwise show stale text.
        /// </summary>
        public virtual string ArabicFullName
        {
            get { return _arabicFullName; }
            set
            {
                _arabicFullName = value;
                OnPropertyChanged("ArabicFullName");
                OnPropertyChanged("FullName");
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// The short-name setters raise ShortName for the same reason; they do not affect FullName
        /// or Name.
        /// </summary>
        public virtual string ArabicShortName
        {
            get { return _arabicShortName; }
            set
            {
                _arabicShortName = value;
                OnPropertyChanged("ArabicShortName");
                OnPropertyChanged("ShortName");
            }
        }

        public virtual string EnglishFullName
        {
            get { return _englishFullName; }
            set
            {
                _englishFullName = value;
                OnPropertyChanged("EnglishFullName");
                OnPropertyChanged("FullName");
                OnPropertyChanged("Name");
            }
        }

        public virtual string EnglishShortName
        {
            get { return _englishShortName; }
            set
            {
                _englishShortName = value;
                OnPropertyChanged("EnglishShortName");
                OnPropertyChanged("ShortName");
            }
        }


        /// <summary>
        /// Picks the English or Arabic full name from Localization.IsEnglish on every read, so it
        /// can be null when only the other language is filled in.
        /// </summary>
        public string FullName
        {
            get
            {
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    return EnglishFullName;
                }
                return ArabicFullName;
            }
        }

        public string Name
        {
            get
            {
                return FullName;
            }
        }

        /// <summary>
        /// Reads follow the same language rule as FullName, choosing between the two short names.
        /// </summary>
        public string ShortName
        {
            get
            {
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    return EnglishShortName;
                }
                return ArabicShortName;
            }
            set
            {
                _shortName = value;
                if (InfrastructureFacade.Instance.Localization.IsEnglish)
                {
                    EnglishShortName = value;
                }
                else
                {
                    ArabicShortName = value;
                }
            }
        }

        #region Error detection (used in debug mode only)

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only into DEBUG
        /// builds. A dotted path is cut to its first segment before the lookup, so "Address.City"
        /// checks Address. An unknown name pops a message box instead of throwing, and an empty
        /// name is ignored.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object.

            if (propertyName.Contains("."))
            {
                propertyName = propertyName.Split('.')[0];
            }

            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                if (String.IsNullOrEmpty(propertyName))
                {
                    return;
                }
                string msg = "Invalid property name: " + propertyName + " at: " +
                    this.ToString();

                MessageBox.Show(msg, "Debug Error");
            }

        }

        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }
        #endregion

        /// <summary>
        /// NonSerialized keeps subscribers out of binary serialization, so a Clone comes back with
        /// no handlers attached.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        /// <summary>
        /// Public entry point so outside code can raise a change notification for any property name
        /// through the protected virtual OnPropertyChanged.
        /// </summary>
        public void RaisePropertyChange(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Raises an already built event argument without going through the virtual string
        /// overload.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Exposes the reference-based hash from object, independent of the ID.
        /// </summary>
        public int ObjectHashCode { get { return base.GetHashCode(); } }

        public override int GetHashCode()
        {
            if (ID != null)
                return ID.GetHashCode();
            return base.GetHashCode();
        }

        /// <summary>
        /// Objects are equal only when their runtime types are identical, so a subclass never
        /// equals its base. After the reference check, IDs are compared numerically or as exact
        /// strings depending on IdCanBeInt.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;

            if (obj == this)
                return true;
            if (IdCanBeInt)
                return EqualStringOrInt(ID, (obj as BaseModel).ID);
            else
                return ID == (obj as BaseModel).ID;

        }

        /// <summary>
        /// Falls back to exact string comparison when either ID is null or contains a letter.
        /// Otherwise both are parsed as long, so "007" equals "7". An ID that still fails to parse,
        /// such as "1.5" or one beyond the long range, also ends in string comparison through the
        /// catch.
        /// </summary>
        public static bool EqualStringOrInt(string id1, string id2)
        {
            if (id1 == null || id2 == null || id1.Any(x => char.IsLetter(x)) || id2.Any(x => char.IsLetter(x)))
            {
                return id1 == id2;
            }
            try
            {
                long id1Long = long.Parse(id1);
                return id1Long.Equals(long.Parse(id2));
            }
            catch (Exception ex)
            {
                return id1 == id2;
            }
        }

        /// <summary>
        /// Compares case-insensitively after trimming, so " ab1 " matches "AB1"; both this ID and
        /// the argument must be non-null.
        /// </summary>
        public virtual bool EqualsId(string id)
        {
            return this.ID.ToLower().Trim() == id.ToLower().Trim();
        }

        /// <summary>
        /// Deep copy: the whole object graph is binary-serialized into memory and read back, so
        /// every referenced object must be serializable or Serialize throws.
        /// </summary>
        public virtual object Clone()
        {
            MemoryStream memstream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(memstream, this);

            memstream.Position = 0;
            object returnObj = formatter.Deserialize(memstream);
            memstream.Close();
            return returnObj;
        }

        /// <summary>
        /// Shows FullName in the current language, or an empty string when that name is null.
        /// </summary>
        public override string ToString()
        {
            return FullName ?? string.Empty;
        }

        /// <summary>
        /// True for types whose TypeCode is Object, meaning not a built-in kind such as int, string
        /// or DateTime, excluding System.Object itself.
        /// </summary>
        public bool IsNotCoreType(Type type)
        {
            return type != typeof(Object) && Type.GetTypeCode(type) == TypeCode.Object;
        }

        /// <summary>
        /// Starts a merge with an empty visited list; the list stops the recursion from revisiting
        /// a model already reached through another path or a cycle.
        /// </summary>
        public void UpdatePropertiesAndLists(BaseModel updateModel)
        {
            UpdatePropertiesAndLists(updateModel, new List<BaseModel>());
        }

        protected virtual void UpdatePropertiesAndLists(BaseModel updateModel, List<BaseModel> usedObjects)
        {
            // List.Contains uses the ID-based Equals, so a different instance with the same type
            // and ID also counts as already visited.
            if (usedObjects.Contains(updateModel))
            {
                return;
            }
            else
            {
                usedObjects.Add(updateModel);
            }

            // Only properties declared on a type that updateModel is an instance of are read, so
            // properties added by a subclass that updateModel lacks are skipped.
            foreach (PropertyInfo property in this.GetType().GetProperties())
            {
                if (property.DeclaringType.IsInstanceOfType(updateModel))
                {
                    var loadedValue = property.GetValue(updateModel, null);
                    var viewValue = property.GetValue(this, null);

                    // If either side is null, the loaded value replaces the current one when the
                    // property is writable. A read-only property falls through to the cases below.
                    if (loadedValue == null || viewValue == null)
                    {
                        if (property.CanWrite)
                        {
                            property.SetValue(this, loadedValue, null);
                            continue;
                        }
                    }
                    if (viewValue is BaseModel && loadedValue is BaseModel)
                    {
                        (viewValue as BaseModel).UpdatePropertiesAndLists(loadedValue as BaseModel, usedObjects);
                    }
                    else if (loadedValue is IList && viewValue is IList)
                    {
                        // Lists are merged in place rather than replaced, so collections already
                        // bound to views keep their identity. Loaded items are matched by Equals:
                        // new ones are appended, matches are updated recursively and leftovers are
                        // removed. Every item in the loaded list must be a BaseModel, because the
                        // foreach casts each one.
                        IList newBaseModelList = loadedValue as IList;
                        IList oldBaseModelList = viewValue as IList;
                        foreach (BaseModel newBaseModel in newBaseModelList)
                        {
                            int index = oldBaseModelList.IndexOf(newBaseModel);
                            if (index < 0)
                            {
                                oldBaseModelList.Add(newBaseModel);
                            }
                            else
                            {
                                (oldBaseModelList[index] as BaseModel).UpdatePropertiesAndLists(newBaseModel, usedObjects);
                            }
                        }

                        // The removal candidates are copied with ToList first, because removing
                        // from the list while enumerating it directly would throw.
                        foreach (var oldBaseModel in oldBaseModelList.Cast<object>().Where(model => !newBaseModelList.Contains(model)).ToList())
                        {
                            oldBaseModelList.Remove(oldBaseModel);
                        }
                    }
                    else
                    {
                        // Any other value is copied by reference when the property has a setter;
                        // read-only properties keep their current value.
                        if (property.CanWrite)
                            property.SetValue(this, loadedValue, null);
                    }
                }
            }
        }

    }
}
