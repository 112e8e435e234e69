/*
 * Serializable business model of a user: identity, type, session, bank, service list, function
 * codes and log-in timestamps. Equality rests on LoginID alone, since Equals and GetHashCode look
 * at nothing else. The session id and password are excluded from serialization, and Clone copies
 * them across by hand. HasCOAccess reads and writes a static flag on Constants, so its value is
 * shared by every User instance rather than held per user.
 */
namespace VeltaLor.LogInInfrastructure.Models
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Security;
    using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
    using VeltaLor.Infrastructure.Models;
    using VeltaLor.Infrastructure.Constants;


    /// <summary>
    /// Broker is an alias with the same value, 1, as Brocker. GetUserType only ever yields Brocker
    /// or Client.
    /// </summary>
    public enum UserType
    {
        None = 0,
        Brocker = 1,
        Client = 2,
        Broker = Brocker,
        Normal = 3,
        SuperVisor = 4,
        Trader = 5,
        Admin = 6,
        Maker = 7
    }
    [Serializable]
    public class User : BaseBusiness
    {
        private string _clientId;
        private int _failedAttempts;
        /// <summary>
        /// Starts as an empty thread-safe bag. The setter can replace it with another bag, and the
        /// setter raises no notification.
        /// </summary>
        private ConcurrentBag<FunctionCode> _functionsCodes = new ConcurrentBag<FunctionCode>();
        private List<UserServiceModel> _userServiceModels = new List<UserServiceModel>();
        private int _heartBeatInterval;
        private DateTime? _lastLogin;
        private DateTime? _lastLogout;
        private UserType _loginType;
        private string _queryLevel;
        private int _roleId;
        /// <summary>
        /// NonSerialized, as is _password below, so serialization leaves both fields out.
        /// </summary>
        [NonSerialized]
        private string _sessionId;
        private bool _tila;

        private BaseModel _bank;

        [NonSerialized]
        private SecureString _password;


        public UserType LoginType
        {
            get
            {
                return _loginType;
            }

            set
            {
                _loginType = value;
                OnPropertyChanged("LoginType");
            }
        }

        /// <summary>
        /// Always returns typeof(Bank), whatever runtime type the Bank property currently holds.
        /// </summary>
        public Type BankType
        {
            get
            {
                return typeof(Bank);
            }
        }

        public BaseModel Bank
        {
            get
            {
                return _bank;
            }
            set
            {
                _bank = value;
                OnPropertyChanged("Bank");
            }
        }

        public List<UserServiceModel> UserServiceModels
        {
            get
            {
                return _userServiceModels;
            }
            set
            {
                _userServiceModels = value;
                OnPropertyChanged("UserServiceModels");
            }
        }

        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        public string LoginID
        {
            get;
            set;
        }

        public SecureString Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public bool ShowClientSearch
        {
            get;
            set;
        }

        public int FailedAttempts
        {
            get { return _failedAttempts; }
            set { _failedAttempts = value; }
        }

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

        public ConcurrentBag<FunctionCode> FunctionsCodes
        {
            get { return _functionsCodes; }
            set { _functionsCodes = value; }
        }

        public int HeartBeatInterval
        {
            get { return _heartBeatInterval; }
            set { _heartBeatInterval = value; }
        }

        public DateTime? LastLogin
        {
            get { return _lastLogin; }
            set { _lastLogin = value; }
        }

        public DateTime? LastLogout
        {
            get { return _lastLogout; }
            set { _lastLogout = value; }
        }

        public string QueryLevel
        {
            get { return _queryLevel; }
            set { _queryLevel = value; }
        }

        public int RoleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        public string SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        public bool Tila
        {
            get { return _tila; }
            set { _tila = value; }

        }


        // whether user is a supervisor
        public bool IsSupervisor { get; set; }

        /// <summary>
        /// Maps the static Constants.IsCO flag to "1" or "0". Setting any value other than exactly
        /// "1" clears the flag, including "true", " 1" and null. Because the flag is static, the
        /// change shows through every User.
        /// </summary>
        public string HasCOAccess
        {
            get
            {
                if (!Constants.IsCO)
                    return "0";
                return "1";
            }
            set
            {
                Constants.IsCO = (value == "1") ? true : false;
            }
        }


        /// <summary>
        /// The comparison ignores case, so "b" or "B" gives Brocker and "c" or "C" gives Client.
        /// Any other string throws, and a null typeId fails inside ToLower.
        /// </summary>
        public UserType GetUserType(string typeId)
        {
            if (typeId.ToLower() == "B".ToLower())
            {
                return UserType.Brocker;
            }
            else if (typeId.ToLower() == "C".ToLower())
            {
                return UserType.Client;
            }
            else
            {
                throw new Exception("Unknown type id");
            }
        }

        /// <summary>
        /// A null or empty LoginID hashes to 0; otherwise the string's own hash is used. This keeps
        /// equal users, which always share a LoginID, on equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            if (string.IsNullOrEmpty(LoginID))
            {
                return 0;
            }
            else
            {
                return LoginID.GetHashCode();
            }
        }

        /// <summary>
        /// Null or any non-User object gives false. The LoginID comparison is ordinal and
        /// case-sensitive, so "Ab" and "ab" differ. When LoginID is empty on either side the result
        /// is false, even for x.Equals(x).
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is User))
            {
                return false;
            }

            var user = obj as User;

            if (string.IsNullOrEmpty(LoginID) || string.IsNullOrEmpty(user.LoginID))
            {
                return false;
            }

            return LoginID.Equals(user.LoginID);
        }

        /// <summary>
        /// base.Clone makes the copy, then SessionId and Password are assigned directly. The clone
        /// therefore shares the same SecureString instance as the original.
        /// </summary>
        public override object Clone()
        {
            var res = (User)base.Clone();
            res.SessionId = SessionId;
            res.Password = Password;
            return res;
        }
    }
}
