using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows;
using VeltaLor.FoxX.StoreServiceInfrastructure.Models;
using VeltaLor.Infrastructure.Exceptions;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Security;
using VeltaLor.LogInInfrastructure.Models;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Services
{
    /// <summary>
    /// IStoreLoginStateManagerService is responsible for storing the store login credentials,
    /// displaying the UI for every module able to manage its login model,
    /// caching the login model if the user requested to be remembered.
    /// it is usually injected with <see cref="IModule" /> mainly display login/logout view for its module
    /// and save caching instruction accordingly.
    /// </summary>
    public interface IStoreLoginStateManagerService : ISecurityContext
    {
        /// <summary>
        /// Get the user information
        /// </summary>
        LogInInfrastructure.Models.User CurrentUser { get; }
        User BrokerUser { get; set; }
        /// <summary>
        /// Get the language requested to be used.
        /// </summary>
        string Language { get; }

        /// <summary>
        /// Gets the current store login model.
        /// </summary>
        /// <returns>The current login model representing the login status of the user.</returns>
        VeltaLorStoreLoginModel StoreLoginModel { get; set; }

        /// <summary>
        /// Gets a list of registered store services of the user.
        /// </summary>
        List<RegisteredStoreServiceModel> RegisteredStoreServices { get; set; }
        /// <returns>
        /// true if the user is logged in, false otherwise.
        /// </returns>
        bool IsLoggedIn { get; set; }
        /// <summary>
        /// T:bool
        /// bool - whether the user is still logged in veltalor , regardless of contribution
        /// </summary>
        bool IsBrokerLoggedOut { get; set; }
        /// <returns>
        /// true if the user represent the store through login, false otherwise.
        /// </returns>
        bool IsAutoLogin { get; set; }
        void TerminateAllStates();
        void ShowUserInfo();
        /// <summary>
        /// Triggered when the user is trying to login inside a module.
        /// it throws an exception based on the login status
        /// See <see cref="LoginResult"/> for details about the reason of failure
        /// and <see cref="PreDefinedExceptionCategories"/> for description about the exception categories.
        /// </summary>
        /// <param name="email">email address for a valid user</param>
        /// <param name="password">User password</param>
        LoginResult Login(string email, SecureString password);
        /// <summary>
        /// Called in case the user is logging out
        /// </summary>
        void Logout(bool storeLogOut);
        /// <summary>
        /// Triggered when the user is trying to create a new store login account
        /// </summary>
        /// <param name="storeLoginModel">the store login data</param>
        /// <param name="message">out message</param>
        /// <returns>returns the operation result <see cref="OperationResult"/></returns>
        OperationResult CreateNewStoreAccount(VeltaLorStoreLoginModel storeLoginModel, out string message);
        /// <summary>
        /// Triggered when the user is trying to change his password
        /// </summary>
        /// <param name="oldPassword">old store password</param>
        /// <param name="newPassword">new store password</param>
        /// <param name="message">out message</param>
        /// <returns>returns the operation result <see cref="OperationResult"/></returns>
        OperationResult ChangePassword(SecureString oldPassword, SecureString newPassword, out string message);
        /// <summary>
        /// Triggered when the user is trying to modify his account
        /// </summary>
        /// <param name="storeLoginModel">the store login data</param>
        /// <param name="message">out message</param>
        /// <returns>returns the operation result <see cref="OperationResult"/></returns>
        OperationResult ModifyStoreAccount(VeltaLorStoreLoginModel storeLoginModel, out string message);

        /// <summary>
        /// Gives the user the ability to check whether his store login model
        /// provides him the authorization to use a specific module
        /// </summary>
        /// <param name="type">a type specifying the module</param>
        /// <returns>true if the user is authorized to use the module, false otherwise</returns>
        bool IsStoreAuthorized(Type type);

        /// <summary>
        /// Fetch the store services the user is registered to
        /// </summary>
        void FetchRegisteredServices(StoreItemModel storeItem=null);
        /// <summary>
        /// Gets a list of registered store services of the user.
        /// </summary>
        List<RegisteredStoreServiceModel> GetRegisteredServices(string providerId);

        void InjectStoreBasicFunctionCodes();
        FrameworkElement LoginInfoView { get; set; }
    }
}
