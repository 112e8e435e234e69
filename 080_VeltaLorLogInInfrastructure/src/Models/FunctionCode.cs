/*
 * Serializable business model for one function code. It holds the code, its master code, English
 * and Arabic names, a web page link, an optional sequence, a DLL name and a set of action strings.
 * Each settable property except ClientId-style plain fields stores its value and then raises a
 * property-changed notification under its own name. The code also serves as the object's identity,
 * because ID reads back Code.
 */
namespace VeltaLor.LogInInfrastructure.Models
{
    using System;
    using System.Collections.Generic;
    using VeltaLor.Infrastructure.Models;

    [Serializable]
    public class FunctionCode : BaseBusiness
    {
        /// <summary>
        /// Created once in the constructor and exposed only through a getter, so callers add or
        /// remove actions on this one instance. HashSet keeps a repeated action string only once,
        /// and its lookups are case-sensitive.
        /// </summary>
        private HashSet<string> _actions;
        private string _masterCode;
        private string _code;
        private string _webPageLink;
        private int? _sequence;
        private string _dll;

        public FunctionCode()
        {
            _actions = new HashSet<string>();
        }

        public HashSet<string> Actions
        {
            get { return _actions; }
        }

        public string MasterCode
        {
            get { return _masterCode; }
            set
            {
                _masterCode = value;
                OnPropertyChanged("MasterCode");
            }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                OnPropertyChanged("Code");
            }
        }

        /// <summary>
        /// The getter returns Code and never reads the base value, while the setter writes only
        /// through base.ID. For example, after Code = "A" and ID = "B", ID still reads "A".
        /// </summary>
        public override string ID
        {
            get
            {
                return Code;
            }
            set
            {

                base.ID = value;
            }
        }

        /// <summary>
        /// Stores into the inherited _englishFullName field and notifies under "EnglishFullName".
        /// ArabicFullName below follows the same pattern with its own field.
        /// </summary>
        public override string EnglishFullName
        {
            get
            {
                return this._englishFullName;
            }
            set
            {
                this._englishFullName = value;
                OnPropertyChanged("EnglishFullName");
            }
        }

        public override string ArabicFullName
        {
            get
            {
                return this._arabicFullName;
            }
            set
            {
                this._arabicFullName = value;
                OnPropertyChanged("ArabicFullName");
            }
        }
        public string WebPageLink
        {
            get
            {
                return this._webPageLink;
            }
            set
            {
                this._webPageLink = value;
                OnPropertyChanged("WebPageLink");
            }
        }

        /// <summary>
        /// A null value means no sequence is set, and it is stored and notified like any other
        /// value.
        /// </summary>
        public int? Sequence
        {
            get
            {
                return this._sequence;
            }
            set
            {
                this._sequence = value;

                OnPropertyChanged("Sequence");
            }
        }

        public string Dll
        {
            get
            {
                return this._dll;
            }
            set
            {
                this._dll = value;

                OnPropertyChanged("Dll");
            }
        }

        /// <summary>
        /// Shows only the code. A null Code gives "Code = ".
        /// </summary>
        public override string ToString()
        {
            return "Code = " + Code;
        }
    }
}
