/*
 * View model for a user information dialog that turns one user's details into display strings and
 * an online flag into two complementary Visibility values. The user and the online flag are fixed
 * in the constructor and never change, so every property is derived from them on each read.
 * OkCommand closes the dialog. It first signals the attached View, if one has been assigned, and
 * then runs the base ViewClosing.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.LogInInfrastructure.Models;
using VeltaLor.LogInInfrastructure.Services;

namespace VeltaLor.LoginControl
{
    public class UserInfoViewModel : ViewModelBase
    {

        public UserInfoViewModel(User user, bool online)
        {
            this.LogicalRegion = LogicalRegion.FloatingPartiallyDockable;
            _user = user;
            _online = online;
            OkCommand = new DelegateCommand<object>(CloseScreen);
        }

        /// <summary>
        /// The view is told first, with true, so it can end its dialog before the base closing
        /// logic runs. If no View was ever assigned, only ViewClosing runs.
        /// </summary>
        private void CloseScreen(object obj)
        {
            if (View!=null)
            {
                View.FireDialogClosing(true);
            }
            base.ViewClosing();
        }

        public string UserName
        {
            get { if (_user == null) return string.Empty; else return _user.FullName; }
        }

        public Visibility IsOnline
        {
            get
            {
               return Online? Visibility.Visible : Visibility.Collapsed;
            }
        }
     
        public Visibility IsOffline
        {
            get
            {
                // Derived from IsOnline, so exactly one of the two is Visible at any time.
                return IsOnline == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

       
        public ICommand OkCommand { get; set; }

        public string LoginDate
        {
            get
            {
                // GetValueOrDefault turns a null LastLogin into DateTime.MinValue, so a missing
                // time and a MinValue time both show as blank. Any other value uses DateTime's
                // default ToString format.
                if (_user == null||_user.LastLogin.GetValueOrDefault().Equals(System.DateTime.MinValue))
                {
                    return string.Empty; 
                }                
                return _user.LastLogin.GetValueOrDefault().ToString();                                
            }
        }

        public string LogoutDate
        {
            get
            {
                if (_user == null|| _user.LastLogout.GetValueOrDefault().Equals(System.DateTime.MinValue))
                {
                    return string.Empty;
                }
                return _user.LastLogout.GetValueOrDefault().ToString();
            }
        }

        public string NumOfUnsuccessfulLogin
        {
            get
            {
                // A null user gives an empty string rather than "0", so the count field stays
                // blank.
                if (_user == null)
                {
                    return string.Empty;
                }
              return _user.FailedAttempts.ToString();
                
            }
        }

        public UserInfoView View { get { return _view; } set { _view = value; } }

        public override string DisplayName => InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.LoginControl.Properties.Resources", "userinformation");

        public bool Online { get { return _online; } }
          
        private readonly User _user;
        private readonly bool _online;
        private UserInfoView _view;
    }
}
